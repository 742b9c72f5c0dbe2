/*
 * Saves and loads game characters in SQLite databases through SQLiteHelper, using numbered slots
 * and one fixed database for custom characters. On start, UpdateDirectory builds two-way maps
 * between list positions and the tags, exchange types, mind lights, sprites and equipment held in
 * dateOption. It then loads the custom characters and, if dateOption.isLoad asks for it, starts
 * AllLoad or AllSave for slot dateOption.n. Every save stores these assets as their list
 * positions, so the dictionaries must be filled before any save or load runs. The shared sqlhelp
 * field holds the connection that each method opens and closes in turn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Mono.Data.Sqlite;
using UnityEngine.UI;

public class DataSqlite : MonoBehaviour
{
    //公用器件
    private SQLiteHelper sqlhelp;//数据库工具，用于操作数据库
    [Header("存档数据")] [Tooltip("数据")] public DataSave dateOption; //Tag、兑换类型之类的信息

    //图片
    [Header("进度条组件")] public GameObject maskPanel;
    /// <summary>
    /// Progress text that each save and load step rewrites, so the player sees which stage is
    /// running behind maskPanel.
    /// </summary>
    public Text saveGameObject;
    public GameObject saveImageNow;
    /// <summary>
    /// A team's index in this array is its TeamID in AllTeam and the suffix of its TeamNPC table.
    /// AllLoad reads TeamNPC0 to TeamNPC7 into teams[0] to teams[7], so the array needs at least
    /// eight entries.
    /// </summary>
    public TeamMain[] teams;

    //决议
    [Header("决议")] [Tooltip("决议自动保存")] public ResolutionMessageList MessageList;

    //自建NPC相关信息
    [Header("自建角色")] [Tooltip("自建角色所在位置")] public GameObject createPanelnpcList; //自建角色所在位置             
    /// <summary>
    /// Prefab that CreatsqlLoad instantiates under createPanelnpcList, once for each saved custom
    /// character.
    /// </summary>
    [Tooltip("自建角色gameobject")] public GameObject createNPC; //自建角色gameobject               
    /// <summary>
    /// Team given to every custom character that CreatsqlLoad rebuilds.
    /// </summary>
    [Tooltip("自建角色所在队伍")] public TeamMain createTeam; //自建角色所在队伍

    //记录角色概况信息的字典
    public Dictionary<int, NPCTag> Tags = new Dictionary<int, NPCTag>();
    /// <summary>
    /// With Tags above, this and the pairs below map a position in a dateOption list to its asset
    /// and back. Saves store only the position, so reordering or inserting into those lists changes
    /// what existing saves point to.
    /// </summary>
    public Dictionary<NPCTag, int> TagsToInt = new Dictionary<NPCTag, int>();
    public Dictionary<int, GoldType> GoldTypes = new Dictionary<int, GoldType>();
    public Dictionary<GoldType, int> GoldTypesToInt = new Dictionary<GoldType, int>();
    public Dictionary<int, MindLight> Mind = new Dictionary<int, MindLight>();
    public Dictionary<MindLight, int> MindToInt = new Dictionary<MindLight, int>();
    public Dictionary<int, Sprite> sprite = new Dictionary<int, Sprite>();
    public Dictionary<Sprite, int> spriteToInt = new Dictionary<Sprite, int>();
    public Dictionary<int, Equipment> equipment = new Dictionary<int, Equipment>();
    public Dictionary<Equipment, int> equipmentToInt = new Dictionary<Equipment, int>();

    public int m_sw = 0; //是text文件才有，originalSave用于区分是原版文件还是自建文件
    public bool isDicLoaded = false; //判断词典是否加载完成
    public float m_process; //读档进度

    /// <summary>
    /// Set in Awake, so it holds whichever DataSqlite woke last.
    /// </summary>
    public static DataSqlite Instance { get; private set; }

    private void Awake()
    {
        Instance = this;
    }


    public void Start()
    {
        // The dictionaries are filled only once, so the overlay and the loading coroutine start
        // only while isDicLoaded is still false.
        if (!isDicLoaded)
        {
            maskPanel.SetActive(true);
            StartCoroutine(UpdateDirectory());
        }
    }

    /// <summary>
    /// Saves the current teams to slot dateOption.n. The mask turned on here is hidden again by the
    /// finally block in AllSave.
    /// </summary>
    public void Save()
    {
        maskPanel.SetActive(true);
        saveGameObject.text = ("存档中");
        StartCoroutine(AllSave(dateOption.n.ToString()));
    }

    public void ReSetResolution()
    {
        MessageList.ReSetResolution(dateOption.n);
    }

    /// <summary>
    /// Creates the fixed custom-character database: a createNPC table with one row per character,
    /// and an AllTag table with one row per tag a character carries.
    /// </summary>
    public void CreatsqlCreat()
    {
        // The caller's connection to the same database is closed before it is opened anew.
        sqlhelp.CloseConnection();
        sqlhelp = new SQLiteHelper("98");
        // The name and type arrays pair up by position, and both hold 60 entries, e.g. name 16
        // "GoldType" goes with type 16 "int". CreatsqlLoad reads columns by index, so this order
        // must match the order of the InsertValues call in CreatsqlSave.
        sqlhelp.CreateTable("createNPC", new string[]
        {
            "NPCID","NPCName","Gender","Introdece","Record","Story","Birth","RoundNum","GoodNess","powerRoll","powerTeamRoll",
            "isCopy","isDied",
            "Power","Potential","npcGold","GoldType","GoldLevel","npcGNL",
            "npcPowerPoint","npcGNLPoint","npcLivePoint","npcGoldPoint","EXnpcLivePoint","maxLivePoint","hideEXLievPoint",
            "professionPowerPoint","professionGNLPoint","professionLivePoint","professionGoldPoint","EXProfessionLivePoint",
            "MindLight","myLove","loveStatus","myCompanion","companionStatus","sprite",
            "point0","point1","point2","point3","point4","point5",
            "pointInfluence0","pointInfluence1","pointInfluence2","pointInfluence3","pointInfluence4","pointInfluence5",
            "pointgrowing0","pointgrowing1","pointgrowing2","pointgrowing3","pointgrowing4","pointgrowing5",
            "equipment0","equipment1","equipment2","equipment3","equipment4"
        }, new string[]
        {
            "int","text","int","text","text","text","text","int","int","int","int",
            "int","int",
            "real","real","real","int","int","int",
            "real","real","real","real","real","real","real",
            "real","real","real","real","real",
            "int","int","int","int","int","int",
            "real","real","real","real","real","real",
            "real","real","real","real","real","real",
            "real","real","real","real","real","real",
            "int","int","int","int","int"
        });
        // Each tag a character has becomes a separate row holding the tag's position in TagList
        // and the character's NPCID.
        sqlhelp.CreateTable("AllTag", new string[] { "TagID", "NPCID" }, new string[] { "int", "int" });
    }

    /// <summary>
    /// Rewrites the fixed custom-character database from the characters under createPanelnpcList.
    /// Each save replaces all rows, so the tables always mirror the panel as it stands.
    /// </summary>
    public void CreatsqlSave() //存档
    {
        Debug.Log("存档1");
        try
        {
            sqlhelp = new SQLiteHelper("98");
            // GetInt returns 0 for a key that was never set, so the tables are created on the
            // first run and the flag then keeps this from running again.
            if (PlayerPrefs.GetInt("saveInt98") != 1)
            {
                CreatsqlCreat();

                PlayerPrefs.SetInt("saveInt98", 1);
            }
            //先清理原来的数据
            // In one transaction with the new rows, so a failed save is rolled back when the
            // connection closes and the characters saved before are kept.
            sqlhelp.ExecuteQuery("BEGIN");
            sqlhelp.ExecuteQuery("DELETE FROM createNPC");
            sqlhelp.ExecuteQuery("DELETE FROM AllTag");
            Debug.Log("存档2");
            //保存新的数据
            int npcCount = createPanelnpcList.transform.childCount;



            for (int n = 0; n < npcCount; n++)
            {
                NPCMain thisnpc = createPanelnpcList.transform.GetChild(n).GetComponent<NPCMain>();

                // NPCID is the child index n, which CreatsqlLoad later uses to find the character
                // for each tag. Text fields go through ToText, booleans become "1" or "0", and
                // floats are written with two decimals, e.g. 3.14159 becomes "3.14". Asset fields
                // become dictionary positions, with "-1" for none. Love and companion are always
                // written as "-1" in this table.
                sqlhelp.InsertValues("createNPC", new string[] {n.ToString(),ToText(thisnpc.NPCName),
                    thisnpc.Gender.ToString(),ToText(thisnpc.NPCIntroduce),ToText(thisnpc.NPCRecord),ToText(thisnpc.NPCStory),
                    ToText(thisnpc.birth),thisnpc.roundNum.ToString(),thisnpc.goodness.ToString(),thisnpc.powerRoll.ToString(),thisnpc.powerTeamRoll.ToString(),
                    thisnpc.isCopy ? "1" : "0",thisnpc.isDied ? "1" : "0",
                    thisnpc.npcPower.ToString("f2"),thisnpc.npcPotential.ToString("f2"),thisnpc.npcGold.ToString("f2"),
                    GoldTypesToInt[thisnpc.npcGoldType].ToString(),((int)thisnpc.npcGoldLevel).ToString(),((int)thisnpc.npcGNL).ToString(),
                    thisnpc.npcPowerPoint.ToString("f2"),thisnpc.npcGNLPoint.ToString("f2"),thisnpc.npcLivePoint.ToString("f2"),thisnpc.npcGoldPoint.ToString("f2"),
                    thisnpc.EXnpcLivePoint.ToString("f2"),thisnpc.maxWinPoint.ToString("f2"),thisnpc.hideEXLievPoint.ToString("f2"),
                    thisnpc.professionPowerPoint.ToString("f2"),thisnpc.professionGNLPoint.ToString("f2"),thisnpc.professionLivePoint.ToString("f2"),thisnpc.professionGoldPoint.ToString("f2"),thisnpc.EXProfessionLivePoint.ToString("f2"),
                    thisnpc.mindLight?MindToInt[thisnpc.mindLight].ToString():"-1",
                    "-1",//恋爱
                    thisnpc.loveStatus.ToString(),
                    "-1",//爱人
                    thisnpc.companionStatus.ToString(),
                    spriteToInt[thisnpc.NPC_image.sprite].ToString(),
                    thisnpc.points[0].ToString("f2"),thisnpc.points[1].ToString("f2"),thisnpc.points[2].ToString("f2"),thisnpc.points[3].ToString("f2"),
                    thisnpc.points[4].ToString("f2"),thisnpc.points[5].ToString("f2"),
                    thisnpc.pointsInfluence[0].ToString("f2"),thisnpc.pointsInfluence[1].ToString("f2"),thisnpc.pointsInfluence[2].ToString("f2"),thisnpc.pointsInfluence[3].ToString("f2"),
                    thisnpc.pointsInfluence[4].ToString("f2"),thisnpc.pointsInfluence[5].ToString("f2"),
                    thisnpc.pointsGrowing[0].ToString("f2"),thisnpc.pointsGrowing[1].ToString("f2"),thisnpc.pointsGrowing[2].ToString("f2"),thisnpc.pointsGrowing[3].ToString("f2"),
                    thisnpc.pointsGrowing[4].ToString("f2"),thisnpc.pointsGrowing[5].ToString("f2"),
                    thisnpc.equipment[0]?equipmentToInt[thisnpc.equipment[0]].ToString():"-1",thisnpc.equipment[1]?equipmentToInt[thisnpc.equipment[1]].ToString():"-1"
                    ,thisnpc.equipment[2]?equipmentToInt[thisnpc.equipment[2]].ToString():"-1",thisnpc.equipment[3]?equipmentToInt[thisnpc.equipment[3]].ToString():"-1"
                    ,thisnpc.equipment[4]?equipmentToInt[thisnpc.equipment[4]].ToString():"-1"});
                // For example, a character at child index 2 with two tags gets two AllTag rows,
                // both with NPCID 2.
                for (int i = 0; i < thisnpc.npcTag.Count; i++)
                {
                    // TagsToInt throws for a tag that is not in dateOption.TagList. The catch
                    // below then logs it and closes the connection, which rolls the save back.
                    sqlhelp.InsertValues("AllTag", new string[] { TagsToInt[thisnpc.npcTag[i]].ToString(), n.ToString() });
                }
            }
            Debug.Log("存档3");
            // Nothing is kept until this commit, so the old rows stay if an exception is thrown
            // earlier.
            sqlhelp.ExecuteQuery("COMMIT");
            sqlhelp.CloseConnection();
            //结束退出
        }
        catch (System.Exception e)
        {
            // Failures are only logged. The caller gets no error, and the database keeps its
            // previous contents.
            Debug.LogWarning(e.ToString());
            sqlhelp.CloseConnection();
        }
    }

    /// <summary>
    /// Rebuilds the custom characters from the fixed database by adding a new prefab instance under
    /// createPanelnpcList for each createNPC row. It uses the dictionaries, so it must run after
    /// UpdateDirectory has filled them.
    /// </summary>
    public void CreatsqlLoad() //读档
    {
        Debug.Log("读档1");
        try
        {
            sqlhelp = new SQLiteHelper("98");
            if (PlayerPrefs.GetInt("saveInt98") != 1)
            {
                CreatsqlCreat();
                //保存该存档被存储过一次
                PlayerPrefs.SetInt("saveInt98", 1);
            }

            //读取数据库
            Debug.Log("读档2");

            // Columns are read by position in the order CreatsqlCreat defined them, from 1 for the
            // name to 59 for the last equipment slot. Column 0, NPCID, is not used here.
            SqliteDataReader sqlReader = sqlhelp.ReadFullTable("createNPC");
            //读取存档npc信息
            while (sqlReader.Read())
            {
                //图标区制作npc
                NPCMain thisnpc = Instantiate(createNPC, createPanelnpcList.transform).GetComponent<NPCMain>();
                thisnpc.CreatButtonInitialize(true);

                //导入角色信息

                thisnpc.NPCName = sqlReader[1].ToString();
                // Loaded custom characters are not stored with a team, so each one is given
                // createTeam.
                thisnpc.myTeam = createTeam;
                thisnpc.Gender = int.Parse(sqlReader[2].ToString());
                thisnpc.NPCIntroduce = sqlReader[3].ToString();
                thisnpc.NPCRecord = sqlReader[4].ToString();
                thisnpc.NPCStory = sqlReader[5].ToString();
                thisnpc.birth = sqlReader[6].ToString();
                thisnpc.roundNum = int.Parse(sqlReader[7].ToString());

                thisnpc.goodness = int.Parse(sqlReader[8].ToString());
                thisnpc.powerRoll = int.Parse(sqlReader[9].ToString());
                thisnpc.powerTeamRoll = int.Parse(sqlReader[10].ToString());
                // Only the exact text "1" gives true. Any other stored value gives false.
                thisnpc.isCopy = sqlReader[11].ToString() == "1" ? true : false;
                thisnpc.isDied = sqlReader[12].ToString() == "1" ? true : false;

                thisnpc.npcPower = float.Parse(sqlReader[13].ToString());
                thisnpc.npcPotential = float.Parse(sqlReader[14].ToString());
                thisnpc.npcGold = float.Parse(sqlReader[15].ToString());
                // An index that is not in GoldTypes throws. The catch below then logs it, and the
                // characters built before that row stay on the panel.
                thisnpc.npcGoldType = GoldTypes[int.Parse(sqlReader[16].ToString())];
                thisnpc.npcGoldLevel = (GoldLevel)int.Parse(sqlReader[17].ToString());
                thisnpc.npcGNL = (GNLType)int.Parse(sqlReader[18].ToString());

                thisnpc.npcPowerPoint = float.Parse(sqlReader[19].ToString());
                thisnpc.npcGNLPoint = float.Parse(sqlReader[20].ToString());
                thisnpc.npcLivePoint = float.Parse(sqlReader[21].ToString());
                thisnpc.npcGoldPoint = float.Parse(sqlReader[22].ToString());
                thisnpc.EXnpcLivePoint = float.Parse(sqlReader[23].ToString());
                thisnpc.maxWinPoint = float.Parse(sqlReader[24].ToString());
                thisnpc.hideEXLievPoint = float.Parse(sqlReader[25].ToString());
                thisnpc.professionPowerPoint = float.Parse(sqlReader[26].ToString());
                thisnpc.professionGNLPoint = float.Parse(sqlReader[27].ToString());
                thisnpc.professionLivePoint = float.Parse(sqlReader[28].ToString());
                thisnpc.professionGoldPoint = float.Parse(sqlReader[29].ToString());
                thisnpc.EXProfessionLivePoint = float.Parse(sqlReader[30].ToString());
                // "-1" means no mind light, and the field then keeps the prefab's value.
                if (int.Parse(sqlReader[31].ToString()) != -1)
                {
                    thisnpc.mindLight = Mind[int.Parse(sqlReader[31].ToString())];
                }
                // Columns 32 and 34 are skipped because CreatsqlSave always writes "-1" there.
                thisnpc.loveStatus = int.Parse(sqlReader[33].ToString());
                thisnpc.companionStatus = int.Parse(sqlReader[35].ToString());
                thisnpc.NPC_image.sprite = sprite[int.Parse(sqlReader[36].ToString())];
                // Each of the three six-value arrays starts at its own column, e.g. for i = 2 the
                // code reads point2 at 39, pointInfluence2 at 45 and pointgrowing2 at 51.
                for (int i = 0; i < 6; i++)
                {
                    thisnpc.points[i] = float.Parse(sqlReader[37 + i].ToString());
                    thisnpc.pointsInfluence[i] = float.Parse(sqlReader[43 + i].ToString());
                    thisnpc.pointsGrowing[i] = float.Parse(sqlReader[49 + i].ToString());
                }
                // Slot i comes from column 55 + i, e.g. slot 4 from column 59. A negative value,
                // written as "-1" for an empty slot, adds nothing.
                for (int i = 0; i < 5; i++)
                {
                    if (int.Parse(sqlReader[55 + i].ToString()) >= 0)
                        thisnpc.AddEquipment(equipment[int.Parse(sqlReader[55 + i].ToString())], i);

                }


                //其它信息的读档
                thisnpc.UpdateMyPanel();
                Debug.Log("读档角色" + thisnpc.GetNPCName());
            }

            // Tag rows are matched by position. The NPCID column is used as a child index under
            // createPanelnpcList, which is the index CreatsqlSave wrote.
            sqlReader = sqlhelp.ReadFullTable("AllTag");
            while (sqlReader.Read())
            {
                // For example, the row (TagID 3, NPCID 1) adds Tags[3] to the character at child
                // index 1.
                createPanelnpcList.transform.GetChild(int.Parse(sqlReader[1].ToString())).GetComponent<NPCMain>().npcTag.Add(Tags[int.Parse(sqlReader[0].ToString())]);
                Debug.Log("读档tag");
            }
            sqlhelp.CloseConnection();
        }
        catch (System.Exception e)
        {
            Debug.LogError(e);
            sqlhelp.CloseConnection();
        }

    }

    /// <summary>
    /// Creates the schema of save slot n: one AllTeam row per team, eight TeamNPC tables with the
    /// same 60 columns as createNPC, and an AllTag table that also records the team.
    /// </summary>
    public void CreatAll(string n)
    {
        // The caller's connection to the same slot is closed before it is opened anew.
        sqlhelp.CloseConnection();
        sqlhelp = new SQLiteHelper(n);

        sqlhelp.CreateTable("AllTeam", new string[] { "TeamID", "TeamType", "TeamNPCNum", "npcSum" }, new string[] { "int", "int", "int", "int" });
        // Makes TeamNPC0 to TeamNPC7. AllSave clears all eight, and AllLoad reads all eight.
        for (int i = 0; i < 8; i++)
            sqlhelp.CreateTable("TeamNPC" + i.ToString(), new string[]
            {
            "NPCID","NPCName","Gender","Introdece","Record","Story","Birth","RoundNum","GoodNess","powerRoll","powerTeamRoll",
            "isCopy","isDied",
            "Power","Potential","npcGold","GoldType","GoldLevel","npcGNL",
            "npcPowerPoint","npcGNLPoint","npcLivePoint","npcGoldPoint","EXnpcLivePoint","maxLivePoint","hideEXLievPoint",
            "professionPowerPoint","professionGNLPoint","professionLivePoint","professionGoldPoint","EXProfessionLivePoint",
            "MindLight","myLove","loveStatus","myCompanion","companionStatus","sprite",
            "point0","point1","point2","point3","point4","point5",
            "pointInfluence0","pointInfluence1","pointInfluence2","pointInfluence3","pointInfluence4","pointInfluence5",
            "pointgrowing0","pointgrowing1","pointgrowing2","pointgrowing3","pointgrowing4","pointgrowing5",
            "equipment0","equipment1","equipment2","equipment3","equipment4"
            }, new string[]
            {
            "int","text","int","text","text","text","text","int","int","int","int",
            "int","int",
            "real","real","real","int","int","int",
            "real","real","real","real","real","real","real",
            "real","real","real","real","real",
            "int","int","int","int","int","int",
            "real","real","real","real","real","real",
            "real","real","real","real","real","real",
            "real","real","real","real","real","real",
            "int","int","int","int","int"
            });

        // Because a character's NPCID is its index within its own team, a tag row needs both
        // TeamID and NPCID to find its owner.
        sqlhelp.CreateTable("AllTag", new string[] { "TagID", "TeamID", "NPCID" }, new string[] { "int", "int", "int" });

    }

    /// <summary>
    /// Writes every team in the teams array, their members and the members' tags into slot n. The
    /// yields spread the work over frames, so the progress text updates between steps.
    /// </summary>
    public IEnumerator AllSave(string n)
    {
        // The finally block closes the database and hides the overlay when the coroutine ends,
        // throws, or is stopped. Without it, a failure would leave the mask blocking the screen.
        try
        {
            sqlhelp = new SQLiteHelper(n);
            // The creation flag is kept per slot, e.g. slot "2" uses the key "saveInt2".
            if (PlayerPrefs.GetInt("saveInt" + n) != 1)
            {
                CreatAll(n);
                PlayerPrefs.SetInt("saveInt" + n, 1);
            }
            yield return null;
            //先清理原来的数据
            saveGameObject.text = ("正在清理旧信息");
            // Old rows are removed and new ones written in one transaction, so a save that fails
            // after this point is rolled back when the connection closes and the slot keeps its
            // last save.
            sqlhelp.ExecuteQuery("BEGIN");
            sqlhelp.ExecuteQuery("DELETE FROM AllTeam");
            sqlhelp.ExecuteQuery("DELETE FROM AllTag");
            yield return null;
            saveGameObject.text = ("正在存储队伍信息");
            // All eight TeamNPC tables are cleared even when teams holds fewer entries, so no rows
            // are left over from an earlier save.
            for (int i = 0; i < 8; i++)
            {
                sqlhelp.ExecuteQuery("DELETE FROM TeamNPC" + i.ToString());
                yield return null;
            }
            saveGameObject.text = ("正在存储决议信息");
            // n must parse as an int here, or the exception stops the save and the finally block
            // closes the connection without a commit.
            MessageList.Save(int.Parse(n));
            // The load panel shows each slot's round count from this key.
            PlayerPrefs.SetInt("saveRound" + n, NextButton.Instance.roundNumber);
            yield return null;
            saveGameObject.text = ("正在存储轮回者信息");
            // The dead are moved under the grave's npcList without joining its NPC, so the grave is written as its list stands.
            TeamMain grave = GameObject.FindGameObjectWithTag("Grave").GetComponent<TeamMain>();
            grave.NPC.Clear();
            foreach (Transform t in grave.npcList.transform) grave.NPC.Add(t.GetComponent<NPCMain>());
            //保存新的数据
            for (int i = 0; i < teams.Length; i++)
            {
                // The row holds the TeamID i, the team type as its enum value, the member count
                // and sumNPC. AllLoad rebuilds the team from these in the same order.
                sqlhelp.InsertValues("AllTeam", new string[] { i.ToString(), ((int)teams[i].teamType).ToString(), teams[i].NPC.Count.ToString(), teams[i].sumNPC.ToString() });
                for (int n2 = 0; n2 < teams[i].NPC.Count; n2++)
                {
                    NPCMain thisnpc = teams[i].NPC[n2];

                    // NPCID n2 is the member's index in this team's NPC list, and AllLoad puts the
                    // row back at that same index.
                    sqlhelp.InsertValues("TeamNPC" + i.ToString(), new string[] {n2.ToString(),ToText(thisnpc.NPCName),
                    thisnpc.Gender.ToString(),ToText(thisnpc.NPCIntroduce),ToText(thisnpc.NPCRecord),ToText(thisnpc.NPCStory),
                    ToText(thisnpc.birth),thisnpc.roundNum.ToString(),thisnpc.goodness.ToString(),thisnpc.powerRoll.ToString(),thisnpc.powerTeamRoll.ToString(),
                    thisnpc.isCopy ? "1" : "0",thisnpc.isDied ? "1" : "0",
                    thisnpc.npcPower.ToString("f2"),thisnpc.npcPotential.ToString("f2"),thisnpc.npcGold.ToString("f2"),
                    GoldTypesToInt[thisnpc.npcGoldType].ToString(),((int)thisnpc.npcGoldLevel).ToString(),((int)thisnpc.npcGNL).ToString(),
                    thisnpc.npcPowerPoint.ToString("f2"),thisnpc.npcGNLPoint.ToString("f2"),thisnpc.npcLivePoint.ToString("f2"),thisnpc.npcGoldPoint.ToString("f2"),
                    thisnpc.EXnpcLivePoint.ToString("f2"),thisnpc.maxWinPoint.ToString("f2"),thisnpc.hideEXLievPoint.ToString("f2"),
                    thisnpc.professionPowerPoint.ToString("f2"),thisnpc.professionGNLPoint.ToString("f2"),thisnpc.professionLivePoint.ToString("f2"),thisnpc.professionGoldPoint.ToString("f2"),
                    thisnpc.EXProfessionLivePoint.ToString("f2"),thisnpc.mindLight?MindToInt[thisnpc.mindLight].ToString():"-1",
                    thisnpc.myLove?teams[i].NPC.FindIndex(npc => npc == thisnpc.myLove).ToString():"-1",
                    thisnpc.loveStatus.ToString(),
                    thisnpc.myCompanion?teams[i].NPC.FindIndex(npc => npc == thisnpc.myCompanion).ToString():"-1",
                    thisnpc.companionStatus.ToString(),
                    spriteToInt[thisnpc.NPC_image.sprite].ToString(),
                    thisnpc.points[0].ToString("f2"),thisnpc.points[1].ToString("f2"),thisnpc.points[2].ToString("f2"),thisnpc.points[3].ToString("f2"),
                    thisnpc.points[4].ToString("f2"),thisnpc.points[5].ToString("f2"),
                    thisnpc.pointsInfluence[0].ToString("f2"),thisnpc.pointsInfluence[1].ToString("f2"),thisnpc.pointsInfluence[2].ToString("f2"),thisnpc.pointsInfluence[3].ToString("f2"),
                    thisnpc.pointsInfluence[4].ToString("f2"),thisnpc.pointsInfluence[5].ToString("f2"),
                    thisnpc.pointsGrowing[0].ToString("f2"),thisnpc.pointsGrowing[1].ToString("f2"),thisnpc.pointsGrowing[2].ToString("f2"),thisnpc.pointsGrowing[3].ToString("f2"),
                    thisnpc.pointsGrowing[4].ToString("f2"),thisnpc.pointsGrowing[5].ToString("f2"),
                    thisnpc.equipment[0]?equipmentToInt[thisnpc.equipment[0]].ToString():"-1",thisnpc.equipment[1]?equipmentToInt[thisnpc.equipment[1]].ToString():"-1"
                    ,thisnpc.equipment[2]?equipmentToInt[thisnpc.equipment[2]].ToString():"-1",thisnpc.equipment[3]?equipmentToInt[thisnpc.equipment[3]].ToString():"-1"
                    ,thisnpc.equipment[4]?equipmentToInt[thisnpc.equipment[4]].ToString():"-1"});
                    // Each tag row records the team i and the member index n2, e.g. (TagID 5,
                    // TeamID 0, NPCID 3).
                    for (int i2 = 0; i2 < thisnpc.npcTag.Count; i2++)
                    {
                        sqlhelp.InsertValues("AllTag", new string[] { TagsToInt[thisnpc.npcTag[i2]].ToString(), i.ToString(), n2.ToString() });
                    }
                }
                // Yields once per team, after all of that team's rows are written.
                yield return null;
            }
            sqlhelp.ExecuteQuery("COMMIT");
        }
        finally
        {
            sqlhelp.CloseConnection();
            maskPanel.SetActive(false);

        }
    }

    /// <summary>
    /// Restores slot n into the existing teams. It rebuilds the team list first, then each member's
    /// fields, then the tags, and last each team's order.
    /// </summary>
    public IEnumerator AllLoad(string n)
    {
        // The finally block closes the database and hides the overlay when the coroutine ends,
        // throws, or is stopped, as in AllSave.
        try
        {
            sqlhelp = new SQLiteHelper(n);
            // A slot that was never saved gets empty tables here, so the reads below find no rows.
            if (PlayerPrefs.GetInt("saveInt" + n) != 1)
            {
                CreatAll(n);

                PlayerPrefs.SetInt("saveInt" + n, 1);
            }
            //读取数据库
            saveGameObject.text = ("正在拉取队伍列表");
            yield return null;
            SqliteDataReader sqlReader = sqlhelp.ReadFullTable("AllTeam");
            yield return null;
            saveGameObject.text = ("正在获取决议信息");
            MessageList.Load(int.Parse(n));
            // The slot's round count, which AllSave keeps beside its resolutions.
            NextButton.Instance.roundNumber = PlayerPrefs.GetInt("saveRound" + n);
            yield return null;
            saveGameObject.text = ("正在初始化队伍信息");
            // Each AllTeam row sets a team's type and adds as many members as it recorded. This
            // runs before any TeamNPC row is read, because those rows look up teams[i].NPC by
            // index.
            while (sqlReader.Read())
            {
                teams[int.Parse(sqlReader[0].ToString())].teamType = (TeamMain.TeamType)int.Parse(sqlReader[1].ToString());
                int TeamNPCNum = int.Parse(sqlReader[2].ToString());
                teams[int.Parse(sqlReader[0].ToString())].addEmptyNPC(TeamNPCNum);
                // addEmptyNPC counts each member into sumNPC, so the saved count is set after it.
                teams[int.Parse(sqlReader[0].ToString())].sumNPC = int.Parse(sqlReader[3].ToString());
                yield return null;
            }
            saveGameObject.text = ("正在获取角色信息");
            for (int i = 0; i < 8; i++)
            {
                sqlReader = sqlhelp.ReadFullTable("TeamNPC" + i.ToString());
                //读取存档npc信息
                while (sqlReader.Read())
                {
                    // The NPCID column picks which of the members added above this row fills, so
                    // it must be below that team's member count.
                    NPCMain thisnpc = teams[i].NPC[int.Parse(sqlReader[0].ToString())];

                    //导入角色信息

                    thisnpc.NPCName = sqlReader[1].ToString();
                    thisnpc.Gender = int.Parse(sqlReader[2].ToString());
                    thisnpc.NPCIntroduce = sqlReader[3].ToString();
                    thisnpc.NPCRecord = sqlReader[4].ToString();
                    thisnpc.NPCStory = sqlReader[5].ToString();
                    thisnpc.birth = sqlReader[6].ToString();
                    thisnpc.roundNum = int.Parse(sqlReader[7].ToString());

                    thisnpc.goodness = int.Parse(sqlReader[8].ToString());
                    thisnpc.powerRoll = int.Parse(sqlReader[9].ToString());
                    thisnpc.powerTeamRoll = int.Parse(sqlReader[10].ToString());
                    thisnpc.isCopy = sqlReader[11].ToString() == "1" ? true : false;
                    thisnpc.isDied = sqlReader[12].ToString() == "1" ? true : false;

                    thisnpc.npcPower = float.Parse(sqlReader[13].ToString());
                    thisnpc.npcPotential = float.Parse(sqlReader[14].ToString());
                    thisnpc.npcGold = float.Parse(sqlReader[15].ToString());
                    thisnpc.npcGoldType = GoldTypes[int.Parse(sqlReader[16].ToString())];
                    thisnpc.npcGoldLevel = (GoldLevel)int.Parse(sqlReader[17].ToString());
                    thisnpc.npcGNL = (GNLType)int.Parse(sqlReader[18].ToString());

                    thisnpc.npcPowerPoint = float.Parse(sqlReader[19].ToString());
                    thisnpc.npcGNLPoint = float.Parse(sqlReader[20].ToString());
                    thisnpc.npcLivePoint = float.Parse(sqlReader[21].ToString());
                    thisnpc.npcGoldPoint = float.Parse(sqlReader[22].ToString());
                    thisnpc.EXnpcLivePoint = float.Parse(sqlReader[23].ToString());
                    thisnpc.maxWinPoint = float.Parse(sqlReader[24].ToString());
                    thisnpc.hideEXLievPoint = float.Parse(sqlReader[25].ToString());
                    thisnpc.professionPowerPoint = float.Parse(sqlReader[26].ToString());
                    thisnpc.professionGNLPoint = float.Parse(sqlReader[27].ToString());
                    thisnpc.professionLivePoint = float.Parse(sqlReader[28].ToString());
                    thisnpc.professionGoldPoint = float.Parse(sqlReader[29].ToString());
                    thisnpc.EXProfessionLivePoint = float.Parse(sqlReader[30].ToString());
                    if (int.Parse(sqlReader[31].ToString()) != -1)
                    {
                        thisnpc.mindLight = Mind[int.Parse(sqlReader[31].ToString())];
                    }
                    // A partner is looked up by index in the same team. This works even for a
                    // member whose row comes later, because every entry already exists before any
                    // row is filled in.
                    if (int.Parse(sqlReader[32].ToString()) != -1)
                    {
                        thisnpc.myLove = teams[i].NPC[int.Parse(sqlReader[32].ToString())];
                    }
                    thisnpc.loveStatus = int.Parse(sqlReader[33].ToString());
                    if (int.Parse(sqlReader[34].ToString()) != -1)
                    {
                        thisnpc.myCompanion = teams[i].NPC[int.Parse(sqlReader[34].ToString())];
                    }
                    thisnpc.companionStatus = int.Parse(sqlReader[35].ToString());
                    thisnpc.NPC_image.sprite = sprite[int.Parse(sqlReader[36].ToString())];
                    for (int j = 0; j < 6; j++)
                    {
                        thisnpc.points[j] = float.Parse(sqlReader[37 + j].ToString());
                        thisnpc.pointsInfluence[j] = float.Parse(sqlReader[43 + j].ToString());
                        thisnpc.pointsGrowing[j] = float.Parse(sqlReader[49 + j].ToString());
                    }

                    // Equipment slots are restored the same way as in CreatsqlLoad: slot j reads
                    // column 55 + j, and a negative value leaves the slot empty.
                    for (int j = 0; j < 5; j++)
                    {
                        if (int.Parse(sqlReader[55 + j].ToString()) >= 0)
                            thisnpc.AddEquipment(equipment[int.Parse(sqlReader[55 + j].ToString())], j);

                    }

                    //其它信息的读档
                    thisnpc.UpdateMyPanel();
                    // Yields after each character, so a large slot loads over many frames.
                    yield return null;
                }
            }
            saveGameObject.text = ("正在获取角色tag");
            sqlReader = sqlhelp.ReadFullTable("AllTag");
            while (sqlReader.Read())
            {
                // For example, the row (TagID 2, TeamID 1, NPCID 4) adds Tags[2] to
                // teams[1].NPC[4].
                teams[int.Parse(sqlReader[1].ToString())].NPC[int.Parse(sqlReader[2].ToString())].npcTag.Add(Tags[int.Parse(sqlReader[0].ToString())]);
                yield return null;
            }
            //下一题设置
            // UpdateNextFilm sorts NPC by power, so it runs only after every tag has found its member.
            for (int i = 0; i < 8; i++)
            {
                teams[i].UpdateNextFilm();
            }
        }
        finally
        {
            sqlhelp.CloseConnection();
            maskPanel.SetActive(false);
        }
    }

    //启动时加载的词典
    public IEnumerator UpdateDirectory()
    {
        // Runs once at start. It fills the five dictionary pairs from dateOption, then loads the
        // custom characters, then starts a slot load or save if one was asked for. The stored
        // number for each asset is its position in its list.
        saveGameObject.text = ("正在加载tag信息");
        yield return null;
        // For example, TagList [A, B, C] gives Tags {0:A, 1:B, 2:C} and TagsToInt {A:0, B:1, C:2}.
        // Add throws on a repeated key, so no list may hold the same entry twice.
        for (int i = 0; i < dateOption.TagList.Length; i++)
        {
            Tags.Add(i, dateOption.TagList[i]);
            TagsToInt.Add(dateOption.TagList[i], i);
        }
        saveGameObject.text = ("正在加载兑换类型");
        yield return null;
        for (int i = 0; i < dateOption.GoldTypeList.Length; i++)
        {
            GoldTypes.Add(i, dateOption.GoldTypeList[i]);
            GoldTypesToInt.Add(dateOption.GoldTypeList[i], i);
        }
        saveGameObject.text = ("正在加载心灵之光");
        yield return null;
        for (int i = 0; i < dateOption.MindList.Length; i++)
        {
            Mind.Add(i, dateOption.MindList[i]);
            MindToInt.Add(dateOption.MindList[i], i);
        }
        saveGameObject.text = ("正在加载头像");
        yield return null;
        for (int i = 0; i < dateOption.SpriteList.Length; i++)
        {
            sprite.Add(i, dateOption.SpriteList[i]);
            spriteToInt.Add(dateOption.SpriteList[i], i);
        }
        saveGameObject.text = ("正在加载装备信息");
        yield return null;
        for (int i = 0; i < dateOption.EquipmentList.Length; i++)
        {
            equipment.Add(i, dateOption.EquipmentList[i]);
            equipmentToInt.Add(dateOption.EquipmentList[i], i);
        }
        maskPanel.SetActive(false);
        // The flag is set before CreatsqlLoad, which reads these dictionaries. It also keeps Start
        // from running this coroutine again.
        isDicLoaded = true;
        CreatsqlLoad();
        yield return null;
        // A value of 1 loads slot n, and 2 writes the current state into slot n as a new save. Any
        // other value does neither.
        if (dateOption.isLoad == 1)
        {
            maskPanel.SetActive(true);
            saveGameObject.text = ("读档中");
            // The request is reset before the coroutine starts, so it is acted on only once.
            dateOption.isLoad=0;

            StartCoroutine(AllLoad(dateOption.n.ToString()));
        }
        else if (dateOption.isLoad == 2)
        {
            maskPanel.SetActive(true);
            saveGameObject.text = ("新建中");
            dateOption.isLoad=0;

            StartCoroutine(AllSave(dateOption.n.ToString()));
        }
    }

    /// <summary>
    /// Makes a quoted SQL string literal by doubling each single quote, e.g. it's becomes 'it''s'.
    /// A null string becomes ''.
    /// </summary>
    public string ToText(string str)
    {
        return "'" + (str == null ? "" : str.Replace("'", "''")) + "'";
    }
}
