using System.IO;
using Mono.Data.Sqlite;

//存档数据库工具：每个存档位一个数据库文件 Assets/<存档位>.db（"98"为自建角色）
public class SQLiteHelper
{
    private SqliteConnection dbConnection;

    public SQLiteHelper(string n)
    {
        Directory.CreateDirectory("Assets");
        dbConnection = new SqliteConnection("Data Source=Assets/" + n + ".db");
        dbConnection.Open();
    }

    public SqliteDataReader ExecuteQuery(string queryString)
    {
        SqliteCommand dbCommand = dbConnection.CreateCommand();
        dbCommand.CommandText = queryString;
        return dbCommand.ExecuteReader();
    }

    public void CreateTable(string tableName, string[] colNames, string[] colTypes)
    {
        string queryString = "CREATE TABLE IF NOT EXISTS " + tableName + " (";
        for (int i = 0; i < colNames.Length; i++)
        {
            queryString += (i > 0 ? ", " : "") + colNames[i] + " " + colTypes[i];
        }
        ExecuteQuery(queryString + ")").Close();
    }

    //values 为调用方已写好的SQL字面量（文本已由 DataSqlite.ToText 加引号），按原样连接
    public void InsertValues(string tableName, string[] values)
    {
        ExecuteQuery("INSERT INTO " + tableName + " VALUES (" + string.Join(", ", values) + ")").Close();
    }

    public SqliteDataReader ReadFullTable(string tableName)
    {
        return ExecuteQuery("SELECT * FROM " + tableName);
    }

    public void CloseConnection()
    {
        if (dbConnection != null)
        {
            dbConnection.Close();
        }
        dbConnection = null;
    }
}
