/*
 * Team-picking panel for one ladder challenge. `SeleteTeam` takes a 1-based team number, records
 * it and swaps in that team's background, which `Update` then fades in. `EnterSelect` opens a
 * confirmation panel as a child of this object, passing it the chosen team and the task.
 */
using UnityEngine;
using UnityEngine.UI;

public class LadderPlanSelectTeam : MonoBehaviour
{
    [Header("数据")]
    [Tooltip("挑战等级")]
    public LadderPlanTask nowLPT;
    [Tooltip("当前选择队伍")]
    public TeamName selectTeam;
    [Tooltip("不同队伍的背景变化")]
    public Sprite[] TeamBackground = new Sprite[7];
    [Tooltip("透明度")]
    public float tmd = .0f;
    [Header("外部组件")]
    public NextButton gameManager;
    public Image backGround;
    [Tooltip("队伍确认面板")]
    public GameObject teamEnterPanel;

    public enum TeamName
    {
        未选择,
        中州队,
        印洲队,
        南炎洲队,
        北冰洲队,
        森洲队,
        东海队,
        恶魔队
    }

    void Update()
    {
        // The fade stops once `tmd` reaches 0.5, so the background settles at roughly half opacity
        // after about half a second.
        if (backGround.sprite != null && tmd<.5f)
        {
            tmd += Time.deltaTime;
            backGround.color = new Color(1f,1f,1f,tmd);
        }
    }

    /// <summary>
    /// `n` is 1-based. For example, `n = 1` selects the first named team and sprite index 0, while
    /// `n = 0` would cast to the unselected value and index -1.
    /// </summary>
    public void SeleteTeam(int n) 
    {
        tmd = 0;
        selectTeam = (TeamName)n;
        backGround.sprite = TeamBackground[n-1];
    }

    public void EnterSelect()
    {
        if (selectTeam!=TeamName.未选择)
        {
            LadderPlanTeamEnter ltt = Instantiate(teamEnterPanel,transform).GetComponent<LadderPlanTeamEnter>();
            // This uses the same offset as `SeleteTeam`: the enum value minus one indexes
            // `gameManager.teams`.
            ltt.Team = gameManager.teams[(int)(selectTeam-1)];
            ltt.nowLPT = nowLPT;
            ltt.Initialize();
        }
    }
}
