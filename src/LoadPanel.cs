/*
 * Drives the save-slot menu. UpdatePanel colors every slot button red whose number matches a .db
 * file under Assets. SelectSave stores the clicked slot and opens the confirmation box.
 * SelectEnter or SelectNewSave then pass that slot to dataSave with isLoad 1 or 2 and load scene
 * index 1.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadPanel : MonoBehaviour
{
    [Header("存档按钮")]
    public GameObject[] Buttons;
    [Header("存档选择")]
    public GameObject SaveSelect;
    [Header("存档系统")]
    public DataSqlite dataSave;
    public int selectSave;
    public void UpdatePanel()
    {
        gameObject.SetActive(true);
        DirectoryInfo root = new DirectoryInfo("Assets/");
        //获取文件夹内所有文件
        FileInfo[] files = root.GetFiles("*.db", SearchOption.AllDirectories);
        for (int i = 0; i < files.Length; i++)
        {
            // Trims the full path so it starts at Assets; for example, /proj/Assets/Saves/2.db
            // becomes Assets/Saves/2.db.
            string str = files[i].ToString().Substring(files[i].ToString().IndexOf("Assets"));
            // A file named by a slot's number, such as Assets/2.db, marks that slot's button
            // wherever it comes in the listing; other files, such as 98.db, mark none.
            int n;
            if (int.TryParse(Path.GetFileNameWithoutExtension(str), out n) && n >= 1 && n <= Buttons.Length)
            {
                // A missing PlayerPrefs key reads as 0 rounds. Buttons that are already colored
                // are never reset here.
                Buttons[n - 1].transform.GetChild(0).GetComponent<Text>().text = "存档" + n + "\n轮数：" + PlayerPrefs.GetInt("saveRound" + n).ToString();
                Buttons[n - 1].GetComponent<Image>().color = Color.red;
            }

        }
    }
    public void SelectSave(int n)
    {
        SaveSelect.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "是否读取存档\n如果轮数为0请选择新存档\n" + n
            + "\n轮数：" + PlayerPrefs.GetInt("saveRound" + n.ToString());
        selectSave = n;
        SaveSelect.SetActive(true);
    }
    public void SelectEnter()
    {
        dataSave.dateOption.n = selectSave;
        dataSave.dateOption.isLoad = 1;
        SceneManager.LoadScene(1);
    }
    public void SelectNewSave()
    {
        dataSave.dateOption.n = selectSave;
        dataSave.dateOption.isLoad = 2;
        SceneManager.LoadScene(1);
    }
}
