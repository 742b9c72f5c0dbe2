/*
 * Drives the round loop. A click sorts the teams into those that fight each other and those that
 * play their next scene, then starts a countdown shown by the shrinking shadow bar. When the
 * countdown falls to stopTimeUpdate, Update refreshes every team's next scene once, finds the
 * strongest team and member, shows the round's GNL tallies and autosaves on set rounds. ResetTime
 * arms that one-time refresh, and the static Instance is how TeamMain finds this object.
 */
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;
public class NextButton : MonoBehaviour, IPointerClickHandler
{
    [Header("外部组件")]
    [Tooltip("所有队伍")]
    public TeamMain [] teams;
    [Tooltip("最强小队和最强个人的组件")]
    public Text [] powerfulGameObject;
    [Tooltip("外部组件，本轮的所有基因锁在主页的显示")]
    public Text [] GNLList;
    [Tooltip("下一轮物件的影子，在该组件下")]
    public Transform shadow;
    [Tooltip("战斗控制器")]
    public CombatProcessor combatProcessor;
    [Tooltip("轮回者兑换类型列表")]
    public GoldTypeList npcGoldTypeList;
    [Tooltip("非标签阴间")]
    public GameObject norGrave;
    [Tooltip("创造菜单")]
    public CreatePanel createPanel;

    [Header("参数")]
    [Tooltip("本轮所有基因锁开锁情况")] private int []GNLNums = new int [5];
    [Tooltip("每回合剩余时间参数")] public float stopTimeMax = 1.5f;
    [Tooltip("每回合数据更新时间，一般为1.25秒时")] public float stopTimeUpdate = 1.25f;
    /// <summary>
    /// Starts true so nothing refreshes before the first round; ResetTime clears it and Update sets
    /// it back after one refresh, so the refresh runs once per round.
    /// </summary>
    [Tooltip("本轮是否已经更新过数据")] private bool isUpdate = true;

    [Tooltip("每级基因锁开启下一级的几率，分别是从0到1，1到2，以此类推")] 
    public float [] GNL = {0.15f,0.10f,0.06f,0f,0f,0f,-1f,-1f,-9999f};
    [Tooltip("自动存档轮数")] public int autoRoundSave = 20;

    [Header("运行时内部组件")]
    [Tooltip("最强玩家")] public NPCMain powerfulNPC;
    [Tooltip("最强团队")] public TeamMain powerfulTeam;
    public List<TeamMain> combatTeams;    
    public DataSqlite dataSave;

    [Tooltip("每回合剩余时间参数")] public float stopTime = 0f;
    [Tooltip("全部总点数")] public int allResolutionPoint = 0;
    [Tooltip("目前为止总轮数")] public int roundNumber = 0;

