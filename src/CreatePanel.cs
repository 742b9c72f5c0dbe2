/*
 * Turns the creation form into an NPC. It parses and clamps the typed numbers, maps the protection
 * dropdown to a value, then fills an NPC taken from the shared grave pool or, if that pool is
 * empty, from the newnpc prefab. The NPC joins npcTeam under npcList with the class from the job
 * panel, the chosen tags and the portrait, and then the store's save runs. SetPotential rolls the
 * potential that Create passes in.
 */
using UnityEngine;
using UnityEngine.UI;
public class CreatePanel : MonoBehaviour
{
    [Header("储存所有的数据")]
    [Tooltip("名称")]
    public InputField nameText;
    [Tooltip("性别")]
    public Dropdown GenderText;
    [Tooltip("故事")]
    public InputField StoryText;
    [Tooltip("六维")]
    public InputField[] point;
    [Tooltip("六维影响力")]
    public InputField[] pointInfluence;
    [Tooltip("六维成长力")]
    public InputField[] pointAdd;
    [Tooltip("潜力条")]
    public float potential =0.1f;
    [Tooltip("潜力条的显示文本")]
    public Text potentialText;
    [Tooltip("四修正：战斗，生存，奖励，开锁")]
    public InputField[] pointScroll;
    [Tooltip("职业选择")]
    public GoldTypeSelectPanel goldType;
    [Tooltip("标签选择")]
    public TagSelectPanel tags;
    [Tooltip("保护选项")]
    public Dropdown protect;
    [Tooltip("头像")]
    public Image sprite;
    [Header("团队组件")]
    [Tooltip("npc列表")]
    public GameObject npcList;
    [Tooltip("用来储存列表")]
    public TeamMain npcTeam;
    [Tooltip("预设队员,用于当对象池不足时创建一个轮回者")]
    public GameObject newnpc;
    [Tooltip("存储")]
    public DataSqlite dataSqlite;
    public void Clear()
    {
        
    }
    public void Create()
    {
        NPCMain newNPC;
        // float.Parse throws on empty or non-numeric text, so every field must hold a number
        // before Create runs.
        float[] newPointScroll = { float.Parse(pointScroll[0].text), float.Parse(pointScroll[1].text), float.Parse(pointScroll[2].text), float.Parse(pointScroll[3].text) };
        for (int i = 0; i < 4; i++)
        {
            // Clamped to 0.01–3: an entry of 5 becomes 3, and one of 0 becomes 0.01.
            newPointScroll[i] = Mathf.Min(newPointScroll[i], 3);
            newPointScroll[i] = Mathf.Max(newPointScroll[i], 0.01f);
        }
        float newProtect = 0;
        // Options 0–3 give 0, 0.25, 0.95 and 999; any other index leaves 0.
        switch (protect.value)
        {
            case 0:
                newProtect = 0f;
                break;
            case 1:
                newProtect = 0.25f;
                break;
            case 2:
                newProtect = 0.95f;
                break;
            case 3:
                newProtect = 999f;
                break;
            default:
                break;
        }
        // Row 0 holds base values, row 1 influence and row 2 growth, with six entries each in the
        // order of the point fields.
        float[][] newPoint = new float[3][];
        for (int i = 0; i < 3; i++) { newPoint[i] = new float[6]; }
        for (int i = 0; i < 6; i++)
        {
            newPoint[0][i] = float.Parse(point[i].text);
            // Base values are held to 1–20000, so 25000 turns into 20000.
            newPoint[0][i] = Mathf.Min(newPoint[0][i], 20000);
            newPoint[0][i] = Mathf.Max(newPoint[0][i], 1);
            newPoint[1][i] = float.Parse(pointInfluence[i].text);
            newPoint[1][i] = Mathf.Min(newPoint[1][i], 3);
            newPoint[1][i] = Mathf.Max(newPoint[1][i], 0.01f);
            newPoint[2][i] = float.Parse(pointAdd[i].text);
            newPoint[2][i] = Mathf.Min(newPoint[2][i], 3);
            newPoint[2][i] = Mathf.Max(newPoint[2][i], 0.01f);
        }
        // A child of the grave pool is reused first. Reparenting it under npcList takes it out of
        // the pool, so the next call gets the following child.
        if (NextButton.Instance.norGrave.transform.childCount > 0)
        {
            newNPC = NextButton.Instance.norGrave.transform.GetChild(0).gameObject.GetComponent<NPCMain>();
            newNPC.transform.SetParent(npcList.transform);
            newNPC.myTeam = npcTeam;
            newNPC.Initialize(nameText.text, GenderText.value, StoryText.text, newPoint[0], newPoint[1], newPoint[2], potential, newPointScroll, goldType.nowGoldType, tags.Tags, newProtect, sprite.sprite);
        }
        else
        {
            newNPC = Instantiate(newnpc, npcList.transform).GetComponent<NPCMain>();
            newNPC.myTeam = npcTeam;
            newNPC.Initialize(nameText.text, GenderText.value, StoryText.text, newPoint[0], newPoint[1], newPoint[2], potential, newPointScroll, goldType.nowGoldType, tags.Tags, newProtect, sprite.sprite);
        }    
            // Runs after Initialize on both paths. True is passed here, where the plain add panel
            // passes false.
            newNPC.CreatButtonInitialize(true);      
        dataSqlite.CreatsqlSave();
    }
    public void SetPotential(int n)
    {
        // Bands: 0 → 0.05–0.1, 1 → 0.1–0.35, 2 → 0.5–0.75, 3 → 0.75–0.95, 4 → 0.95–1.2, 5 →
        // exactly 2. Any other n keeps the previous value but still refreshes the label.
        switch (n)
        {
            case 0:
                potential = Random.Range( .05f, 0.1f);
                break;
            case 1:
                potential = Random.Range(0.1f,0.35f);
                break;
            case 2:
                potential = Random.Range(0.5f, 0.75f);
                break;
            case 3:
                potential = Random.Range(0.75f, 0.95f);
                break;
            case 4:
                potential = Random.Range(0.95f, 1.2f);
                break;
            case 5:
                potential = Random.Range(2f, 2f);
                break;
        }
        // Shown with two decimals, so a roll of 0.734 reads 0.73.
        potentialText.text = "潜力:" + potential.ToString("f2") ;
    }
}
