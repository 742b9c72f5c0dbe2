/*
 * Singleton of inspector-filled text pools. GetRecord builds one log entry from the NPC name, the
 * film name and a random phrase, followed by a divider line.
 */
using UnityEngine;

public class NPCRecordList : MonoBehaviour
{
    public static NPCRecordList Instance { get; private set; }

    [Header("所有记录内容")]
    //善值小于0
    [Tooltip("善恶值为负")]
    public string[] goodness_f;
    //善值等于0
    [Tooltip("善恶值为0")]
    public string[] goodness_0;
    //善值大于0
    [Tooltip("善恶值为正")]
    public string[] goodness_z;

    [Header("人物背景")]
    //人物背景的恐怖记录
    [Tooltip("人物在最开始会显示的背景")]
    public string[] BackGround;

    private void Awake()
    {
        Instance = this;
    }
    /// <summary>
    /// Random.Range(1,6) yields 1 to 5, so "&gt; 4" passes one time in five. Negative goodness gets
    /// a goodness_f phrase 20% of the time and goodness_0 otherwise; positive goodness works the
    /// same way with goodness_z. Zero goodness always gets goodness_0.
    /// </summary>
    public string GetRecord(NPCMain npc,HorrorFilm film)
    {
        //记录讲善恶值负
        if(npc.goodness < 0 & Random.Range(1,6) > 4)
        {
            return string.Concat(npc.NPCName + "在" + film.HorrorFilmname + "中"
            + goodness_f[Random.Range(0, goodness_f.Length)] + "\n——————\n");
        }
        //记录讲善恶值正
        if (npc.goodness > 0 & Random.Range(1, 6) > 4)
        {
            return string.Concat(npc.NPCName + "在" + film.HorrorFilmname + "中"
            + goodness_z[Random.Range(0, goodness_z.Length)] + "\n——————\n");
        }
        return string.Concat(npc.NPCName + "在" + film.HorrorFilmname + "中" 
            + goodness_0[Random.Range(0, goodness_0.Length)] + "\n——————\n");
    }
}
