/*
 * Runs one team, whose members are the NPCMain children of npcList; each round the team recomputes
 * its bonuses and power, picks a scene and reports results in teamRecord. UpdateNextFilm rebuilds
 * the NPC list from the hierarchy, sums power, chooses one of four films by average and total
 * power, updates each member's survival value, sorts members by power, picks a leader and redraws
 * the panel. NextRound writes the round header, starts each member's NextRound coroutine and
 * refills the team through NPCadd, which recycles members from the grave object before creating
 * new ones. GetMyCom must run first, since it resolves the singletons and UI parts the other
 * methods use.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//团队，NPC基于团队运作
public class TeamMain : MonoBehaviour
{
    [Header("团队属性")]
    [Tooltip("团队名称")] public string teamName = "中州队";
    [Tooltip("团队战斗力总值，保存为float，显示为保留一位小数")]public float teamPower = 0;
    [Tooltip("团队兑换总值，决定了难度")]public float teamStrength = 0;
    [Tooltip("团队类型")]public TeamType teamType = TeamType.合作类团队;
    [Tooltip("团队成员")]public int npcCount = 0;
    [Tooltip("自动补全成员数量，不能大于10")] public int maxNumber = 5;
    [Tooltip("队伍决议效果")] public TeamResolution myTeamResolution;
    [Tooltip("是否为天神恶魔队")] public bool isGodOrDemon = false;
    /// <summary>
    /// Counts every member ever added, starting at 1; NextRound divides the living members by it
    /// for the survival rate.
    /// </summary>
    [Tooltip("全局轮回者")] public int sumNPC = 1;
    [Tooltip("全队阶梯计划加成")]public LadderPlanPointAdd teamLadderAdd;
    [Tooltip("团队记录")] public string teamRecord = "暂无记录";

    [Header("团队属性加值")]
    [Tooltip("团队战斗力加值")] public float teamPowerPoint;
    [Tooltip("团队生存力加值")] public float teamLivePoint;
    [Tooltip("团队奖励加值")] public float teamGoldPoint;
    [Tooltip("团队开锁率加值，GNL，Gene lock，基因锁")] public float teamGNLPoint;
    [Tooltip("是否允许团战")] public bool isCanCombat = false;
    [Tooltip("在合作型团队中额外的战斗力")] public float superfluousPower;
    [Tooltip("在合作型团队中，帮助他人的人")] public string superfluousNPCNames;
    [Tooltip("由于主神评价导致的开锁率下降")] public float EvaluationGNLpoint = 0;

    [Header("外部调整值")]
    [Tooltip("主神评价修正，玩家可以控制该拖动条在50%到250%间移动")] public float playerEvaluation = 3;

    [Header("外部组件")]
    [Tooltip("介绍panel")] public GameObject TeamPanel;
    [Tooltip("恐怖片")] public HorrorFilm nowHorrorFilm;
    [Tooltip("npc列表")] public GameObject npcList;
    [Tooltip("队伍介绍")] public Text Team_Introduce;
    [Tooltip("队伍记录")] public Text Team_Record;
    [Tooltip("队伍图片")] public Image teamImage;
    [Tooltip("团战组件")] public TeamCombatUI teamCombatUI;
    [Tooltip("带头人")] public NPCMain leader;
    [Tooltip("标签列表")] public NPCTagList npcTagList;
    [Tooltip("兑换类型列表")] public GoldTypeList npcGoldTypeList;
    [Tooltip("下一轮")]public NextButton gameManager;

    [Header("用于创建对象时挂载组件")]
    public GameObject TeamIntroduceList;

    [Header("外部组件")]
    [Tooltip("预设队员")] public GameObject newnpc;
    [Tooltip("电影列表")] public HorrorFilmList filmList;
    [Tooltip("图标列表")] public IconList iconList;
    [Header("内部组件")]
    [Tooltip("所有队员")]public List<NPCMain> NPC = new List<NPCMain>();
    public enum TeamType
    {
        合作类团队 = 0,
        黑暗森林团队,
        养殖团队,
        独狼团队,
        阴间 = 99
    }
    // Start is called before the first frame update
    void Start()
    {
        GetMyCom();
    }
    //获取组件
    void GetMyCom()
    {
        filmList = HorrorFilmList.Instance;
        iconList = IconList.Instance;

        Team_Introduce = TeamPanel.transform.Find("Information").GetComponent<Text>();
        Team_Record = TeamPanel.transform.Find("teamRecordPanel").GetChild(2).GetChild(0).GetComponent<Text>();
        teamImage = gameObject.GetComponent<Image>();
        teamCombatUI = transform.Find("ImageLIst").GetChild(1).GetComponent<TeamCombatUI>();
        npcTagList = NPCTagList.Instance;
        npcGoldTypeList = GoldTypeList.Instance;
        gameManager = NextButton.Instance;

        // Assigning by index needs NPC to already hold npcCount entries, because it does not grow
        // the list.
        npcCount = npcList.transform.childCount;
        for(int i = 0;i < npcCount;i++)
        {
            NPC [i] = npcList.transform.GetChild(i).GetComponent<NPCMain>();
        }
    }
    //开启下一轮恐怖片并计算玩家数据更新,只会更新主页的显示
    public void NextRound()
    {
        superfluousPower = 0;
        // The difficulty button's EvaluationGNLpoint is added each round; UpdateNextFilm later
        // recomputes teamGNLPoint from its sources.
        teamGNLPoint += EvaluationGNLpoint;
        // Recounts from npcList's children rather than relying on the stored count.
        npcCount = npcList.transform.childCount;
        if(teamRecord == "暂无记录")
        {
            teamRecord = "";
        }
        // The survival rate uses integer division, e.g. 3 alive of 8 entered gives 37%; actual
        // difficulty adds a third of average member power, e.g. an average of 600 adds 200, before
        // multiplying by playerEvaluation.
        teamRecord = "场景名：" + nowHorrorFilm.HorrorFilmname + 
        "\n难度等级：" + nowHorrorFilm.difficultyLevel + 
        "\n实际难度：" + ((nowHorrorFilm.difficulty + teamPower/npcCount/3) * playerEvaluation).ToString("f2") +
        "\n当前小队进入总人数："+sumNPC+"\n当前存活人数："+npcCount+
        "\n存活率："+npcCount*100/sumNPC+"%\n\n本轮死亡情况：\n\n";
        for(int i = 0;i<NPC.Count;i++)
        {
            // The value passed grows by a factor of 1.5 per difficulty level and per point of
            // playerEvaluation, e.g. level 1 with evaluation 1 gives 20 * 1.5 * 1.5 = 45.
            StartCoroutine(NPC [i].NextRound(20 * Mathf.Pow(1.5f,nowHorrorFilm.difficultyLevel)*Mathf.Pow(1.5f,playerEvaluation),nowHorrorFilm,i));
        }
        if(isGodOrDemon == false)
        {
            NPCadd();
        }
    }
    
    //补全队伍
    public void NPCadd()
    {
        // Random.Range with ints excludes the upper bound, so the cap is 3 to 13. The flags below
        // override it, and bbd_jixianhandong divides whatever cap results by 3 with integer
        // division, e.g. 20 becomes 6 and 13 becomes 4.
        maxNumber = Random.Range(3,14); //补充队伍最大上限随机数
        if(myTeamResolution.yzd_renzhenduo)
        {
            maxNumber = 15;
        }
        if(myTeamResolution.yzd_jixianshengyu)
        {
            maxNumber = 20;
        }
        if(myTeamResolution.bbd_jixianhandong)
        {
            maxNumber /= 3;
        }
        if(isGodOrDemon == true)
        {
            maxNumber = 0;
        }
        // Only adds members until npcCount reaches the cap; a team already at or above it gains
        // nobody and loses nobody.
        while(maxNumber - npcCount > 0)
        {
            npcCount++;
            sumNPC ++;
            // Reuses the first member in norGrave before creating a new one; reparenting it under
            // npcList removes it from norGrave, so the next pass sees the following one.
            if(gameManager.norGrave.transform.childCount > 0)
            {
                NPCMain n = gameManager.norGrave.transform.GetChild(0).gameObject.GetComponent<NPCMain>();
                n.transform.SetParent(npcList.transform);
                n.myTeam = gameObject.GetComponent<TeamMain>();
                n.Initialize();
            }else
            {
                // Added members are not put into NPC here; UpdateNextFilm picks them up from
                // npcList's children.
                NPCMain npcNow = Instantiate<GameObject>(newnpc, npcList.transform).GetComponent<NPCMain>();
                npcNow.myTeam = gameObject.GetComponent<TeamMain>();
                npcNow.Initialize();
            }
        }
    }
    //增加空白舞台对象，用于空场次
    public void addEmptyNPC(int n)
    {
        // Unlike NPCadd, these members go straight into NPC and are not initialized.
        for(int i = 0;i < n;i++)
        {
            npcCount++;
            sumNPC ++;
            NPCMain npcNow = Instantiate<GameObject>(newnpc, npcList.transform).GetComponent<NPCMain>();
            npcNow.myTeam = gameObject.GetComponent<TeamMain>();
            NPC.Add(npcNow);
        }
    }
    
    //更新下一场恐怖片
    public void UpdateNextFilm()
    {
        if(myTeamResolution.zzd_zhongzhoudui)
        {
            teamType = TeamType.合作类团队;
        }
        if(myTeamResolution.yzd_wumingjiaopai)
        {
            teamType = TeamType.养殖团队;
        }

        // Each bonus is rebuilt from the global POGMain value, the team resolution and the ladder
        // plan, so earlier changes to these fields do not carry over.
        teamPowerPoint = POGMain.Instance.POG_powerPoint + myTeamResolution.resolutionTeamPowPoint + teamLadderAdd.LPowerPoint;
        teamLivePoint = POGMain.Instance.POG_livePoint + myTeamResolution.resolutionTeamLivePoint + teamLadderAdd.LLivePoint;
        teamGoldPoint = POGMain.Instance.POG_goldPoint + myTeamResolution.resolutionTeamGoldPoint + teamLadderAdd.LGoldPoint;
        teamGNLPoint = POGMain.Instance.POG_GNLPoint + myTeamResolution.resolutionTeamGNLPoint + teamLadderAdd.LGNLPoint;

        //战斗力计算
        NPC.Clear();
        float sum = 0;
        for(int i = 0;i<npcCount;i++)
        {
            NPC.Add(npcList.transform.GetChild(i).GetComponent<NPCMain>());
            sum += NPC[i].npcPower;
            NPC[i].TeamPointAdd();
        }
        teamPower = sum;
        // An empty or zero-power team stops here, which keeps the divisions below from using zero,
        // but leaves nowHorrorFilm, leader and the combat state as they were.
        if(sum == 0)
        {
            UpdateMyPanel();
            return;
        }
        //根据检验战斗力平均值选择副本
        if(teamPower/npcCount <= 550 || teamPower < 2000)
        {
            nowHorrorFilm = filmList.GetFilm(0);
        }else if(teamPower/npcCount <= 1800 || teamPower < 6000)
        {
            nowHorrorFilm = filmList.GetFilm(1);
        }else if(teamPower/npcCount <= 7500 || teamPower < 18000)
        {
            nowHorrorFilm = filmList.GetFilm(2);
        }else
        {
            nowHorrorFilm = filmList.GetFilm(3);
        }

        //计算所有队员生存率
        float difficult = (nowHorrorFilm.difficulty + teamPower/npcCount/3) * playerEvaluation;
        for(int i = 0;i < npcCount;i++)
        {
            NPC[i].UpdateMyLivePoint(difficult);
            NPC[i].UpdateMyPanel();
        }
        // Sorted strongest first and reordered in the hierarchy, so the next GetChild(i) rebuild
        // follows power order.
        NPC.Sort((NPCMain npca,NPCMain npcb) => {return npcb.npcPower.CompareTo(npca.npcPower);});
        for(int i = 0;i < npcCount;i++)
        {
            NPC[i].transform.SetSiblingIndex(i);
        }

        //选择队长为最强轮回者
        //自动队长，智商最大，或者得到错误的队长！
        leader = null;
        // The first, and so strongest, member with any of the listed tags leads, unless their gold
        // type is allsp_GoldType[1].
        for(int i = 0;i < npcCount;i++)
        {
            if(NPC [i].npcGoldType != npcGoldTypeList.allsp_GoldType[1])//智商最大为灾祸，不能为队长
            {
                if(NPC [i].npcTag.Contains(npcTagList.basicTag[9]) || NPC [i].npcTag.Contains(npcTagList.specialTag[2]) 
                    || NPC [i].npcTag.Contains(npcTagList.specialTag[3]) || NPC [i].npcTag.Contains(npcTagList.specialTag[4])
                    || NPC [i].npcTag.Contains(npcTagList.specialTag[5]))
                {   
                    leader = NPC[i];
                    break;
                }
            }
        }
        if(leader == null) //错误队长
        {
            // Falls back to the strongest member, who may be one the loop skipped.
            leader = NPC[0];
        }

        #region 关闭团战

        // State 1 means combat for one round only, so it is switched off here; state 2 stays on.
        if(teamCombatUI.isCombat == 1)
        {
            isCanCombat = false;
            teamCombatUI.SetIsCombat(0);
        }
        UpdateMyPanel();
        #endregion
    }

    //更新队伍主页的显示
    public void UpdateMyPanel()
    {
        transform.GetChild(0).GetChild(0).GetComponent<Text>().text = teamName;
        Team_Introduce.text = "队伍类型：\n" + teamType + "\n综合战斗力：\n" + teamPower;
        Team_Record.text = teamRecord;
        transform.GetChild(0).GetChild(1).GetComponent<Text>().text = npcCount.ToString();
        transform.GetChild(0).GetChild(2).GetComponent<Text>().text = "下一场：" + nowHorrorFilm.HorrorFilmname + "\n难度等级：";
        // Levels outside 0 to 3 leave the label with no level name.
        switch(nowHorrorFilm.difficultyLevel)
        {
            case 0:
                transform.GetChild(0).GetChild(2).GetComponent<Text>().text += "惊悚";
                break;
            case 1:
                transform.GetChild(0).GetChild(2).GetComponent<Text>().text += "恐怖";
                break;
            case 2:
                transform.GetChild(0).GetChild(2).GetComponent<Text>().text += "灾难";
                break;
            case 3:
                transform.GetChild(0).GetChild(2).GetComponent<Text>().text += "世界";
                break;
        }
    }
    //队员死亡记录

    public void NPCDie(string NPCname,int level,string GNL)
    {
        // Each overload appends one paragraph to teamRecord; the next NextRound replaces the whole
        // record with that round's header.
        teamRecord = teamRecord + GNL + NPCname + "在"+nowHorrorFilm.HorrorFilmname + "死去了\n\n";
    }
    public void NPCDie(string NPCname,int level,string GNL,NPCMain npc)
    {
        teamRecord = teamRecord + GNL + NPCname + "在"+nowHorrorFilm.HorrorFilmname + "被" + npc.myTeam.teamName + "轮回者" + npc.NPCName + "击杀\n\n";
    }
    public void NPCDie(string NPCname,int level,string GNL,TeamMain team)
    {
        teamRecord = teamRecord + GNL + NPCname + "在"+nowHorrorFilm.HorrorFilmname + "被" + team.teamName + "团战击杀\n\n";
    }
    
}
