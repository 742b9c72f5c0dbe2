/*
 * Runs a multi-team battle inside one chosen horror film and steps the player through it on a
 * chain of UI panels. CombatTeamDecision stores the teams and opens film selection. StartDevide
 * has DivideTeam split each non-empty team into Groups, held in the shared groups list and in each
 * TeamInformation. StartCombat then runs the NextRound coroutine, in which each group acts in up
 * to four slots through Task; Task resolves deaths and team progress with FightNpc or FightGroup.
 * NPCDie, GroupDie and TeamExit shrink groups and move finished or wiped teams from teamInfos to
 * leaveTeamInfos, which EndCombat reports. CombatDecision is a separate one-on-one duel that
 * writes its log to record.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 处理中枢
/// </summary>
public class CombatProcessor : MonoBehaviour
{
    /// <summary>
    /// Taken from HorrorFilmList.Instance in Start; RefreshHorrorFilm asks it for films 0 to 3.
    /// </summary>
    [HeaderAttribute("外部组件")]
    HorrorFilmList horrorFilmList;
    /// <summary>
    /// These name pools are public static, so they can be read without a CombatProcessor instance.
    /// </summary>
    [HeaderAttribute("不同队伍的名称")]
    public static string[] zzdGroupName = { "青龙", "白虎", "朱雀", "玄武", "阴阳", "五行", "八卦", "江湖", "华夏", "飞檐", "武侯", "武圣", "龙脉", "传承", "千古" };
    public static string[] yzdGroupName = { "恒河", "咖喱", "神牛", "蛇舞", "苦行", "圣水", "一教", "婆罗门", "刹帝利" ,"僧侣"};
    public static string[] nyzdGroupName = { "原生", "猎命", "部落", "酋长", "图腾", "神圣狩猎", "黑暗狩猎", "荒野", "萨满" };
    public static string[] bbzdGroupName = { "寒冬", "雪海", "寒花", "星辰", "极光", "冰崖", "雪屋", "雪狼", "极昼" , "雪人" };
    public static string[] szdGroupName = { "酿酒", "袋鼠", "树熊", "考拉", "鸭嘴兽", "鸵鸟", "走狗", "秃鹫", "腐生" };
    public static string[] dhdGroupName = { "武士", "自爆", "居合", "平成", "昭和", "天皇", "战神", "塔塔开", "寿司", "相扑", "樱花" };
    public static string[] emdGroupName = { "地狱", "恶魔", "混沌", "狂猎", "疯狂", "末日", "感召", "存在", "义理", "抉择", "自然选择", "天地", "恒一" };
    [HeaderAttribute("娱乐类团队名称")]
    public static string[] zzdhGroupName = { "打工人", "吉吉国王", "有一说一", "工具人", "奥利给", "小丑竟是我自己", "后浪", "精神小伙", "躺平", "996", "内卷", "杠精", "凡尔赛" , "干饭" };
    public static string[] yzdhGroupName = { "摩托", "牛粪", "无撤硕", "老八", "火车挂票都没有", "自由的印人", "种姓高级压死人", "印度养蛊", "乱七八糟节日" };
    public static string[] nyzdhGroupName = { "嗨", "黑命贵", "带草原", "五彩斑斓的黑", "肤色入侵", "被子弹清空", "草上飞哥", "驯兽吃自己", "五个爹" };
    public static string[] bbzdhGroupName = { "真tm冷", "雪哈士奇", "雪糕", "冰棍控", "免费冰棍", "舌头舔冰", "单衣过冬", "冰雪二哈", "莉莉丝粉丝后援" };
    public static string[] szdhGroupName = { "森林着火", "森林救火", "没酒喝", "袋鼠攻打教宗", "只关心自己", "拖鞋万岁", "树熊睡大觉", "画图破防", "森林着火也不管" , "火烤袋鼠" };
    public static string[] dhdhGroupName = { "自爆", "核废水", "天皇驾崩", "日共", "任天堂", "死宅", "女仆咖啡", "很有精神", "钉宫病", "大象鼻子长", "假面骑士二骑吃瘪", "用枪的武士" ,"秒速五公里"  };
    public static string[] emdhGroupName = { "拉垮", "什么恶魔啊", "苟且", "搞事", "萝莉控","御姐控","假装是天神","假装是中州","不做人","被迫复制的打工人"  };
    /// <summary>
    /// Row index is a group's myType (0 to 3, the values DivideTeam assigns) and column index is a
    /// 0..9 draw in NextRound. Each cell is the event type passed to Task: 0 disaster, 1 encounter,
    /// 2 exploration, 3 faction event, 4 adventure. Example: row 1 holds two zeros, so a type-1
    /// group meets a disaster on 2 draws in 10.
    /// </summary>
    [HeaderAttribute("每种思路不同的遭遇事件编号")]
    private int[,] groupEvents = {
        {0,1,1,1,1,2,2,3,3,4 },
        {0 ,0,1,1,2,2,3,3,4,4 },
        {0 ,1,1,2,2,2,3,3,3,4 },
        {0, 1,1,1,1,2,2,3,3,4 },
    };
    /// <summary>
    /// Display labels indexed by Group.myType in the round and division texts.
    /// </summary>
    private string[] typeName = {"主动型小队","探索型小队","被动型小队","规避型小队","独行者","养殖者" };
    /// <summary>
    /// Filled by CombatTeamDecision and read once by StartDevide when the groups are built.
    /// </summary>
    [Tooltip("储存多队团战中所有的队伍和组别")]
    public List<TeamMain> allCombatTeams = new List<TeamMain>();
    /// <summary>
    /// Teams still in the battle. TeamExit moves each entry to leaveTeamInfos, and StartCombat ends
    /// the battle once this list is empty.
    /// </summary>
    public List<TeamInformation> teamInfos = new List<TeamInformation>();
    /// <summary>
    /// Teams that have left, in the order they left, whether they finished or were wiped out.
    /// ShowEndTeam builds the result cards from this list.
    /// </summary>
    public List<TeamInformation> leaveTeamInfos = new List<TeamInformation>();
    /// <summary>
    /// Every live group of every team. Each team's groups are added side by side, which lets
    /// DivideTeam address them from groupIndex and lets ShowDevide print a team header whenever the
    /// team changes.
    /// </summary>
    public List<Group> groups = new List<Group>();

    #region 新团战

    /// <summary>
    /// Set by SetHorrorFilm. Its difficulty and horrorType feed every survival check in FightNpc
    /// and FightGroup.
    /// </summary>
    [HeaderAttribute("新团战")]
    [Tooltip("当前多队团战的恐怖片")]
    public HorrorFilm nowHorrorFilm;
    /// <summary>
    /// Four selection buttons. SetHorrorFilm and RefreshHorrorFilm use indexes 0 to 3, so at least
    /// four are needed here and in horrorFilms.
    /// </summary>
    [Tooltip("当前可选择的恐怖片们")]
    public GameObject[] horrorFilmsObject;
    public HorrorFilm[] horrorFilms;



    /// <summary>
    /// The group acting in NextRound. Task keeps this reference so it can find the acting group's
    /// new index after other groups are removed.
    /// </summary>
    public Group nowGroup;
    /// <summary>
    /// 储存文本内容,0：分队情况，1：单轮战斗情况，2：每个队伍最终结果
    /// </summary>
    [Tooltip("储存文本内容,0：分队情况，1：单轮战斗情况，2：每个队伍最终结果")]
    string[] records = { "", "", "" };

    /// <summary>
    /// 世界凶险度，探索时，难度等于基础难度*0.4*danger。势力事件时，难度等于基础难度*danger*1.2。灾难时，难度等于基础难度*4*danger。奇遇时，难度等于基础难度*0.6*danger。
    /// </summary>
    [Tooltip("世界凶险度，探索时，难度等于基础难度*0.4*danger。势力事件时，难度等于基础难度*danger*1.2。灾难时，难度等于基础难度*4*danger。奇遇时，难度等于基础难度*0.6*danger。")]
    public float danger = 1;
    /// <summary>
    /// Public so that GroupDie, which runs during NextRound's loop, can pull the loop index back
    /// when a lower group is removed.
    /// </summary>
    public int groupi;
    /// <summary>
    /// Four option images. SetDanger paints the chosen level green and the others white.
    /// </summary>
    public Image[] dangerImages;

    /// <summary>
    /// 团战紧张度，两队相遇，rd20+tension ,如果结果大于14，则开战
    /// </summary>
    [Tooltip("团战紧张度，两队相遇，rd20+tension ,如果结果大于14，则开战")]
    public int tension;
    public Image[] tensionImages;

    /// <summary>
    /// Handed to each Group that DivideTeam creates, and set by SetHappyName.
    /// </summary>
    [Tooltip("是否允许娱乐队名")]
    public bool isCanHappyName;
    public Image[] happyNameObject;
    [Tooltip("是否允许娱乐事件")]
    public bool isCanHappyRecord;
    public Image[] happyRecordObject;
    /// <summary>
    /// 团战流程
    /// </summary>
    [Tooltip("团战流程")]
    public int processLength = 6;
    public Image[] processLengthImages;
    /// <summary>
    /// 0:总界面，1恐怖片选择，2:团战信息，3:其他设置，4:分队过程,5:团战过程,6:团战每轮信息,7:关闭界面，8:关闭界面的总信息
    /// </summary>
    [Tooltip("所有界面:0:总界面，1恐怖片选择，2:团战信息，3:其他设置，4:分队过程,5:团战过程,6:团战每轮信息,7:关闭界面，8:关闭界面的总信息")]
    public GameObject[] panels;
    [Tooltip("处理分队消息-队伍text")]
    public GameObject teamText;
    [Tooltip("处理分队消息-单个小队文本内容")]
    public GameObject groupText;
    [Tooltip("处理分队消息-小组总结内容")]
    public GameObject teamResText;
    [Tooltip("用于存放分队信息的panel")]
    public GameObject devideGroupPanel;
    [Tooltip("用于存放分队信息面板进入下一节点的按钮")]
    public GameObject devideGroupNExtButton;
    [Tooltip("用于存放每轮信息面板进入下一节点的按钮")]
    public GameObject taskGroupNextButton;
    /// <summary>
    /// 每回合事件的text+panel组件
    /// </summary>
    [Tooltip("每回合事件的text+panel组件")]
    public GameObject recordPanel;
    /// <summary>
    /// NextRound adds the "new round" header panel of each round here.
    /// </summary>
    public List<GameObject> fightRounds = new List<GameObject>();

    #region 轮次

    //    0 ::= 存续
    [HeaderAttribute("轮次-灾难")]
    public string[] disaster_live;
    //  1 ::=影响力
    public string[] disaster_influence;
    //  2 ::=支持度
    public string[] disaster_favorability;
    //  3 ::=进度
    public string[] disaster_schedule;
    //  4 ::=紧张度
    public string[] disaster_tension;
    /// <summary>
    /// Task takes one random line from each of these text arrays, and from the disaster arrays
    /// above, with Random.Range(0, Length). Each array therefore needs at least one entry: an empty
    /// one yields index 0 and the lookup fails.
    /// </summary>
    [HeaderAttribute("轮次-遭遇")]
    public string[] meet_myself;
    /// <summary>
    /// The line used when a group finds another live group of its own team.
    /// </summary>
    public string[] meet_sameteam;
    /// <summary>
    /// 合作
    /// </summary>
    [Tooltip("合作")]
    public string[] meet_cooperate;
    /// <summary>
    /// 避战
    /// </summary>
    [Tooltip("避战")]
    public string[] meet_avoid;
    /// <summary>
    /// 僵持
    /// </summary>
    [Tooltip("僵持")]
    public string[] meet_stalemate;
    /// <summary>
    /// 对抗
    /// </summary>
    [Tooltip("对抗")]
    public string[] meet_confrontation;
    /// <summary>
    /// 混战
    /// </summary>
    [Tooltip("混战")]
    public string[] meet_melee;
    /// <summary>
    /// Lines for exploration events: favorability gains, influence gains, and main-story progress.
    /// </summary>
    [HeaderAttribute("轮次-探索")]
    public string[] find_favorability;
    //  1 ::=影响力
    public string[] find_influence;
    public string[] find_normal;
    /// <summary>
    /// Line for the faction event, Task case 3.
    /// </summary>
    [HeaderAttribute("轮次-势力事件")]
    public string[] influence_influence;
    /// <summary>
    /// Line for the adventure event, Task case 4.
    /// </summary>
    [HeaderAttribute("轮次-奇遇")]
    public string[] adventure_adventure;

    #endregion 轮次

    /// <summary>
    /// The log of the last CombatDecision call. Every opening case assigns it afresh, so each duel
    /// replaces the previous text.
    /// </summary>
    public string record = "";
    public string recordTeam = "";
    #endregion 新团战

    #region 附加组件

    [HeaderAttribute("附加组件")]
    public NPCTagList tagList;
    public GoldTypeList npcGoldTypeList;

    #endregion 附加组件

    /// <summary>
    /// Set in Awake, so other scripts can use it in their own Start. A second instance's Awake
    /// would replace it.
    /// </summary>
    public static CombatProcessor Instance { get; private set; }

    private void Awake()
    {
        Instance = this;
    }
    public void Start()
    {
        // Start runs after every Awake, so HorrorFilmList.Instance is set by now.
        // RefreshHorrorFilm then selects film 0, which means nowHorrorFilm has a value before the
        // player picks one.
        horrorFilmList = HorrorFilmList.Instance;

        RefreshHorrorFilm();
    }
    #region 新团战

    /// <param name="NPCa">角色1</param>
    /// <param name="NPCb">角色</param>
    /// <param name="film">恐怖片</param>
    /// <returns> [0]胜负判定，[1]a是否存续，[2]b是否存续</returns>
    public int[] CombatDecision(NPCMain NPCa, NPCMain NPCb, HorrorFilm film)
    {
        // Slot 0 is who won (0 for a, 1 for b) and is overwritten in both outcome branches. Slots
        // 1 and 2 start as survived (1) and drop to 0 on death.
        int[] res = { 2, 1, 1 };
        // The base score multiplies power by its power bonus and its survival bonus. Example:
        // npcPower 10, power points 0.2 + 0.3, live points 0.1 + 0 gives 10 × 1.5 × 1.1 = 16.5.
        float pointA = NPCa.npcPower * (1 + NPCa.npcPowerPoint + NPCa.professionPowerPoint) * (1 + NPCa.npcLivePoint + NPCa.professionLivePoint);
        float pointB = NPCb.npcPower * (1 + NPCb.npcPowerPoint + NPCb.professionPowerPoint) * (1 + NPCb.npcLivePoint + NPCb.professionLivePoint);
        // Starting roll; 1 to 4 is added further down.
        float rollA = NPCa.powerRoll;
        float rollB = NPCb.powerRoll;
        // The opening is told from the stronger side's view. Random.Range(0, 7) yields 0 to 6.
        // Cases 1 and 4 raise the stronger score by 10% or 15%, case 2 raises the other side by
        // 10%, and the remaining cases only write text.
        if (pointA >= pointB)
        {
            switch (Random.Range(0, 7))
            {
                case 0:
                    record = NPCb.NPCName + "和" + NPCa.NPCName + "在" + film.HorrorFilmname + "中相遇了.";

                    break;
                case 1:
                    record = NPCa.NPCName + "在" + film.HorrorFilmname + "中设下陷阱，引诱" + NPCb.NPCName + "到来了。";
                    pointA *= 1.1f;

                    break;
                case 2:
                    record = NPCa.NPCName + "在" + film.HorrorFilmname + "中设下陷阱，引诱" + NPCb.NPCName + "，但是却反被借势反将一军";
                    pointB *= 1.1f;

                    break;
                case 3:
                    record = NPCa.NPCName + "在" + film.HorrorFilmname + "中一路寻找，追到了" + NPCb.NPCName + "的踪迹";

                    break;
                case 4:
                    record = NPCa.NPCName + "在" + film.HorrorFilmname + "大势的帮助下，与" + NPCb.NPCName + "展开了对决";
                    pointA *= 1.15f;

                    break;
                case 5:
                    record = NPCb.NPCName + "和" + NPCa.NPCName + "在" + film.HorrorFilmname + "中相遇了.";

                    break;
                case 6:
                    record = NPCb.NPCName + "和" + NPCa.NPCName + "在" + film.HorrorFilmname + "中相遇了.";

                    break;
                default:
                    break;
            }
        }
        else
        {
            // Mirrors the branch above with b as the stronger side, so the 10% and 15% bonuses go
            // the other way.
            switch (Random.Range(0, 7))
            {
                case 0:
                    record = NPCb.NPCName + "和" + NPCa.NPCName + "在" + film.HorrorFilmname + "中相遇了.";

                    break;
                case 1:
                    record = NPCb.NPCName + "在" + film.HorrorFilmname + "中设下陷阱，引诱" + NPCa.NPCName + "到来了。";
                    pointB *= 1.1f;
                    break;
                case 2:
                    record = NPCb.NPCName + "在" + film.HorrorFilmname + "中设下陷阱，引诱" + NPCa.NPCName + "，但是却反被借势反将一军";
                    pointA *= 1.1f;
                    break;
                case 3:
                    record = NPCb.NPCName + "在" + film.HorrorFilmname + "中一路寻找，追到了" + NPCa.NPCName + "的踪迹";

                    break;
                case 4:
                    record = NPCb.NPCName + "在" + film.HorrorFilmname + "大势的帮助下，与" + NPCa.NPCName + "展开了对决";
                    pointB *= 1.15f;
                    break;
                case 5:
                    record = NPCb.NPCName + "和" + NPCa.NPCName + "在" + film.HorrorFilmname + "中相遇了.";

                    break;
                case 6:
                    record = NPCb.NPCName + "和" + NPCa.NPCName + "在" + film.HorrorFilmname + "中相遇了.";

                    break;
                default:
                    break;
            }
        }
        // The terrain text is picked from four options and only adds to the log; it does not touch
        // either score.
        switch (Random.Range(0, 4))
        {
            case 0:
                record += "\n这是一个地势复杂，到处都是各种障碍物的地区，不过虽然整体曲折，部分区域还是有可以一战的地方的。也正因此，对于习惯用大范围攻击的魔法师和超能力者，并不是什么好地方。但是对于独行者,血雾操控者，喧哗杀者和修道之人这些人，却有着天然的优势。复杂的地形给了精神力者巨大的操作空间，透彻的地形理解能够轻松遛大部分职业。与此同时，这也是德鲁伊最喜欢的地形了。";


                break;
            case 1:
                record += "\n这是一个相对宽广的，几乎一眼就能俯瞰整个战场的区域。广阔的视野为大规模技能的使用者提供了巨大的优势，让刺客类型的职业无处遁逃。也正因此，对于很多的强攻类战士职业，他们很难轻易近身……这里是，魔法师的天下";


                break;
            case 2:
                record += "这是一个如同迷宫一般的地形，一般人很难在这种地形里找到什么出路——或者说，即便是精神力者，都可能在这种混乱的地形中迷失。也正因此，它给了几乎所有人巨大的操作空间，只有少数施展大范围攻击的职业会受到少量的减值。但值得一提的是，狼人和狂刀，还有血族和僵尸，都可以通过血液留下的味道，来在如此复杂的迷宫中找到敌人。德鲁伊也并不讨厌这样的地方，毕竟只要有迷宫，必然存在自然的因素。";


                break;
            case 3:
                record += "这是一个平平无奇的城市，或者说至少对于这个世界来说，是没什么特色的城市。在这样的城市中，最适合的就是巷战了，不过当然，也有人并不太想要‘巷战’";


                break;
        }


        // The gene-lock tier adds a flat bonus after the multipliers, so it weighs most when
        // scores are small. Example: a score of 8 at 灵位 becomes 20. Tiers that are not listed add
        // nothing.
        switch (NPCa.npcGNL)
        {
            case GNLType.普通人:
                pointA += 0;
                break;
            case GNLType.一阶基因锁:
                pointA += 1;
                break;
            case GNLType.二阶基因锁:
                pointA += 2;
                break;
            case GNLType.三阶基因锁:
                pointA += 3;
                break;
            case GNLType.四阶基因锁初级:
                pointA += 4;
                break;
            case GNLType.四阶基因锁心魔:
                pointA += 5;
                break;
            case GNLType.四阶基因锁进阶:
                pointA += 6;
                break;
            case GNLType.灵位:
                pointA += 12;
                break;
            case GNLType.圣人级:
                pointA += 40;
                break;
            default:
                break;
        }
        switch (NPCb.npcGNL)
        {
            case GNLType.普通人:
                pointB += 0;
                break;
            case GNLType.一阶基因锁:
                pointB += 1;
                break;
            case GNLType.二阶基因锁:
                pointB += 2;
                break;
            case GNLType.三阶基因锁:
                pointB += 3;
                break;
            case GNLType.四阶基因锁初级:
                pointB += 4;
                break;
            case GNLType.四阶基因锁心魔:
                pointB += 5;
                break;
            case GNLType.四阶基因锁进阶:
                pointB += 6;
                break;
            case GNLType.灵位:
                pointB += 12;
                break;
            case GNLType.圣人级:
                pointB += 40;
                break;
            default:
                break;
        }

        // The integer Random.Range excludes its upper bound, so each roll gains 1 to 4.
        rollA += Random.Range(1, 5);
        rollB += Random.Range(1, 5);
        
        record += "\n" + NPCa.NPCName + "最终战斗骰为：" + rollA;
        record += "\n" + NPCb.NPCName + "最终战斗骰为：" + rollB;

        // The sum of both weighted scores, used as the denominator for the win chances.
        float pointAll = pointA * rollA + pointB * rollB;
        // After this swap, A always names the side with the larger pointA*rollA product. The log
        // lines below follow the swapped order; res is put back in the caller's argument order
        // before it is returned.
        bool isSwap = pointA * rollA < pointB * rollB;
        // The swap happens after the roll lines are logged, so those lines still use the caller's
        // order.
        if (isSwap)
        {
            (NPCb, NPCa) = (NPCa, NPCb);
            (pointB, pointA) = (pointA, pointB);
            (rollB, rollA) = (rollA, rollB);
        }

        // Plain case: B's chance is its share of the total. Example: 30 against 20 gives WinPointB
        // = 20 / 50 = 0.4. When A's product is more than twice B's, B's share is squared against
        // the total squared. Example: 60 against 20 gives 400 / 6400 = 0.0625, so A wins 93.75%.
        float WinPointB = 0;
        float WinPointA = 0;

        if (pointA * rollA > pointB * rollB * 2)
        {
            WinPointB = pointB * rollB * pointB * rollB / (pointAll * pointAll);
            WinPointA = 1 - WinPointB;
        }
        else
        {
            WinPointB = pointB * rollB / pointAll;
            WinPointA = 1 - WinPointB;
        }
        // The cap and the floor keep the stronger side from a sure win and the weaker side from a
        // zero chance. Each value is bounded on its own.
        if (WinPointA >= 0.9999)
        {
            WinPointA = 0.9999f;
        }
        if (WinPointB <= 0.0001)
        {
            WinPointB = 0.0001f;
        }

        // After the swap NPCb is the weaker side. If it carries the special tag, it takes 0.01% to
        // 0.5% of A's chance.
        if(NPCb.npcTag.Contains(tagList.specialTag[0]))
        {
            float getPoint = Random.Range(0.0001f, 0.005f);
            WinPointA -= getPoint;
            WinPointB += getPoint;
        }


        record = record + "\n" + NPCa.NPCName + "的胜率为: " + (WinPointA * 100).ToString("f2") + "%" + "\n" + NPCb.NPCName + "的胜率为: " + (WinPointB * 100).ToString("f2") + "%";

        // A single draw against A's chance decides the winner.
        if (Random.Range(0f, 1f) < WinPointA)
        {
            //a打赢b
            res[0] = 0;
            //a存活的概率

            float randA = WinPointA * (1 + NPCa.npcLivePoint + NPCa.professionLivePoint);
            // The loser dies when a draw exceeds its win chance plus its hidden survival bonus.
            // The winner is checked only after the loser has died. Example: WinPointA 0.9 with
            // live points of 0.2 gives randA 1.08, which a 0..1 draw cannot exceed unless the
            // hidden bonus is negative.
            float randB = WinPointB;
            if (Random.Range(0f, 1f) > randB + NPCb.hideEXLievPoint)
            {
                //原本b死亡
                res[2] = 0;

                if (Random.Range(0f, 1f) > randA + NPCa.hideEXLievPoint)
                {
                    //a死亡
                    res[1] = 0;
                }
            }
        }
        else
        {
            //b打赢a
            res[0] = 1;

            // Upset branch: the beaten favourite's survival threshold is halved, while the
            // winner's is doubled and boosted by its live points.
            float randA = WinPointA / 2;
            float randB = WinPointB * (1 + NPCb.npcLivePoint + NPCb.professionLivePoint) * 2;
            // A special-tag underdog that wins replaces each matching tag with a random entry from
            // its nextLevel array. It adds that entry's Point[0..3] to its power, GNL, live and
            // gold points, and its PowerAdd to npcPower. A is marked dead and B is not checked.
            if (NPCb.npcTag.Contains(tagList.specialTag[0]))
            {
                for (int i = 0; i < NPCb.npcTag.Count; i++)
                {
                    if (NPCb.npcTag[i] == tagList.specialTag[0])
                    {
                        NPCb.npcTag[i] = NPCb.npcTag[i].nextLevel[Random.Range(0, NPCb.npcTag[i].nextLevel.Length)];
                        NPCb.NPCRecord += NPCb.NPCName + NPCb.npcTag[i].tagUPIntroduce + "\n\n";
                        NPCb.npcPowerPoint += NPCb.npcTag[i].Point[0];
                        NPCb.npcGNLPoint += NPCb.npcTag[i].Point[1];
                        NPCb.npcLivePoint += NPCb.npcTag[i].Point[2];
                        NPCb.npcGoldPoint += NPCb.npcTag[i].Point[3];
                        NPCb.npcPower += NPCb.npcTag[i].PowerAdd;
                    }
                }
                //主角直接进化，npc直接复活
                res[1] = 0;
            }
            else
            {
                // B can be checked for death only after A has died, and B's threshold is doubled
                // once more at this step.
                if (Random.Range(0f, 1f) > randA + NPCa.hideEXLievPoint)
                {
                    //a死亡
                    res[1] = 0;

                    //a死了才有可能判定b死亡
                    if (Random.Range(0f, 1f) > (randB + NPCb.hideEXLievPoint) * 2)
                    {
                        //原本b死亡
                        res[2] = 0;
                    }
                }
            }


        }
        // These lines and the two switches below use the swapped names, so the text names the
        // actual winner.
        switch (res[0])
        {
            case 0:
                record = record + "\n" + NPCa.NPCName + "打赢了";

                break;
            case 1:
                record = record + "\n" + NPCb.NPCName + "打赢了";

                break;
            default:
                break;
        }

        switch (res[1])
        {
            case 0:
                record = record + "\n" + NPCa.NPCName + "在战斗中被干掉了";
                // NPCDie receives the opponent of the dead NPC.
                NPCa.NPCDie(NPCb);
                break;
            case 1:
                record = record + "\n" + NPCa.NPCName + "活了下来";

                break;
            default:
                break;
        }


        switch (res[2])
        {
            case 0:
                record = record + "\n" + NPCb.NPCName + "在战斗中被干掉了";
                NPCb.NPCDie(NPCa);
                break;
            case 1:
                record = record + "\n" + NPCb.NPCName + "活了下来";

                break;
            default:
                break;
        }
        // Puts res back in the caller's order. Example: the caller's b had the larger product, so
        // the sides were swapped; the swapped A wins with res[0] = 0, which becomes 1, meaning the
        // caller's b won. The two survival slots trade places.
        if (isSwap)
        {
            res = new int[] { 1 - res[0], res[2], res[1] };
        }
        return res;
    }

    private void DivideTeam(List<TeamMain> _teams)
    {
        // All three lists are cleared here, so a new division discards the previous battle's
        // teams, groups and results.
        leaveTeamInfos.Clear();
        teamInfos.Clear();
        groups.Clear();
        //计算团队的小队数量
        float allPower = 0;

        // Teams with no NPCs get no TeamInformation and no groups. They are skipped again in the
        // second loop.
        for (int i = 0; i < _teams.Count; i++)
        {
            if (_teams[i].NPC.Count >= 1)
            {
                // teamInfos holds only non-empty teams, so below each team's entry is found by its
                // team rather than by teamIndex, which counts every team.
                TeamInformation teamTemp = new TeamInformation(_teams[i], processLength);
                allPower += _teams[i].teamPower;
                teamInfos.Add(teamTemp);

            }
        }
        // The average divides by every team passed in, empty ones included. Example: powers 100
        // and 50 plus one empty team give 150 / 3 = 50.
        allPower = allPower / _teams.Count;

        // The index in groups where the current team's groups start. It moves on by the number of
        // groups the team keeps.
        int groupIndex = 0;
        int tGroupCount = 1;
        for (int teamIndex = 0; teamIndex < _teams.Count; teamIndex++)
        {
            if (_teams[teamIndex].NPC.Count >= 1)
            {
                TeamInformation teamInfo = teamInfos.Find(item => item.team == _teams[teamIndex]);
                tGroupCount = 1;
                // The number of groups depends on team type. 合作 splits by power against the
                // average and by npcCount. Example: average 50, power 120 and 7 NPCs give 4
                // groups. 养殖 always gets 2. 黑暗森林 gets 3 at 13 NPCs, 2 at 7, otherwise 1. 独狼 stays
                // at 1.
                switch (_teams[teamIndex].teamType)
                {
                    case TeamMain.TeamType.合作类团队:
                        if (_teams[teamIndex].teamPower >= allPower * 2 && _teams[teamIndex].npcCount >= 7)
                        {
                            tGroupCount = 4;
                        }
                        else if (_teams[teamIndex].teamPower >= allPower * 1.5f && _teams[teamIndex].npcCount >= 4)
                        {
                            tGroupCount = 3;
                        }
                        else
                        if (_teams[teamIndex].teamPower >= allPower * 1 && _teams[teamIndex].npcCount >= 2)
                        {
                            tGroupCount = 2;
                        }
                        else
                        {
                            tGroupCount = 1;
                        }
                        break;
                    case TeamMain.TeamType.养殖团队:
                        tGroupCount = 2;
                        break;
                    case TeamMain.TeamType.黑暗森林团队:
                        if (_teams[teamIndex].npcCount >= 13)
                        {
                            tGroupCount = 3;
                        }
                        else if (_teams[teamIndex].npcCount >= 7)
                        {
                            tGroupCount = 2;
                        }
                        break;
                    case TeamMain.TeamType.独狼团队:
                        break;
                }
                //计算该队分了几个小团队
                teamInfo.SetTeamNumber(tGroupCount);

                // Marks NPC positions already placed as companions, so the loops below skip them.
                // It is indexed by position in NPC and has room for 21 members.
                bool[] npcIsArranged = new bool[21];
                //创建小队
                for (int i = 0; i < tGroupCount; i++)
                {
                    // Each new group goes into both the global list and its team's list, at
                    // groupIndex onward.
                    Group t = new Group(teamInfo, isCanHappyName);
                    groups.Add(t);
                    teamInfo.groups.Add(t);
                }
                // Placement walks the NPC list by position; tcount is the list count, not
                // npcCount.
                int tcount = _teams[teamIndex].NPC.Count;
                // 养殖 split: NPC[0] and its companion form the first group, which gets type 0.
                // Every other unmarked member goes to the second group, which gets type 3.
                if (tGroupCount == 2 && _teams[teamIndex].teamType == TeamMain.TeamType.养殖团队)
                {
                    groups[groupIndex].npcs.Add(_teams[teamIndex].NPC[0]);
                    if (_teams[teamIndex].NPC[0].myCompanion)
                    {
                        groups[groupIndex].npcs.Add(_teams[teamIndex].NPC[0].myCompanion);
                        npcIsArranged[_teams[teamIndex].NPC.FindIndex(item => item.Equals(_teams[teamIndex].NPC[0].myCompanion))] = true;
                    }
                    groups[groupIndex].SetMyType(0);
                    for (int i = 1; i < tcount; i++)
                    {
                        if (!npcIsArranged[i])
                        {
                            groups[groupIndex + 1].npcs.Add(_teams[teamIndex].NPC[i]);
                        }
                    }
                    groups[groupIndex + 1].SetMyType(3);
                }
                else
                {
                    // Each unmarked NPC joins a random group of this team. Its companion joins the
                    // same group and is marked, but only when FindIndex puts the companion at a
                    // position above 0.
                    for (int i = 0; i < tcount; i++)
                    {
                        if (!npcIsArranged[i])
                        {
                            int rand = Random.Range(0, tGroupCount);
                            groups[groupIndex + rand].npcs.Add(_teams[teamIndex].NPC[i]);
                            if (_teams[teamIndex].NPC[i].myCompanion != null)
                            {
                                if (_teams[teamIndex].NPC.FindIndex(item => item.Equals(_teams[teamIndex].NPC[i].myCompanion)) > 0)
                                {
                                    groups[groupIndex + rand].npcs.Add(_teams[teamIndex].NPC[i].myCompanion);
                                    npcIsArranged[_teams[teamIndex].NPC.FindIndex(item => item.Equals(_teams[teamIndex].NPC[i].myCompanion))] = true;
                                }

                            }
                        }
                    }

                }

                // Types follow group strength against the team average: 80% or more gives type 0
                // or 1, 38% or more gives 0 to 2, 20% or more gives 2 or 3, and anything lower
                // gives type 3. A 养殖 team's two groups keep their fixed types 0 and 3.
                for (int i = 0; i < tGroupCount; i++)
                {
                    // The type checks below read allPower after UpdateInfo.
                    groups[groupIndex + i].UpdateInfo();
                    if (tGroupCount == 2 && _teams[teamIndex].teamType == TeamMain.TeamType.养殖团队)
                    {
                        continue;
                    }
                    // Example: team average 50 and group power 25. 25 is below 40 (0.8 × 50) but
                    // at least 19 (0.38 × 50), so the group gets type 0, 1 or 2.
                    if (groups[groupIndex + i].allPower >= allPower * 0.8f)
                    {
                        groups[groupIndex + i].SetMyType(Random.Range(0, 2));
                    }
                    else if (groups[groupIndex + i].allPower >= allPower * 0.38f)
                    {
                        groups[groupIndex + i].SetMyType(Random.Range(0, 3));
                    }
                    else if (groups[groupIndex + i].allPower >= allPower * 0.2f)
                    {
                        groups[groupIndex + i].SetMyType(Random.Range(2, 4));
                    }
                    else
                    {
                        groups[groupIndex + i].SetMyType(3);
                    }
                }
                // Groups that got no NPC from the random split are dropped, from groups and from
                // their team's own list. i and tGroupCount both step back so that groupIndex
                // advances only by the groups that remain.
                for (int i = 0; i < tGroupCount; i++)
                {
                    // A random split can leave a group with no NPC, and this loop finds it.
                    if (groups[groupIndex + i].npcs.Count == 0)
                    {
                        groups[groupIndex + i].team.groups.Remove(groups[groupIndex + i]);
                        groups.RemoveAt(groupIndex + i);
                        i--;
                        tGroupCount--;
                    }
                }
                groupIndex += tGroupCount;
            }
        }
        // Empty groups were removed above, so each group here has npcs[0].
        for (int i = 0; i < groups.Count; i++)
        {
            string str = groups[i].groupName + "队是" + groups[i].team.team.teamName + "的" + typeName[groups[i].myType] + ",团队共有" + groups[i].npcs.Count + "人.";
            if (groups[i].npcs.Count > 1)
            {
                str += "由" + groups[i].npcs[0].GetNPCName() + "带领。队员包括";
                for (int j = 1; j < groups[i].npcs.Count; j++)
                {
                    str += groups[i].npcs[j].GetNPCName() + "、";
                }
                str += "\n";
            }
            else
            {
                // A one-member group is called a 养殖者 if its team is a 养殖 team, and 独狼 otherwise.
                str += "由" + (groups[i].team.team.teamType == TeamMain.TeamType.养殖团队 ? "养殖者" : "独狼") + groups[i].npcs[0].GetNPCName() + "单独行动.";
            }
            groups[i].ResetPower();
        }
    }

    /// <summary>
    /// Copies the team references into allCombatTeams, so later edits to the caller's list do not
    /// change this battle's roster. Then opens film selection.
    /// </summary>
    public void CombatTeamDecision(List<TeamMain> _teams)
    {
        allCombatTeams.Clear();
        for (int i = 0; i < _teams.Count; i++)
        {
            allCombatTeams.Add(_teams[i]);
        }
        StartSelectHorrorFilm();

    }

    /// <summary>
    /// Panel chain: 0 and 1 (film choice), then StartSetting to 2, StartOther to 3, and StartDevide
    /// to 4.
    /// </summary>
    public void StartSelectHorrorFilm()
    {
        panels[0].SetActive(true);
        panels[1].SetActive(true);
    }

    public void StartSetting()
    {
        panels[1].SetActive(false);
        panels[2].SetActive(true);
    }
    public void StartOther()
    {
        panels[2].SetActive(false);

        panels[3].SetActive(true);
    }
    public void StartDevide()
    {
        // The division runs before the old entries are cleared, and ShowDevide fills the panel
        // afterwards.
        DivideTeam(allCombatTeams);
        // childCount is read once into i. Destroy takes effect at the end of the frame, so
        // GetChild(j) still finds every old child while the loop runs.
        for (int i = devideGroupPanel.transform.childCount,j=0; j < i; j++)
        {
            Destroy(devideGroupPanel.transform.GetChild(j).gameObject);
        }
       
        panels[3].SetActive(false);
        panels[4].SetActive(true);
        StartCoroutine(ShowDevide());
    }

    private IEnumerator ShowDevide()
    {
        

        for (int i = 0; i < groups.Count; i++)
        {
            // A team header is written whenever the team changes from the previous group. This
            // depends on each team's groups being side by side in groups.
            if(i==0||groups[i].team!=groups[i-1].team)
            {
                Instantiate(teamText,devideGroupPanel.transform).GetComponent<Text>().text = groups[i].team.team.teamName;
            }
            Instantiate(groupText, devideGroupPanel.transform).transform.GetChild(0).GetComponent<Text>().text = groups[i].groupName + "\n" + groups[i].team.team.teamName + "\n" + groups[i].allPower + "\n" + groups[i].npcs[0].GetNPCName();
            // Yields one frame per group so the list appears bit by bit.
            yield return null;
        }
        devideGroupNExtButton.SetActive(true);
    }
    public void StartCombat()
    {
        // The panel switch happens only on the first call. Later rounds reuse the open combat
        // panels.
        if (!panels[5].activeSelf)
        {
            panels[4].SetActive(false);
            panels[5].SetActive(true);
            panels[6].SetActive(true);
        }
       
        // With no team left in the battle, this goes straight to the results.
        if (teamInfos.Count <= 0)
        {
            EndCombat();
            return;
        }
        // Clears the previous round's entries. Destroy is deferred, so the captured childCount
        // stays valid.
        for (int i = panels[6].transform.childCount,j=0 ; j < i; j++)
        {
            Destroy(panels[6].transform.GetChild(j).gameObject);
        }
        taskGroupNextButton.SetActive(false);
        StartCoroutine(NextRound());
    }

    public IEnumerator NextRound()
    {
        // recordPanel holds two Text children, child 0 for the title and child 1 for the body, and
        // an Image on its root for the colour.
        var t = Instantiate(recordPanel, panels[6].transform);
        fightRounds.Add(t);
        t.transform.GetChild(0).GetComponent<Text>().text = "新的一轮";
        t.transform.GetChild(1).GetComponent<Text>().text = "";
        int j;
        // Four action slots per round. A group acts in slot j only while its actionPoint is
        // greater than j.
        for (j = 0; j < 4; j++)
        {
            t = Instantiate(recordPanel, panels[6].transform);
            t.transform.GetChild(0).GetComponent<Text>().text = "本轮第" + (j + 1) + "次行动\n当前团战紧张度：" + tension;
            t.GetComponent<Image>().color = new Color(1, 1, 0);
            t.transform.GetChild(1).GetComponent<Text>().text = "";
            //每个小队
            for (groupi = groups.Count - 1; groupi >= 0; groupi--)
            {
                // Groups are walked from last to first. A removal during a turn therefore does not
                // move the groups still waiting, and GroupDie corrects groupi when a lower one
                // goes.
                nowGroup = groups[groupi];

                if (nowGroup.npcs.Count <= 0)
                {
                    // A group with no members left is removed here instead of acting.
                    GroupDie(nowGroup);
                }
                else
                {
                    if (nowGroup.npcs.Count > 0 && nowGroup.actionPoint > j)
                    {
                        // The draw picks a column of groupEvents. Type 0 events (disaster) get a
                        // reddish panel and type 4 events (adventure) a greenish one.
                        int ttype = Random.Range(0, 10);
                        string recordT = Task(groupi, groupEvents[nowGroup.myType, ttype]);
                        t = Instantiate(recordPanel, panels[6].transform);
                        if (groupEvents[nowGroup.myType, ttype] == 0)
                        {
                            t.GetComponent<Image>().color = new Color(1, 0.5f, 0.5f);
                        }
                        else if (groupEvents[nowGroup.myType, ttype] == 4)
                        {
                            t.GetComponent<Image>().color = new Color(0.5f, 1, 0.5f);
                        }
                        // The title is built after Task runs, so it shows the group's state after
                        // the event. If the group died out, the leader is written as 已死.
                        t.transform.GetChild(0).GetComponent<Text>().text = nowGroup.team.team.teamName + "-" + nowGroup.groupName + "-" + typeName[nowGroup.myType] + "\n队长：" + (nowGroup.npcs.Count > 0 ? nowGroup.npcs[0].GetNPCName() : "已死") + " 队员：" + nowGroup.npcs.Count + "\n总战力：" + nowGroup.allPower;
                        t.transform.GetChild(1).GetComponent<Text>().text = recordT;
                    }
                    yield return null;
                }
            }
            // Rebuilds the layout right away so the scroll content fits the new entries.
            LayoutRebuilder.ForceRebuildLayoutImmediate(panels[6].GetComponent<RectTransform>());
        }
        yield return null;
        // Walks backward because TeamExit removes entries from teamInfos. A team whose schedule
        // has reached scheduleMax leaves as finished; the others post their progress.
        for (int i = teamInfos.Count - 1; i >= 0; i--)
        {
            if (teamInfos[i].schedule >= teamInfos[i].scheduleMax)
            {
                TeamExit(teamInfos[i], false);
                yield return null;
            }
            else
            {
                Instantiate(groupText, panels[6].transform).transform.GetChild(0).GetComponent<Text>().text = teamInfos[i].team.teamName + "\n主线任务进度:" + teamInfos[i].schedule + "/" + teamInfos[i].scheduleMax;
            }
            yield return null;
        }
        yield return null;
        if (j == 4)
        {
            // Shows the next-round button once the round's slots are done.
            taskGroupNextButton.SetActive(true);
            LayoutRebuilder.ForceRebuildLayoutImmediate(panels[6].GetComponent<RectTransform>());
        }
    }

    public void EndCombat()
    {
        // Clears the old result cards from the last child down.
        for (int i = panels[8].transform.childCount - 1, j = 0; i >= j; i--)
        {
            Destroy(panels[8].transform.GetChild(i).gameObject);
        }
        // The panels switch only when the battle panel is open. When StartCombat finds no teams on
        // its first call, panel 5 is already open by then.
        if (panels[5].activeSelf)
        {
            panels[5].SetActive(false);
            panels[7].SetActive(true);
            panels[8].SetActive(true);
        }
        StartCoroutine(ShowEndTeam());
    }
    public IEnumerator ShowEndTeam()
    {
        // One card per team that left, showing survivors against the full roster, favorability,
        // influence, progress, kills and average reward.
        for (int k = 0; k < leaveTeamInfos.Count; k++)
        {
            Instantiate(teamResText, panels[8].transform).GetComponentInChildren<Text>().text = leaveTeamInfos[k].team.teamName + "\n剩余人员：" + leaveTeamInfos[k].team.npcCount + "/" + leaveTeamInfos[k].team.NPC.Count + "\n世界好感度：" + leaveTeamInfos[k].favorability + "\n借势值：" + leaveTeamInfos[k].influence + "\n主线进度" + leaveTeamInfos[k].schedule + " / " + leaveTeamInfos[k].scheduleMax+ "\n\n<color=#ff7777>总击杀数：" + leaveTeamInfos[k].killNum + "</color>\n<color=#ffff77>平均奖励获取：" + leaveTeamInfos[k].goldPoint.ToString("f2") + "</color>";
        }

        // The loading screen stays up while NPCadd runs for every team, one team per frame, and
        // then UpdateMyPanel runs for each team.
        UIManager.Instance.ShowLoad();

        for (int k = 0; k < leaveTeamInfos.Count; k++)
        {
            leaveTeamInfos[k].team.NPCadd();
            yield return null;
        }
        yield return null;
        for (int k = 0; k < leaveTeamInfos.Count; k++)
        {
            leaveTeamInfos[k].team.UpdateMyPanel();
            yield return null;
        }
        UIManager.Instance.HideLoad();
        yield return null;
    }
    public void CloseCombatPanel()
    {
        // The timer resets on every call, but the panels close only while the end panel (7) is
        // showing.
        NextButton.Instance.ResetTime();
        if (panels[7].activeSelf)
        {
            panels[7].SetActive(false);
            panels[0].SetActive(false);
        }
    }
    public void BugCloseCombatPanel()
    {
        NextButton.Instance.ResetTime();
        // Turns off all nine panels whatever stage is open, so panels must hold at least nine
        // entries.
        for (int i = 0; i < 9; i++)
        {
            panels[i].SetActive(false);
        }
    }
    #region 恐怖片选择界面的相关操作

    /// <summary>
    /// 设置当前恐怖片
    /// </summary>
    /// <param name="n"></param>
    public void SetHorrorFilm(int n)
    {
        // n must be 0 to 3. The chosen slot turns green and the other three white.
        nowHorrorFilm = horrorFilms[n];
        for (int i = 0; i < 4; i++)
        {
            if (i != n)
            {
                horrorFilmsObject[i].GetComponent<Image>().color = Color.white;
            }
            else
            {
                horrorFilmsObject[i].GetComponent<Image>().color = Color.green;
            }
        }
    }

    public void RefreshHorrorFilm()
    {
        for (int i = 0; i < 4; i++)
        {
            // Fills all four slots. Child 0 gets the description and child 1 the combat or normal
            // label, in yellow or white.
            horrorFilms[i] = horrorFilmList.GetFilm(i);
            horrorFilmsObject[i].transform.GetChild(0).GetComponent<Text>().text = horrorFilms[i].HorrorFilmname + "\n恐怖片类型：" + horrorFilms[i].horrorType + "\n难度:" + horrorFilms[i].difficulty + " 等级:" + horrorFilms[i].difficultyLevel;
            if (horrorFilms[i].isCombat)
            {
                horrorFilmsObject[i].transform.GetChild(1).GetComponent<Text>().text = "团战型恐怖片";
                horrorFilmsObject[i].transform.GetChild(1).GetComponent<Text>().color = Color.yellow;
            }
            else
            {
                horrorFilmsObject[i].transform.GetChild(1).GetComponent<Text>().text = "普通恐怖片";
                horrorFilmsObject[i].transform.GetChild(1).GetComponent<Text>().color = Color.white;
            }
        }
        // Selects the first slot by default, which sets nowHorrorFilm.
        SetHorrorFilm(0);
    }

    #endregion 恐怖片选择界面的相关操作

    #region NPC过剧情

    /// <summary>
    /// taskType uses the groupEvents codes 0 to 4. Returns the text shown in the round panel, and
    /// may remove groups or teams along the way.
    /// </summary>
    public string Task(int groupNum, int taskType)
    {

        string taskRecord = "";
        switch (taskType)
        {
            case 0:
                {
                    // Disaster. FightNpc takes, in order: difficulty factor, gold factor,
                    // favorability, influence and progress changes. Case 0 is the hardest at 4 ×
                    // difficulty × danger; cases 1 to 3 use 2 × difficulty and each cost the team
                    // a stat.
                    switch (Random.Range(0, 5))
                    {
                        case 0:
                            taskRecord += "【灾难】遭遇了严重的生存危机，" + disaster_live[Random.Range(0, disaster_live.Length)];
                            FightNpc(groupNum, 4, 1.5f, 0, 0, 1, ref taskRecord);
                            break;
                        case 1:
                            taskRecord += "【灾难】遭遇了严重的势力值危机，" + disaster_influence[Random.Range(0, disaster_influence.Length)];
                            FightNpc(groupNum, 2, 0.5f, -2, 0, 1, ref taskRecord);
                            break;
                        case 2:
                            taskRecord += "【灾难】遭遇了严重的本地势力好感度危机，" + disaster_favorability[Random.Range(0, disaster_favorability.Length)];
                            FightNpc(groupNum, 2, 0.5f, 0, -4, 1, ref taskRecord);
                            break;
                        case 3:
                            taskRecord += "【灾难】在完成任务的过程中遭到了剧烈的任务进度阻碍，" + disaster_schedule[Random.Range(0, disaster_schedule.Length)] + ",任务进度大幅度下降了。";
                            FightNpc(groupNum, 2, 0.5f, 0, 0, -4, ref taskRecord);
                            break;
                        case 4:
                            // The tension disaster runs no survival check; it only raises tension
                            // by 3.
                            tension += 3;
                            taskRecord += "【灾难】在团战中，" + disaster_tension[Random.Range(0, disaster_tension.Length)] + ",极大地加深了团战紧张度";
                            break;
                        default:
                            break;
                    }
                }
                break;

            case 1:
                {
                    // The other group is drawn from all groups, so it can be the acting group
                    // itself or a group of the same team.
                    int randm = Random.Range(0, groups.Count);
                    if (groups[randm].team == groups[groupNum].team)
                    {
                        if (randm == groupNum)
                        {
                            taskRecord += "【遭遇】到处乱逛，" + meet_myself[Random.Range(0, meet_myself.Length)] + "没有遇到任何团队";
                            // Meeting no one counts as a risky solo event at 5 × difficulty.
                            FightNpc(groupNum, 5, 1.2f, 0, 0, 1, ref taskRecord);
                        }
                        else
                        {
                            // The other group belongs to the same team. Both it and the acting
                            // group go through a light event at 0.2 × difficulty.
                            if (groups[randm].npcs.Count <= 0)
                            {
                                taskRecord += "【遭遇】在寻找过程中竟然找到了同队的人，但他们到达的时候，只剩下的队友冰冷的尸骨";
                            }
                            else
                            {
                                taskRecord += "【遭遇】在寻找过程中竟然找到了同队的人" + meet_sameteam[Random.Range(0, meet_sameteam.Length)];
                                // Runs the light event for the friendly group first, before the
                                // acting group's own event below.
                                FightNpc(randm, 0.2f, 1.2f, 0, 0, 1, ref taskRecord);

                            }
                            // The first FightNpc may have removed a group before this one, so the
                            // acting group is looked up again.
                            FightNpc(groups.IndexOf(nowGroup), 0.2f, 1.2f, 0, 1, 1, ref taskRecord);
                        }
                    }
                    else if (Random.Range(1, 21) + tension > 14)   //遇到敌队 
                    {
                        // Reached when a 1..20 roll plus tension exceeds 14. Example: tension 8
                        // needs a roll of 7 or more. A melee needs tension above 25 and a further
                        // draw above 0.65.
                        if (tension > 25 && Random.Range(0f, 1f) > 0.65f)
                        {
                            List<Group> groupList = new List<Group>();
                            for (int i = 0; i < groups.Count; i++)
                            {
                                if (i == groupNum || i == randm)
                                {
                                    groupList.Add(groups[i]);
                                    continue;
                                }
                                // Any other group joins with chance (2 × tension + 1) out of 100,
                                // or whenever fewer than three groups are listed. Example: tension
                                // 30 lets a draw of 60 or less join, which is 61%.
                                if (Random.Range(0, 100) <= tension * 2 || groupList.Count < 3)
                                {
                                    groupList.Add(groups[i]);
                                }
                            }
                            taskRecord += "【遭遇】遇到了" + groups[randm].team.team.teamName + "的" + groups[randm].groupName + "，原本即将开战，却引来了多队大混战。" + meet_melee[Random.Range(0, meet_melee.Length)] + "除了他们以外，还有";
                            for (int i = 0; i < groupList.Count; i++)
                            {
                                // The acting and the met group are named above.
                                if (groupList[i] == groups[groupNum] || groupList[i] == groups[randm]) continue;
                                taskRecord += groupList[i].team.team.teamName + "的" + groupList[i].groupName + "队、";
                            }
                            // With only the two starting groups, the text adds local monsters as
                            // the third party.
                            if(groupList.Count<=2)
                            {
                                taskRecord += "本地怪物";

                            }
                            taskRecord += "发生了一场大混战，紧张度增加了。";
                            // Each listed group is judged against everyone else's combined power.
                            // No progress or gold is granted here.
                            FightGroup(groupList, ref taskRecord);
                        }
                        
                        else if(groups[randm].npcs.Count > 0)
                        {
                            // Tension rises by 0 or 1 and the two groups fight head on.
                            tension += Random.Range(0, 2);
                            taskRecord += "【遭遇】遇到了" + groups[randm].team.team.teamName + "的" + groups[randm].groupName + "，两队直接开战" + meet_confrontation[Random.Range(0, meet_confrontation.Length)];
                            FightGroup(groups[groupNum], groups[randm], ref taskRecord);
                        }
                        else
                        {
                            taskRecord += "【遭遇】在寻找过程中遭遇了敌队，但他们已经只剩下尸骨了，不知道发生了什么。";
                            // The enemy group had no members left, so the acting group gets an
                            // easy event with +1 influence.
                            FightNpc(groupNum, 0.2f, 1.2f, 0, 1, 1, ref taskRecord);
                        }
                    }
                    else
                    {
                        // The roll failed. Above tension 8 the groups stall and tension may rise
                        // by 1. Otherwise they work together: tension drops by 1 and both run an
                        // event at 0.5 × difficulty.
                        if (tension > 8)
                        {
                            tension += Random.Range(0, 2);
                            taskRecord += "【遭遇】遇到了" + groups[randm].team.team.teamName + "的" + groups[randm].groupName + "，两队僵持不下，没有开战，" + meet_stalemate[Random.Range(0, meet_stalemate.Length)] + "但是团战紧张度因此增加了";
                        }
                        else if (groups[randm].npcs.Count > 0)
                        {
                           
                            tension -= 1;
                            taskRecord += "【遭遇】遇到了" + groups[randm].team.team.teamName + "的" + groups[randm].groupName + "，两队共同合作，没有任何交战，完成任务。"+ meet_cooperate[Random.Range(0, meet_cooperate.Length)];
                            Group meetGroup = groups[randm];
                            // The met group is kept by reference before this call, since the
                            // acting group's removal could shift its index.
                            FightNpc(groupNum, 0.5f, 1.2f, 0, 0, 1, ref taskRecord);
                            // The acting group may have been wiped out and removed, so the met
                            // group is looked up again.
                            FightNpc(groups.IndexOf(meetGroup), 0.5f, 1.2f, 0, 0, 1, ref taskRecord);
                        }
                        else
                        {
                            // The met group had no members left, so tension rises and the acting
                            // group gets an easy event.
                            tension += 1;
                            taskRecord += "【遭遇】遇到了其他轮回小队，但他们已经成为尸体，借助他们死前做的事情，较为轻松地完成任务。";
                            FightNpc(groupNum, 0.5f, 1.2f, 0, 0, 1, ref taskRecord);

                        }


                    }

                }

                break;
            case 2:
                {

                    // Exploration draws a difficulty and a gold factor, each from 0.5 to 1.5, and
                    // raises favorability, influence or progress according to the type.
                    int type = Random.Range(0, 4);
                    float ap = Random.Range(0.5f, 1.5f);
                    float gp = Random.Range(0.5f, 1.5f);
                    switch (type)
                    {
                        case 0:
                            taskRecord += "【探索】完成了一些支线任务，获得了部分好感度" + find_favorability[Random.Range(0, find_favorability.Length)];
                            FightNpc(groupNum, ap, gp, 1, 0, 0, ref taskRecord);
                            break;
                        case 1:
                            taskRecord += "【探索】完成了一些支线任务，获得了本土势力的支持" + find_influence[Random.Range(0, find_influence.Length)];
                            FightNpc(groupNum, ap, gp, 0, 1, 1, ref taskRecord);
                            break;
                        case 2:
                            taskRecord += "【探索】一定程度上完成了主线任务，推进了团队主线剧情" + find_normal[Random.Range(0, find_normal.Length)];
                            FightNpc(groupNum, ap, gp, 0, 0, 1, ref taskRecord);
                            break;
                        case 3:
                            taskRecord += "【探索】发现了一些主线任务的点，极大地推进了主线剧情" + find_normal[Random.Range(0, find_normal.Length)];
                            FightNpc(groupNum, ap, gp, 0, 0, 2, ref taskRecord);
                            break;

                        default:
                            break;
                    }
                }

                break;
            case 3:
                {
                    //势力事件
                    float force = 1;
                    // Negative influence makes the event harder and richer and costs 1 influence.
                    // Example: influence -2 gives force 4 and gp 1.5. Influence 6 gives force 3.4,
                    // gp 4 and +1. Influence 2 gives force 1.7, gp 2 and +0 or +1. favorType goes
                    // into the influence slot of FightNpc.
                    float gp = 1;
                    int favorType = 0;
                    if (groups[groupNum].team.influence < 0)
                    {
                        force += -groups[groupNum].team.influence * 1.5f;
                        gp += -groups[groupNum].team.influence * 0.25f;
                        favorType = -1;
                    }
                    else if (groups[groupNum].team.influence > 4)
                    {
                        force += groups[groupNum].team.influence * 0.4f;
                        gp += groups[groupNum].team.influence * 0.5f;
                        favorType = 1;
                    }
                    else
                    {

                        force += groups[groupNum].team.influence * 0.35f;
                        gp += groups[groupNum].team.influence * 0.5f;
                        favorType = Random.Range(0, 2);
                    }
                    taskRecord += "【势力事件】遇到了本土势力，和他们进行了交涉，但是结果并不尽如人意。" + influence_influence[Random.Range(0, influence_influence.Length)];
                    // Progress rises by 1 or 2.
                    FightNpc(groupNum, force, gp, 0, favorType, Random.Range(1, 3), ref taskRecord);
                }
                break;
            case 4:
                {
                    //奇遇
                    float ap = Random.Range(0.5f, 1.5f);
                    // Adventure pays 2.5 to 4.5 times the base gold, and favorability, influence
                    // and progress each gain 1 or 2.
                    float gp = Random.Range(2.5f, 4.5f);
                    int randA = Random.Range(1, 3);
                    int randB = Random.Range(1, 3);
                    int randC = Random.Range(1, 3);
                    taskRecord += "【奇遇】发现了不可思议的东西，" + adventure_adventure[Random.Range(0, adventure_adventure.Length)] + "获得了大量奖励点数。";
                    FightNpc(groupNum, ap, gp, randA, randB, randC, ref taskRecord);
                }
                break;
            default:
                break;
        }
        return taskRecord;
    }

    public void FightNpc(int groupNum, float difficultPoint, float goldPoint, int favorabilityAdd, int influenceAdd, int scheduleAdd, ref string taskRecord)
    {
        Group g = groups[groupNum];
        // The event's difficulty is the film's base times the event's factor times danger.
        float difficult = nowHorrorFilm.difficulty * difficultPoint * danger;
        // Walks members from last to first, because NPCDie removes by index.
        for (int i = g.npcs.Count - 1; i >= 0; i--)
        {
            // The gold type's film-type parameter raises power by that fraction. Example: power 40
            // with parameter 0.25 becomes 50. Effects 0 and 4 apply only in 科幻侧 and 末世侧 films;
            // effect 10 always doubles power.
            float pointA = g.npcs[i].GetNPCPower();
            pointA += pointA * g.npcs[i].npcGoldType.horrorFilmTypeParameters[(int)nowHorrorFilm.horrorType];

            if (g.npcs[i].Effect[0] && nowHorrorFilm.horrorType == HorrorFilm.horrorFilmType.科幻侧)
            {
                pointA *= 1.1f;
            }
            if (g.npcs[i].Effect[4] && nowHorrorFilm.horrorType == HorrorFilm.horrorFilmType.末世侧)
            {
                pointA *= 1.5f;
            }
            if (g.npcs[i].Effect[10])
            {
                pointA *= 2f;
            }

            // Survival chance = power / event difficulty × 0.6 × live point, kept between 0.05 and
            // the NPC's maxWinPoint. Example: 50/10 × 0.6 × 0.5 = 1.5, then capped.
            pointA = pointA / difficult * 0.6f * g.npcs[i].GetNPCLivePoint();
            pointA = pointA > g.npcs[i].maxWinPoint ? g.npcs[i].maxWinPoint : pointA;
            pointA = pointA < 0.05f ? 0.05f : pointA;
            // SettleDeath returns false when the NPC dies, and its result is used as-is.
            if (!g.npcs[i].SettleDeath(pointA, nowHorrorFilm))
            {
                taskRecord = taskRecord + "\n" + g.team.team.teamName + "-" + g.groupName + "-" + g.npcs[i].GetNPCName() + "在本次事件中死去了\n";
                NPCDie(g, i);
            }
        }
        // Gold is difficulty / 4 × goldPoint. Example: difficulty 20 and factor 1.2 give 6. These
        // totals are added even if every member died and the group was removed.
        g.allGold += nowHorrorFilm.difficulty / 4 * goldPoint;
        g.team.favorability += favorabilityAdd;
        g.team.influence += influenceAdd;
        g.team.schedule += scheduleAdd;
    }
    /// <summary>
    /// 一对一团战（麻花）
    /// </summary>
    /// <param name="ga"></param>
    /// <param name="gb"></param>
    public void FightGroup(Group ga, Group gb, ref string taskRecord)
    {
        {
            // Each ga member is judged against gb's power spread over ga's member count. Example:
            // gb power 120 and three ga members give 40 per member. ga is resolved in full before
            // gb.
            float powerB = gb.allPower / ga.npcs.Count;
            for (int i = ga.npcs.Count - 1; i >= 0; i--)
            {
                float pointA = ga.npcs[i].GetNPCPower();
                pointA += pointA * ga.npcs[i].npcGoldType.horrorFilmTypeParameters[(int)nowHorrorFilm.horrorType];
                if (ga.npcs[i].Effect[0] && nowHorrorFilm.horrorType == HorrorFilm.horrorFilmType.科幻侧)
                {
                    pointA *= 1.1f;
                }
                if (ga.npcs[i].Effect[4] && nowHorrorFilm.horrorType == HorrorFilm.horrorFilmType.末世侧)
                {
                    pointA *= 1.5f;
                }
                if (ga.npcs[i].Effect[10])
                {
                    pointA *= 2f;
                }
                pointA = pointA / powerB * 0.6f * ga.npcs[i].GetNPCLivePoint();
                pointA = pointA > ga.npcs[i].maxWinPoint ? ga.npcs[i].maxWinPoint : pointA;
                pointA = pointA < 0.05f ? 0.05f : pointA;
                if (!ga.npcs[i].SettleDeath(pointA, nowHorrorFilm, gb))
                {
                    taskRecord = taskRecord + "\n" + ga.team.team.teamName + "-" + ga.groupName + "-" + ga.npcs[i].GetNPCName() + "在本次事件中死去了\n";
                    // The kill goes to the opposing team's count.
                    gb.team.killNum++;
                    NPCDie(ga, i);
                }
            }
        }
        {
            // gb's members are then judged against ga's power as it stands after ga's losses,
            // divided by gb's member count.
            float powerA = ga.allPower / gb.npcs.Count;
            for (int i = gb.npcs.Count - 1; i >= 0; i--)
            {
                float pointA = gb.npcs[i].GetNPCPower();
                pointA += pointA * gb.npcs[i].npcGoldType.horrorFilmTypeParameters[(int)nowHorrorFilm.horrorType];
                if (gb.npcs[i].Effect[0] && nowHorrorFilm.horrorType == HorrorFilm.horrorFilmType.科幻侧)
                {
                    pointA *= 1.1f;
                }
                if (gb.npcs[i].Effect[4] && nowHorrorFilm.horrorType == HorrorFilm.horrorFilmType.末世侧)
                {
                    pointA *= 1.5f;
                }
                if (gb.npcs[i].Effect[10])
                {
                    pointA *= 2f;
                }
                pointA = pointA / powerA * 0.6f * gb.npcs[i].GetNPCLivePoint();
                pointA = pointA > gb.npcs[i].maxWinPoint ? gb.npcs[i].maxWinPoint : pointA;
                pointA = pointA < 0.05f ? 0.05f : pointA;
                if (!gb.npcs[i].SettleDeath(pointA, nowHorrorFilm, ga))
                {

                    taskRecord = taskRecord + "\n" + gb.team.team.teamName + "-" + gb.groupName + "-" + gb.npcs[i].GetNPCName() + "在本次事件中死去了\n";
                    ga.team.killNum++;
                    NPCDie(gb, i);
                }
            }
        }

    }
    /// <summary>
    /// 多对多团战
    /// </summary>
    /// <param name="_group"></param>
    public void FightGroup(List<Group> _group, ref string taskRecord)
    {
        // roundPower is reset for every team in the battle, then summed only over the groups in
        // this melee.
        int allGPower = 0;
        for (int i = 0; i < teamInfos.Count; i++)
        {
            teamInfos[i].roundPower = 0;
        }
        for (int i = 0; i < _group.Count; i++)
        {
            allGPower += _group[i].allPower;
            _group[i].team.roundPower += _group[i].allPower;
        }
        for (int j = 0; j < _group.Count; j++)
        {
            // Each group faces the combined power of every other listed group. Example: powers 50,
            // 30 and 20 mean the 50 group faces 50 and the 20 group faces 80.
            int SBPower = (allGPower - _group[j].allPower);
            for (int i = _group[j].npcs.Count - 1; i >= 0; i--)
            {
                float pointA = _group[j].npcs[i].GetNPCPower();
                pointA += pointA * _group[j].npcs[i].npcGoldType.horrorFilmTypeParameters[(int)nowHorrorFilm.horrorType];
                if (_group[j].npcs[i].Effect[0] && nowHorrorFilm.horrorType == HorrorFilm.horrorFilmType.科幻侧)
                {
                    pointA *= 1.1f;
                }
                if (_group[j].npcs[i].Effect[4] && nowHorrorFilm.horrorType == HorrorFilm.horrorFilmType.末世侧)
                {
                    pointA *= 1.5f;
                }
                if (_group[j].npcs[i].Effect[10])
                {
                    pointA *= 2f;
                }
                pointA = pointA / SBPower * 0.6f * _group[j].npcs[i].GetNPCLivePoint();
                pointA = pointA > _group[j].npcs[i].maxWinPoint ? _group[j].npcs[i].maxWinPoint : pointA;
                pointA = pointA < 0.05f ? 0.05f : pointA;
                // An opponent is drawn for each member, weighted by power among the other teams'
                // groups, and is passed to SettleDeath as the other side.
                Group killer = GetOtherUnFriendlyGroup(_group[j].team, _group);
                if (!_group[j].npcs[i].SettleDeath(pointA, nowHorrorFilm, killer))
                {

                    taskRecord = taskRecord + "\n" + _group[j].team.team.teamName + "-" + _group[j].groupName + "-" + _group[j].npcs[i].GetNPCName() + "在本次事件中死去了\n";
                    // The kill is credited to the opponent picked for SettleDeath.
                    killer.team.killNum++;
                    NPCDie(_group[j], i);
                }
            }
        }
    }

    public void NPCDie(Group gp, int NPCNum)
    {
        // Removes by index. When the last member goes, the group itself is removed.
        gp.npcs.Remove(gp.npcs[NPCNum]);
        if (gp.npcs.Count <= 0)
        {
            GroupDie(gp);
        }
    }

    public void GroupDie(Group gp)
    {
        // groupi is the descending index used by NextRound. Removing a group below it shifts the
        // acting group down, so the index is moved back one. The group currently acting, and the
        // groups above it that have already acted, leave the groups still to act in place.
        if (groups.IndexOf(gp) < groupi)
        {
            groupi--;
        }
        // Posts the wipe-out notice to the round panel.
        Instantiate(groupText, panels[6].transform).transform.GetChild(0).GetComponent<Text>().text = gp.team.team.teamName + "\n队的" + gp.groupName + "团灭了/";
        gp.team.groups.Remove(gp);
        groups.Remove(gp);
        // A team with no group left leaves the battle as destroyed.
        if (gp.team.groups.Count <= 0)
        {
            TeamExit(gp.team, true);
        }
    }

    public Group GetOtherUnFriendlyGroup(TeamInformation team, List<Group> _group)
    {
        // Only other teams' groups count toward the total. The integer draw below lies in 0 to
        // total - 1.
        int allPower = 0;
        for (int i = 0; i < _group.Count; i++)
        {
            if (_group[i].team != team)
            {
                allPower += _group[i].allPower;
            }

        }

        int rand = Random.Range(0, allPower);
        int k = 0;
        // Weighted pick by allPower over the other teams' groups: walks _group from index 0,
        // passing over the own team's groups, while the remaining draw exceeds the current entry.
        // Example: powers {10, 30}, draw 25 skips entry 0 (25 > 10, leaves 15) and stops at entry
        // 1 (15 <= 30).
        for (; _group[k].team == team || rand > _group[k].allPower; k++)
        {
            if (_group[k].team != team)
            {
                rand -= _group[k].allPower;
            }
        }
        return _group[k];
    }

    public void TeamExit(TeamInformation team, bool isDestory)
    {
        // A finished team is handled only from NextRound after its action slots, so groupi no
        // longer matters when these groups are removed from groups.
        if (!isDestory)
        {
            int allNum = 0;
            float allGoldPoint = 0;
            for (int i = 0; i < team.groups.Count; i++)
            {
                for (int j = team.groups[i].npcs.Count - 1; j >= 0; j--)
                {
                    // Each survivor receives the group's gold × its own gold point / 6.
                    team.groups[i].npcs[j].AddGold(team.groups[i].allGold * team.groups[i].npcs[j].GetNPCGoldPoint() / 6, nowHorrorFilm);
                    team.groups[i].npcs[j].GetNPCPower();
                }

                allNum += team.groups[i].npcs.Count;
                // goldPoint is the group gold averaged over survivors. Example: gold 30 with 2
                // members and gold 60 with 1 member gives (60 + 60) / 3 = 40.
                allGoldPoint += team.groups[i].allGold * team.groups[i].npcs.Count;
                groups.Remove(team.groups[i]);
            }
            team.isAlive = true;
            if (team.groups.Count == 0)
            {
                team.goldPoint = 0;
            }
            else
            {
                team.goldPoint = allGoldPoint / allNum;
            }
            leaveTeamInfos.Add(team);
            teamInfos.Remove(team);
            Instantiate(groupText, panels[6].transform).transform.GetChild(0).GetComponent<Text>().text = team.team.teamName + "\n完成主线任务,离开团战";
            
        }
        else
        {
            // A destroyed team's remaining groups are dropped. isAlive false marks it for the
            // result list.
            for (int i = team.groups.Count - 1; i >= 0; i--)
            {
                groups.Remove(team.groups[i]);
            }
            team.isAlive = false;
            leaveTeamInfos.Add(team);
            teamInfos.Remove(team);
            Instantiate(groupText, panels[6].transform).transform.GetChild(0).GetComponent<Text>().text = team.team.teamName + "\n团灭离开团战\n主线进度" + team.schedule + "/" + team.scheduleMax;
        }

    }

    #endregion NPC过剧情

    public void SetDanger(int level)
    {
        // Levels 0 to 3 map to 0.5, 1, 2 and 4. The value scales event difficulty in FightNpc but
        // not group fights. The chosen image turns green.
        switch (level)
        {
            case 0:
                danger = 0.5f;
                break;
            case 1:
                danger = 1f;
                break;
            case 2:
                danger = 2f;
                break;
            case 3:
                danger = 4f;
                break;
            default:
                break;
        }
        for (int i = 0; i < 4; i++)
        {
            dangerImages[i].color = Color.white;
        }
        dangerImages[level].color = Color.green;
    }

    public void SetTension(int level)
    {
        // Levels 0 to 3 map to -10, 0, 8 and 16. Example: at -10 an encounter reaches at most 20 -
        // 10 = 10, so hostile meetings wait until events raise tension.
        switch (level)
        {
            case 0:
                tension = -10;
                break;
            case 1:
                tension = 0;
                break;
            case 2:
                tension = 8;
                break;
            case 3:
                tension = 16;
                break;
            default:
                break;
        }

        for (int i = 0; i < 4; i++)
        {
            tensionImages[i].color = Color.white;
        }
        tensionImages[level].color = Color.green;
    }

    public void SetProcessLength(int level)
    {
        // Levels 0 to 3 map to 4, 7, 14 and 20. The value goes to each TeamInformation at the next
        // DivideTeam.
        switch (level)
        {
            case 0:
                processLength = 4;
                break;
            case 1:
                processLength = 7;
                break;
            case 2:
                processLength = 14;
                break;
            case 3:
                processLength = 20;
                break;

            default:
                break;
        }

        for (int i = 0; i < 4; i++)
        {
            processLengthImages[i].color = Color.white;
        }
        processLengthImages[level].color = Color.green;
    }

    public void SetHappyName(int istrue)
    {

        // istrue works both as the flag (1 means allowed) and as the index of the button to colour
        // green.
        isCanHappyName = istrue == 1 ? true : false;
        happyNameObject[0].color = Color.white;
        happyNameObject[1].color = Color.white;
        happyNameObject[istrue].color = Color.green;

    }

    public void SetHappyRecord(int istrue)
    {
        isCanHappyRecord = istrue == 1 ? true : false;
        happyRecordObject[0].color = Color.white;
        happyRecordObject[1].color = Color.white;
        happyRecordObject[istrue].color = Color.green;
    }



    #endregion 新团战
}