    //实例对象
    public static NextButton Instance
    {
        get;private set;
    }
    private void Awake()
    {
        // Set in Awake so that TeamMain, which reads Instance from Start, finds it already
        // assigned.
        Instance = this;
    }
    public void ChangeStopTime(int n)
    {
        // Each preset fires the refresh 0.25 seconds after a click (1.5 - 1.25, 1 - 0.75, 0.5 -
        // 0.25); any other n keeps the current values.
        switch(n)
        {
            case 0:
                stopTimeMax = 1.5f;
                stopTimeUpdate = 1.25f;
                break;
            case 1:
                stopTimeMax = 1f;
                stopTimeUpdate = 0.75f;
                break;
            case 2:
                stopTimeMax = 0.5f;
                stopTimeUpdate = 0.25f;
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(stopTime > 0f)
        {
            // The x scale shrinks from 1 toward 0 as the countdown runs, e.g. stopTime 0.75 of a
            // 1.5 maximum gives 0.5.
            shadow.localScale = new Vector3(stopTime/stopTimeMax,1,1);
            stopTime -= Time.deltaTime;
        }
        // Fires on the first frame the countdown reaches stopTimeUpdate, and only once per round.
        if(!isUpdate && stopTime <= stopTimeUpdate)
        {
            powerfulTeam = null;
            powerfulNPC = null;
            for(int i = 0;i<teams.Length;i++)
            {
                teams[i].UpdateNextFilm();
                if(powerfulTeam == null)
                {
                    powerfulTeam = teams[i];
                }
                // Using >= lets a later team win a tie, while the member check below uses > so the
                // first member found keeps a tie.
                if(teams[i].teamPower >= powerfulTeam.teamPower)
                {
                    powerfulTeam = teams[i];
                }
                for(int j = 0;j< teams[i].npcCount;j++)
                {
                    teams[i].NPC[j].GetNPCPower();
                    if(powerfulNPC == null)
                    {
                        powerfulNPC = teams[i].NPC[j];
                    }
                    if(teams[i].NPC[j].npcPower > powerfulNPC.npcPower)
                    {
                        powerfulNPC = teams[i].NPC[j];
                    }
                }
            }
            for(int i = 0;i < 5;i++)
            {
                GNLList[i].text = GNLNums[i].ToString();
            }
            if(powerfulTeam)
            {
                powerfulGameObject[0].text = powerfulTeam.teamName + " " + (int)powerfulTeam.teamPower;
            }
            if(powerfulNPC)
            {
                powerfulGameObject[1].text = powerfulNPC.NPCName + " " + (int)powerfulNPC.npcPower + " " + powerfulNPC.npcGNL;
            }
            isUpdate = true;
            // Saves every autoRoundSave rounds, e.g. rounds 20, 40 and 60 with the default of 20,
            // but never on round 0.
            if(roundNumber % autoRoundSave == 0 && roundNumber != 0)
            {
                dataSave.Save();
            }
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // The list is emptied even when the click is ignored.
        combatTeams.Clear();
        // A click while the countdown is still running starts no round and is not counted.
        if(stopTime <= 0)
        {
            roundNumber ++;
            GNLNums = new int [5];//新的判定开始，清空回合基因锁
            for(int i = 0;i < teams.Length;i++)
            {
                // Combat-enabled teams with the 空场次 scene or no members sit the round out; their
                // note is appended after NextRound because NextRound rewrites teamRecord.
                if(teams[i].isCanCombat && teams[i].nowHorrorFilm.HorrorFilmname == "空场次")
                {
                    teams[i].NextRound();
                    teams[i].teamRecord += "第一场无法团战，自动轮空。";
                }else if(teams[i].isCanCombat && teams[i].npcCount < 1)
                {
                    teams[i].NextRound();
                    teams[i].teamRecord += "人数不足1人，无法参与团战，自动轮空。";
                }else if(teams[i].isCanCombat)
                {
                    combatTeams.Add(teams[i]);
                }else
                {
                    teams[i].NextRound();
                }
            }
            // Fighting needs at least two teams; a single qualifying team gets neither
            // CombatTeamDecision nor NextRound from this method.
            if(combatTeams.Count > 1)
            {
                combatProcessor.CombatTeamDecision(combatTeams);
            }
            ResetTime();
        }
    }
    public void ResetTime()
    {
        stopTime = stopTimeMax;
        isUpdate = false;
    }



    /// <summary>
    /// Levels above 4 are counted together in the last slot.
    /// </summary>
    public void addGNLList(int n)
    {
        if(n > 4)
        {
            n = 4;
        }
        GNLNums[n] ++;
    }
    /// <summary>
    /// fr_level 1, 2 or 3 sets entries 3, 3 to 4, or 3 to 5 to 0.01; jx_level 1 or 2 lifts entry 6,
    /// or entries 6 and 7, from -1 to 0; any other level changes nothing.
    /// </summary>
    public void LadderAdd(LadderPlanPointAdd add)
    {
        if(add.fr_level == 1)
        {
            GNL[3] = 0.01f;
        }else if(add.fr_level == 2)
        {
            GNL[3] = 0.01f;
            GNL[4] = 0.01f;
        }else if(add.fr_level == 3)
        {
            GNL[3] = 0.01f;
            GNL[4] = 0.01f;
            GNL[5] = 0.01f;
        }
        if(add.jx_level == 1)
        {
            GNL[6] = 0f;
        }else if(add.jx_level == 2)
        {
            GNL[6] = 0f;
            GNL[7] = 0f;
        }
    }
}
