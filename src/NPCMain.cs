/*
 * Simulates one team member over repeated horror-film rounds. A member is either rolled at random
 * or built from form data. NextRound then plays each round: it computes a win chance, settles
 * damage, death and gene-lock growth through SettleDeath, pays reward through AddGold, and
 * upgrades tags. Most modifiers are running totals; AddTag, AddEquipment, GNLUpdata, GetProfession
 * and GetMindLight add to them, and GetNPCPower, GetNPCLivePoint and GetNPCGoldPoint sum them with
 * the owning team's values. State is shared through myTeam and the NextButton, NPCTagList and
 * CombatProcessor singletons, so myTeam must be set before either initializer runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Linq;
using PointName = GoldType.POINT;

/// <summary>
/// One member card. IPointerClickHandler lets a click on the card open a detail view. The public
/// fields can be edited in the Inspector but are overwritten by both Initialize methods, and many
/// of them are running totals that other methods add to and subtract from.
/// </summary>
public class NPCMain : MonoBehaviour, IPointerClickHandler
{
    [Header("文本属性")]
    [Tooltip("名称")]
    public string NPCName = "张三";
    [Tooltip("性别，0为女，1为男，2为伪娘")]
    public int Gender = 1;
    [Tooltip("介绍")]
    public string NPCIntroduce = "暂无备注";
    [Tooltip("介绍")]
    public string NPCRecord = "暂无记录";
    [Tooltip("故事")]
    public string NPCStory = "";
    [Tooltip("出身")]
    public string birth = "";
    [Tooltip("场数")]
    public int roundNum = 1;
    [Tooltip("善恶值，恶为负数，中为零，善为正数")]
    public int goodness = 0;
    [Tooltip("已经被复制过了")]
    public bool isCopy = false;
    [Tooltip("已经死了")]
    public bool isDied = false;
    [Tooltip("受保护的吗")]
    public bool isProtect = false;
    [Tooltip("人物情感类型")]
    public NPCFeelingType npcFT;
    [Tooltip("战斗力骰子")]
    public int powerRoll = 6;
    [Tooltip("团战战斗力骰子")]
    public int powerTeamRoll = 6;
    [HeaderAttribute("个人基础属性（不添加队伍属性）")]
    [Tooltip("属性数据:肌肉强度0，神经反应1，细胞活力2，免疫力3，能量强度4，精神力5")]
    public float[] points = new float[6];
    [Tooltip("属性影响值:肌肉强度0，神经反应1，细胞活力2，免疫力3，能量强度4，精神力5")]
    public float[] pointsInfluence = new float[6];
    [Tooltip("属性成长力:肌肉强度0，神经反应1，细胞活力2，免疫力3，能量强度4，精神力5")]
    public float[] pointsGrowing = new float[6];
    [Tooltip("装备数据:肌肉强度0，神经反应1，细胞活力2，免疫力3，能量强度4，精神力5")]
    public float[] equipmentPoints = new float[6];
    [Tooltip("装备属性影响值:肌肉强度0，神经反应1，细胞活力2，免疫力3，能量强度4，精神力5")]
    public float[] equipmentPointsInfluence =new float[6];
    [Tooltip("装备属性成长力:肌肉强度0，神经反应1，细胞活力2，免疫力3，能量强度4，精神力5")]
    public float[] equipmentPointsGrowing = new float[6];
    [Tooltip("每级基因锁开启下一级的几率，分别是从0到1，1到2，以此类推")]
    public float[] GNL = new float[] { 0.15f, 0.1f, 0.06f, 0.0f, 0.0f, 0.0f, -1f, -1f, -9999f, -100000000000 };
    [Tooltip("基因锁等级")]
    public GNLType npcGNL;
    [Tooltip("每级到下一级所需要的兑换点数")]
    public float[] goldLvelNeed = new float[] { 24f, 30f, 120f, 220f, 800f, 800f, 3500f, 5000f, 10000f, 45000f, 100000f, 1000000000 };
    public string[] NPCGNLIntroduce = new string[] { "没有基因锁本身，也是一种幸福：他们无需知道主神空间的真实，更不需要知道自己未来的路是那么宽广而遥远，不会因为强大太过遥远而绝望。也正是在这种无知中死去的人，也是一种幸福。" , "通过面临着生命危险、死亡的恐惧中，具有强大执念的人就能够激发出人类的潜在能力，这便是基因锁的第一阶段：恢复人类的战斗本能以及对危险的感知能力。" , "能够自由控制自己90%部分的身体，将潜在力量百分之百的发挥出来，无论是肌肉，血液，神经和五感都得到大幅度强化，甚至连体内部分能量流动都能支配。" , "开发脑域，除了基本的记忆力、智力、思考速度大幅度上升，还觉醒了第六感并可以模拟队友的思维使用队友的技能，也可以用模拟来感知敌人的心理活动来预测敌人的下一步攻击。" , "调整并优化自己的基因，使自身达到最强大的战斗状态，每一分力量都拿捏到实处，每一条基因都挖掘其潜力，以此来百分百发挥特殊能力。用最优越的方式锻炼自己的肉体，基因锁四阶是本质上的变强，每一次基因优化所造成的变强效果，都会有部分永久保留下来。" , "初级会生成强大的狂暴意识，无法控制只会变成一只恐怖的怪物，随着狂暴意识的抑制，便会出现心魔，要么解开心结，要么以力强过，要么心魔合一，要么直接死亡或者变成僵尸，解开心魔后就能继续提升。" , "入微深入原子和能量，技能威力大大增加，一招一式都能从微观层面瓦解物质，单凭肉搏就能湮灭掉鬼魂或精神体。初步控制能量，心灵之光的使用渗透宇宙真实，做到质能转换、稳定纯能、破碎空间一系列匪夷所思的事情。" , "通常情况下四阶的最高点，对能量的掌握更进一步，能大规模运用能量。本质上是属于天道赋予的位格。" , "圣位已经是时间化，空间化，概念化，本源化的存在，哪怕是同阶的圣位都难以将其真正击杀，多元宇宙许多极端的灾害都无法让其形体毁灭。"};
    [Tooltip("个人主属性,主属性将获得1倍加成")]
    public int mainPoint = -1;
    [Tooltip("生命值和生命值上限")]
    public float health = 4, healthMax = 4;
    [HeaderAttribute("装备系统")]
    public Equipment[] equipment = new Equipment[5];
    [Tooltip("效果表")]
    public bool[] Effect = new bool[300];
    [Tooltip("个人战斗力")]
    public float npcPower = 5;
    [Tooltip("个人潜力")]
    public float npcPotential = 1f;
    [Tooltip("奖励值")]
    public float npcGold = 0;
    [Tooltip("npc兑换类型")]
    public GoldType npcGoldType;
    [Tooltip("每轮的奖励获取")]
    public float turnGold = 0;
    [Tooltip("兑换等级")]
    public GoldLevel npcGoldLevel;
    [Tooltip("兑换有效值")]
    public int[] Gold_max = new int[] { 200, 800, 1500, 4500, 8500, 18500, 100000, 500000, 500000, 500000 };
    [Tooltip("必然存活率，也就是最高存活率，普通人为0.9，二阶基因锁为0.95，三阶0.99，四阶进阶为1。该属性与团战无关")]
    public float maxWinPoint = 0.9f;
    [HeaderAttribute("个人属性修正")]
    [Tooltip("个人战斗力修正")]
    public float npcPowerPoint;
    [Tooltip("开锁率修正")]
    public float npcGNLPoint;
    [Tooltip("生存力修正")]
    public float npcLivePoint;
    [Tooltip("奖励值修正")]
    public float npcGoldPoint;
    [Tooltip("绝对生存力修正,直接作用在计算结果上")]
    public float EXnpcLivePoint;
    [Tooltip("隐藏存活率，当玩家给予备注只有，隐藏存活率改为0.3f，来给予玩家看重角色更高的生存率")]
    public float hideEXLievPoint;
    /// <summary>
    /// Every tag that enters through AddTag has already added its Point values and LiveEX to the
    /// personal modifiers. Any code that removes or swaps a tag must therefore adjust those sums
    /// itself, as NextRound and AddGold do.
    /// </summary>
    [Tooltip("标签")]
    public List<NPCTag> npcTag;
    /// <summary>
    /// Stays null until GNLUpdata reaches GNLType.四阶基因锁进阶 and calls GetMindLight. GetNPCPower
    /// checks it before adding its power.
    /// </summary>
    [Tooltip("心灵之光")]
    public MindLight mindLight;
    [HeaderAttribute("职业属性修正")]
    [Tooltip("职业战斗力修正")]
    public float professionPowerPoint;
    [Tooltip("职业开锁率修正")]
    public float professionGNLPoint;
    [Tooltip("职业生存力修正")]
    public float professionLivePoint;
    [Tooltip("职业奖励值修正")]
    public float professionGoldPoint;
    [Tooltip("职业绝对生存力修正,直接作用在计算结果上")]
    public float EXProfessionLivePoint;
    [HeaderAttribute("关系相关组件")]
    public NPCMain myLove;
    public int loveStatus;
    public NPCMain myCompanion;
    public int companionStatus;
    [HeaderAttribute("内部组件-自动初始化")]
    [Tooltip("该成员所在团队")]
    public TeamMain myTeam;
    [HeaderAttribute("外部组件-拖动内容")]
    [Tooltip("该成员介绍")]
    public Text NPC_intorduce;
    [Tooltip("该成员属性文本")]
    public Text NPC_property;
    [Tooltip("该成员图片")]
    public Image NPC_image;
    [Tooltip("npc生存力显示文本")]
    public Text npc_LivePoint;
    [Tooltip("保护按钮")]
    public GameObject protectGameObject;
    [Tooltip("健康值image")]
    public Image healthColor;
    [Tooltip("轮回者panel")]
    public Image NPCPanel;
    [Tooltip("气运值条组件")]
    public GameObject healthObject;
    [Tooltip("玩家查看面板")]
    public GameObject m_NPCView;
    [Tooltip("未定义恐怖片，可以用normal作为文本内容")]
    public HorrorFilm normalFilm;
    [Tooltip("消息box")]
    public GameObject messageBox;
    [Tooltip("健康值")]
    public GameObject healthImage;
    [HeaderAttribute("创建相关")]
    [Tooltip("添加按钮")]
    public GameObject createGameObject;
    [Tooltip("删除按钮")]
    public GameObject deleteGameObject;
    [Tooltip("增加界面")]
    public GameObject createNPCPanel;
    [Tooltip("删除界面")]
    public GameObject deleteNPCPanel;
    //初始化方法
    public void Initialize()
    {
        // Rolls a fresh random member. It resets story and state fields, draws attributes, name
        // and base modifiers, then applies ladder and resolution bonuses, rare tags and random
        // basic tags. It finishes by recomputing power and the panel. BirthExperience fills
        // NPCRecord, which is then appended to NPCStory.
        NPCName = "张三";
        Gender = 1;
        NPCIntroduce = "暂无备注";
        NPCRecord = "暂无记录";
        NPCStory = "";
        birth = "";
        roundNum = 1;
        goodness = 0;
        isCopy = false;
        isDied = false;
        isProtect = false;
        // Shares the round-wide gene-lock chance table held by NextButton instead of keeping a
        // per-member copy.
        GNL = NextButton.Instance.GNL;
        npcGold = 0;
        EXnpcLivePoint = 0;
        maxWinPoint = 0.9f;
        hideEXLievPoint = 0;
        mindLight = null;
        health = 4;
        healthMax = 4;
        professionPowerPoint = 0;
        professionGNLPoint = 0;
        professionLivePoint = 0;
        professionGoldPoint = 0;
        EXProfessionLivePoint = 0;
        for (int i = 0; i < 6; i++)
        {
            // The int overload of Random.Range excludes its upper bound, so each base attribute
            // starts between 6 and 15. Influence and growth use the float overload and fall
            // anywhere in 0.8 to 1.2.
            points[i] = Random.Range(6, 16);
            pointsInfluence[i] = Random.Range(0.8f, 1.2f);
            pointsGrowing[i] = Random.Range(0.8f, 1.2f);
        }
        npcGNL = GNLType.普通人;
        npcGoldLevel = GoldLevel.E;
        // The list has to be emptied because AddTag skips tags that are already present. The
        // personal modifiers are re-rolled below, so old tags would no longer match them.
        npcTag.Clear();
        // Every rolled member starts on the first special profession. In AddGold, each
        // exchange-level rise that happens while the member still holds it calls GetProfession for
        // a random profession.
        npcGoldType = NextButton.Instance.npcGoldTypeList.allsp_GoldType[0];
        // Each new member adds one point to the shared resolution pool. GNLUpdata adds more for
        // every gene-lock level gained.
        NextButton.Instance.allResolutionPoint++;
        // The int overload returns only 0 or 1, so a rolled member never starts as Gender 2.
        // GetProfession can later turn a 1 into a 2.
        Gender = Random.Range(0, 2);
        // The team name picks the name generator. Any team not named here gets an English name.
        if (myTeam.teamName == "中州队")
        {
            NPCName = RandomName.Getinstance().getname(Gender);
        }
        else if (myTeam.teamName == "印洲队")
        {
            NPCName = RandomName.Getinstance().GetIndiaName();
        }
        else if (myTeam.teamName == "东海队")
        {
            NPCName = RandomName.Getinstance().GetJpName(Gender);
        }
        else
        {
            NPCName = RandomName.Getinstance().GetEnglishName();
        }

        // The base potential falls in 0.1 to 0.5 and is raised below by the ladder plan, ladder
        // switches 11 and 13 and the final threshold bonus.
        npcPotential = UnityEngine.Random.Range(0.1f, 0.5f);
        npcGNLPoint = Random.Range(-0.05f, 0.05f);
        npcLivePoint = Random.Range(-0.1f, 0.1f);
        npcGoldPoint = Random.Range(-0.1f, 0.1f);
        npcPowerPoint = Random.Range(-0.1f, 0.1f);
        // The int overload gives -1, 0 or 1, matching the negative, neutral and positive goodness
        // bands.
        goodness = Random.Range(-1, 2);
        EXnpcLivePoint = 0;
        npcPotential += POGMain.Instance.LadderPlan_Potential;
        // Runs after the name, gender and base modifiers are set and before any tag is added. Its
        // record text becomes the first paragraph of the story.
        BirthExperience.Instance.GetBirthExperience(this);
        NPCStory += NPCRecord + "\n\n";
        NPC_image.sprite = myTeam.iconList.GetImage(Gender);
        // With ladder switch 13 on, every personal modifier and the potential get a non-negative
        // random bonus.
        if (myTeam.teamLadderAdd.LPswitch[13])
        {
            npcGNLPoint += Random.Range(0, 0.05f);
            npcLivePoint += Random.Range(0, 0.15f);
            npcGoldPoint += Random.Range(0, 0.15f);
            npcPowerPoint += Random.Range(0, 0.1f);
            npcPotential += UnityEngine.Random.Range(0.02f, 0.1f);
        }
        if (myTeam.teamLadderAdd.LPswitch[11])
        {
            npcPotential += UnityEngine.Random.Range(0.02f, 0.1f);
        }
        // A 2% chance to start one gene-lock level up. GNLUpdata must follow the increment because
        // it applies the bonuses of the level it is given.
        if (Random.Range(0f, 1f) <= 0.02f)
        {
            npcGNL = (GNLType)((int)npcGNL + 1);
            GNLUpdata(npcGNL);
        }
        // Applies to non-male members only. 45% get specialTag[17], and a quarter of those also
        // get specialTag[18], about 11% overall. Of the other 55%, a quarter get specialTag[28],
        // about 14% overall.
        if(Gender != 1)
        {
            if(Random.Range(0f,1f) <= 0.45f)
            {
                if (Random.Range(0f, 1f) <= 0.25f)
                {
                    AddTag(NPCTagList.Instance.specialTag[18]);
                    AddTag(NPCTagList.Instance.specialTag[17]);
                }
                else
                {
                    AddTag(NPCTagList.Instance.specialTag[17]);
                }
            }
            else if(Random.Range(0f,1f) <= 0.25f)
            {
                AddTag(NPCTagList.Instance.specialTag[28]);
            }
        }
        // With this resolution, 25% of members get one of specialTag[20], [21] or [22]; the int
        // Range upper bound 23 is excluded.
        if (myTeam.myTeamResolution.nyd_tutengjili && Random.Range(0f,1f) <=0.25f)
        {
            AddTag(NPCTagList.Instance.specialTag[Random.Range(20, 23)]);
        }
        if (myTeam.myTeamResolution.dhd_yusui && Random.Range(0f, 1f) <= 0.15f)
        {
            AddTag(NPCTagList.Instance.specialTag[23]);
        }
        // A 0.1% roll for non-male members when the team has this resolution. It adds three
        // special tags and two points of hideEXLievPoint, which NextRound adds after clamping, and
        // raises power modifier and potential. specialTag[18] later upgrades in NextRound once
        // roundNum reaches 5.
        if(myTeam.myTeamResolution.bbd_zuihoudexingchen && Gender != 1 & Random.Range(0f,1f) <= 0.001f)
        {
            AddTag(NPCTagList.Instance.specialTag[24]);
            AddTag(NPCTagList.Instance.specialTag[18]);
            AddTag(NPCTagList.Instance.specialTag[17]);
            hideEXLievPoint += 2;
            if (UnityEngine.Random.Range(0, 1) == 0)
            {
                NPCName = "莉莉丝";
                birth = "当光芒落尽的时候，你是这个世界最后的星辰。";
                NPC_image.sprite = IconList.Instance.spSprite[0];
            }
            npcPowerPoint++;
            npcPotential += 1.5f;
        }
        // The loop chance halves after each tag: 0.15, then 0.075, then 0.0375. So about 15% of
        // members get at least one random tag and about 1.1% get two.
        float tagChange = 0.15f;
        if (myTeam.teamLadderAdd.LPswitch[12] && Random.Range(0f,1f)<0.35f)
        {
            AddTag(NPCTagList.Instance.GetRaceTag());
        }
        while (Random.Range(0f, 1f) <= tagChange)
        {
            NPCTag getTag = NPCTagList.Instance.GetBasicTag();
            int l = 3;
            // On a farming team, each pass has a 5% chance to give specialTag[0] instead of the
            // drawn tag and to tint the card yellow. NextRound strips this tag and its modifiers
            // once the team is no longer a farming team.
            if (!npcTag.Contains(NPCTagList.Instance.specialTag[0]) && myTeam.teamType == TeamMain.TeamType.养殖团队 && Random.Range(0f, 1f) < 0.05f)
            {
                AddTag(NPCTagList.Instance.specialTag[0]);
                transform.GetChild(0).GetComponent<Image>().color = Color.yellow;
                l--;
                if (l <= 0)
                {
                    break;
                }
            }
            else
            {
                AddTag(getTag);
                l--;
                if (l <= 0)
                {
                    break;
                }
            }
            if (getTag.tagName == "智者_凡人的智慧" | getTag.tagName == "队长" | getTag.tagName.IndexOf("修真") >= 0)
            {
                transform.GetChild(0).GetComponent<Image>().color = Color.red;
            }
            else
            {
                transform.GetChild(0).GetComponent<Image>().color = Color.white;
            }
            tagChange /= 2;
            // A cultivation tag forces the profession to the first zhongzhou entry. GetProfession
            // applies the same override later.
            if(getTag.tagName.IndexOf("修真") >= 0)
            {
                npcGoldType = NextButton.Instance.npcGoldTypeList.zhongzhou_GoldType[0];
            }
        }
        // Potential thresholds give high rollers a jump. Example: 0.5 becomes 1.3 to 1.7; 0.40
        // becomes 0.70 to 1.00; anything below 0.35 is unchanged.
        if(npcPotential >= 0.48f)
        {
            npcPotential += UnityEngine.Random.Range(0.8f, 1.2f);
        }else if (npcPotential >= 0.35f)
        {
            npcPotential += UnityEngine.Random.Range(0.3f, 0.6f);
        }
        if (myTeam.myTeamResolution.dhd_lishigenggai)
            powerRoll += 2;
        // Equipment totals and slots are cleared directly rather than through AddEquipment, so
        // nothing is subtracted. The totals and slots are reset together.
        for (int i = 0; i < 6; i++)
        {
            equipmentPoints[i] = 0;
            equipmentPointsGrowing[i] = 0;
            equipmentPointsInfluence[i] = 0;
        }
        for (int i = 0; i < 5; i++)
            equipment[i] = null;
        for (int i = 0; i < 25; i++)
            Effect[i] = false;
        // UpdateMyPanel calls GetNPCPower again; this first call refreshes npcPower before the
        // panel reads it.
        GetNPCPower();
        UpdateMyPanel();
    }
    public void Initialize(string _name, int _gender, string _story, float[] _point, float[] _pointInfluence, float[] _pointAdd,float _potential, float[] _points, GoldType _goldType,List<NPCTag> _tags,float _hideLive,Sprite _sprite)
    {
        // Builds a member from creation-form data. It copies name, story, attributes and
        // modifiers, takes the profession modifiers straight from _goldType, and then re-adds the
        // given tags. isDied is left true here; CreatButtonInitialize(false) is what sets it back
        // to false.
        NPCName = _name;
        Gender = _gender;
        NPCIntroduce = "暂无备注";
        NPCRecord = _story;
        NPCStory = _story;
        birth = _story;
        roundNum = 1;
        goodness = 0;
        // Unlike the random initializer, this one resets both combat dice to 6, so a reused card
        // does not keep earlier dice bonuses.
        powerRoll = 6;
        powerTeamRoll = 6;
        isCopy = false;
        isDied = true;
        isProtect = false;
        GNL = NextButton.Instance.GNL;
        npcGold = 0;
        maxWinPoint = 0.9f;
        hideEXLievPoint = _hideLive;
        mindLight = null;
        health = 4;
        healthMax = 4;
        for(int i =0;i< 6; i++)
        {
            // The three arrays must hold at least six entries each; they are copied by index, not
            // by reference.
            points[i] = _point[i];
            pointsInfluence[i] = _pointInfluence[i];
            pointsGrowing[i] = _pointAdd[i];
        }
        npcPotential = _potential;
        // The four personal modifiers come from the form's _points: power, live, gold, GNL.
        npcGNLPoint = _points[3];
        npcLivePoint = _points[1];
        npcGoldPoint = _points[2];
        npcPowerPoint = _points[0];
        npcGoldType = _goldType;
        // Assignment, not +=, replaces any earlier profession modifiers. GetProfession, by
        // contrast, adds to them.
        professionPowerPoint = _goldType.typePowPoint;
        professionGNLPoint = _goldType.typeGNLPoint;
        professionLivePoint = _goldType.typeLivePoint;
        professionGoldPoint = _goldType.typeGoldPoint;
        EXProfessionLivePoint = _goldType.typeEXLivePoint;
        npcGNL = GNLType.普通人;
        npcGoldLevel = GoldLevel.E;
        npcTag.Clear();
        // A member reused from the grave starts without the dead member's equipment and effects.
        EXnpcLivePoint = 0;
        for (int i = 0; i < 6; i++)
        {
            equipmentPoints[i] = 0;
            equipmentPointsGrowing[i] = 0;
            equipmentPointsInfluence[i] = 0;
        }
        for (int i = 0; i < 5; i++)
            equipment[i] = null;
        for (int i = 0; i < 25; i++)
            Effect[i] = false;
        // The sprite truth test falls back to the team's icon for the gender when no portrait was
        // chosen.
        if (_sprite)
        {
            NPC_image.sprite = _sprite;
        }
        else
        {
            NPC_image.sprite = myTeam.iconList.GetImage(Gender);
        }
        if (myTeam.teamLadderAdd.LPswitch[13])
        {
            npcPower += Random.Range(0, 50);
            npcGNLPoint += Random.Range(0, 0.05f);
            npcLivePoint += Random.Range(0, 0.15f);
            npcGoldPoint += Random.Range(0, 0.15f);
            npcPowerPoint += Random.Range(0, 0.1f);
            npcPotential += UnityEngine.Random.Range(0.02f, 0.1f);
        }
        if (myTeam.teamLadderAdd.LPswitch[11])
        {
            npcPotential += UnityEngine.Random.Range(0.02f, 0.1f);
        }
        // Tags go through AddTag, so duplicates and tags whose unNPCTag is already present are
        // dropped. Each kept tag adds its Point and LiveEX on top of the values copied from
        // _points.
        for (int i = 0; i < _tags.Count; i++)
        {
            AddTag(_tags[i]);
        }
        GetNPCPower();
        UpdateMyPanel();
    }
    public void CreatButtonInitialize(bool sw)
    {
        // true turns the card into an empty slot: create and delete buttons shown, protect button
        // and health bar hidden, and isDied set. false does the reverse.
        protectGameObject.SetActive(!sw);
        healthObject.SetActive(!sw);
        createGameObject.SetActive(sw);
        deleteGameObject.SetActive(sw);
        isDied = sw;
    }
    //下一轮方法
    public IEnumerator NextRound(float difficulty, HorrorFilm film,int NPCclass)
    {
        // Plays one personal round as a coroutine, yielding between stages so the work spreads
        // over frames. Each yield break ends the round early. A member who dies, is saved by an
        // item, or loses the rebellion fight gets no reward, no tag changes, no story entry and no
        // roundNum increment.
        bool isStory = false;
        // The starting gold and gene-lock levels are kept so later steps can tell whether either
        // rose this round and mark the round as story-worthy.
        int basic_gold_level = (int)npcGoldLevel;
        int basic_GNL_level = (int)npcGNL;
        float rewardLevel = 0;
        // The int Range gives 0 to 99, so >90 passes on 91 to 99, a 9% chance, and a second 9%
        // roll makes it 2. Each step doubles both the win chance and the reward through
        // 2^rewardLevel.
        if (Random.Range(0, 100) > 90)
        {
            rewardLevel++;
            if (Random.Range(0,100)>90)
            {
                rewardLevel++;
            }
        }

        GNL = NextButton.Instance.GNL;     //刷新基因锁概率
        NPCRecord = "";     //清空战斗记录
        // This header uses npcPower before GetNPCPower recomputes it below, so it shows the value
        // from the last recomputation.
        NPCRecord += "场景名：" + film.HorrorFilmname + "\n难度：" + difficulty.ToString("f2") + "\n该场战斗力：" + npcPower.ToString("f2") + "\n该场基因锁：" + npcGNL.ToString() + "\n\n";
        string RoundRecord = RecordAdd(film);
        yield return 0;
        // GetNPCPower returns power scaled by team, personal and profession power modifiers. The
        // next line then scales it by the profession's factor for this film type; a factor of 0.2
        // turns 100 into 120.
        float winPoint = GetNPCPower();     //打分
        //类型修正
        winPoint += winPoint * npcGoldType.horrorFilmTypeParameters[(int)film.horrorType];

        //科幻类
        if(Effect[0] && film.horrorType == HorrorFilm.horrorFilmType.科幻侧)
        {
            // Effect[0] gives ×1.1 in sci-fi films and Effect[4] gives ×1.5 in apocalypse films.
            // Both multiply the value after the type correction.
            winPoint *= 1.1f;
        }
        //末世
        if(Effect[4] && film.horrorType ==HorrorFilm.horrorFilmType.末世侧)
        {
            winPoint *= 1.5f;
        }
        // A cooperative team adds its surplus power as a flat amount. A dark-forest team
        // multiplies by 1 + assistPoint × 1.5, so an assistPoint of 0.2 gives ×1.3.
        if (myTeam.teamType == TeamMain.TeamType.合作类团队)
        {
            NPCRecord += NPCName + "受到了" + myTeam.superfluousNPCNames + "的帮助。\n\n";
            winPoint += myTeam.superfluousPower;
        }
        else if (myTeam.teamType == TeamMain.TeamType.黑暗森林团队)
        {
            winPoint += winPoint * npcGoldType.assistPoint * 1.5f;
        }
        // Converts power into a chance. Example: power 20, difficulty 100, no reward step and live
        // point 1.0 give 20/100 × 0.6 = 0.12. Power 100 at difficulty 50 with live point 1.2 gives
        // 1.44 before the clamp.
        winPoint = winPoint / difficulty * 0.6f * Mathf.Pow(2, rewardLevel) * GetNPCLivePoint();
        // The chance is clamped to 0.05 at least and maxWinPoint at most, so even a very weak
        // member keeps a 5% chance.
        winPoint = winPoint > maxWinPoint ? maxWinPoint : winPoint;
        winPoint = winPoint < 0.05f ? 0.05f : winPoint;
        if(isProtect)
        {
            // Protection and the hidden bonus are added after the clamp, so 0.3 becomes 0.9 with
            // protection. At 1 or more, the failure test in SettleDeath, a roll in 0 to 1 that
            // must exceed winPoint, cannot pass.
            winPoint += 0.6f;
        }
        winPoint += hideEXLievPoint;
        // A rebellion needs a farming team, the member holding specialTag[0], raw power at least
        // 40% of NPC[0]'s, and the member not being NPC[0] itself.
        if(myTeam.teamType == TeamMain.TeamType.养殖团队 && npcTag.Contains(NPCTagList.Instance.specialTag[0]) && npcPower >= myTeam.NPC[0].npcPower*0.4f && this != myTeam.NPC[0])
        {
            myTeam.teamRecord += "——————\n" + GetNPCName() + "决定在这里反抗养殖者\n\n";
            NPCRecord += GetNPCName() + "决定在这里反抗养殖者\n\n";
            int[] result = CombatProcessor.Instance.CombatDecision(this, myTeam.NPC[0], myTeam.nowHorrorFilm);
            myTeam.teamRecord += CombatProcessor.Instance.record + "\n\n";
            NPCRecord += CombatProcessor.Instance.record + "\n\n";
            // Both result entries at 0 means both combatants fell. Entry 1 (this member) alone at
            // 0 ends this member's round. Entry 2 (the farmer) alone at 0 lets the round continue.
            if(result[1] == 0 && result[2] == 0)
            {
                myTeam.teamRecord += GetNPCName() + "在" + film.HorrorFilmname + "中，全力与养殖者相战，最终和" + myTeam.NPC[0].GetNPCName() + "同归于尽。\n——————\n\n";
                yield break;
            }
            else if(result[1] == 0)
            {
                myTeam.NPC[0].NPCRecord += GetNPCName() + "妄想反抗，被" + myTeam.NPC[0].GetNPCName() + "随手干掉了。\n\n";
                myTeam.teamRecord += GetNPCName() + "在反抗养殖者的过程中倒下了。\n——————\n\n";
                yield break;
            }
            else if(result[2] == 0)
            {
                NPCRecord += GetNPCName() + "击败了养殖者" + myTeam.NPC[0].GetNPCName() + "成为了【传奇挑战者】\n——————\n\n";
                myTeam.teamRecord += GetNPCName() + "击败了养殖者" + myTeam.NPC[0].GetNPCName() + "成为了【传奇挑战者】\n——————\n\n";
            }
        }
        yield return 0;
        // SettleDeath updates RoundRecord, the starting gene-lock level and isStory through ref.
        // It returns false when the round must stop here.
        if (!SettleDeath(winPoint, ref RoundRecord,film,ref basic_GNL_level,ref isStory))
            yield break;

        yield return 0;
        //奖励
        turnGold = difficulty * Mathf.Pow(2, rewardLevel);
        turnGold *= GetNPCGoldPoint() / 6f;
        AddGold(turnGold, film);
        // AddGold may raise npcGoldLevel several steps; only the first and last level are written.
        if (basic_gold_level < (int)npcGoldLevel)
        {
            RoundRecord += "他的兑换等级由" + (GoldLevel)basic_gold_level + "提升到了" + npcGoldLevel + "。";
            isStory = true;
        }
        yield return 0;
        //阶变
        for (int i = 0; i < npcTag.Count; i++)
        {
            // specialTag[0] is removed once the team is no longer a farming team, and its Point
            // and LiveEX are subtracted. i-- keeps the loop from skipping the element that slides
            // into this index.
            if (myTeam.teamType != TeamMain.TeamType.养殖团队 && npcTag[i] == NPCTagList.Instance.specialTag[0])
            {
                npcPowerPoint -= npcTag[i].Point[0];
                npcGNLPoint -= npcTag[i].Point[1];
                npcLivePoint -= npcTag[i].Point[2];
                npcGoldPoint -= npcTag[i].Point[3];
                EXnpcLivePoint -= npcTag[i].LiveEX;
                npcTag.RemoveAt(i);
                NPC_image.color = Color.white;
                i--;
                continue;
            }
            // specialTag[18] promotes to nextLevel[0] from round 5. The new level's values are
            // added and the old level's values stay. The promoted tag is no longer specialTag[18],
            // so this runs once.
            if(npcTag[i] == NPCTagList.Instance.specialTag[18] && roundNum >= 5)
            {
                npcTag[i] = npcTag[i].nextLevel[0];
                npcPowerPoint += npcTag[i].Point[0];
                npcGNLPoint += npcTag[i].Point[1];
                npcLivePoint += npcTag[i].Point[2];
                npcGoldPoint += npcTag[i].Point[3];
                EXnpcLivePoint += npcTag[i].LiveEX;
                NPCRecord += npcTag[i].tagUPIntroduce + "\n\n";
            }
            // specialTag[19] promotes only from round 38 and at gene-lock 四阶基因锁心魔 or higher, which
            // relies on the enum's ordering.
            if (npcTag[i] == NPCTagList.Instance.specialTag[19] && roundNum >= 38 && npcGNL >= GNLType.四阶基因锁心魔)
            {
                npcTag[i] = npcTag[i].nextLevel[0];
                npcPowerPoint += npcTag[i].Point[0];
                npcGNLPoint += npcTag[i].Point[1];
                npcLivePoint += npcTag[i].Point[2];
                npcGoldPoint += npcTag[i].Point[3];
                EXnpcLivePoint += npcTag[i].LiveEX;
                NPCRecord += npcTag[i].tagUPIntroduce + "\n\n";
            }
            // Any tag with a next level can upgrade with chance UpPoint to a random next level.
            // The new level's modifiers are added on top, as with the fixed promotions above.
            if (npcTag[i].nextLevel.Length != 0 && Random.Range(0f, 1f) <= npcTag[i].UpPoint)
            {
                npcTag[i] = npcTag[i].nextLevel[Random.Range(0, npcTag[i].nextLevel.Length)];
                npcPowerPoint += npcTag[i].Point[0];
                npcGNLPoint += npcTag[i].Point[1];
                npcLivePoint += npcTag[i].Point[2];
                npcGoldPoint += npcTag[i].Point[3];
                EXnpcLivePoint += npcTag[i].LiveEX;
                // The comparison includes the quote marks, so it matches only a tag whose name
                // carries them. Such an upgrade makes the team cooperative.
                if (npcTag[i].tagName == "\"队长\"")
                {
                    myTeam.teamType = TeamMain.TeamType.合作类团队;
                }
                // Holding specialTag[7] to [10] lifts maxWinPoint to at least 0.94, 0.97, 0.99 or
                // 1.00; each check only raises it. These checks run only when some tag upgraded in
                // this pass.
                if (npcTag.Contains(NPCTagList.Instance.specialTag[7]))
                {
                    maxWinPoint = maxWinPoint > 0.94f ? maxWinPoint : 0.94f;
                }
                if (npcTag.Contains(NPCTagList.Instance.specialTag[8]))
                {
                    maxWinPoint = maxWinPoint > 0.97f ? maxWinPoint : 0.97f;
                }
                if (npcTag.Contains(NPCTagList.Instance.specialTag[9]))
                {
                    maxWinPoint = maxWinPoint > 0.99f ? maxWinPoint : 0.99f;
                }
                if (npcTag.Contains(NPCTagList.Instance.specialTag[10]))
                {
                    maxWinPoint = maxWinPoint > 1.00f ? maxWinPoint : 1.00f;
                }
                if (npcTag[i].tagName == "智者_凡人的智慧" | npcTag[i].tagName == "队长" | npcTag[i].tagName.IndexOf("修真") >= 0)
                {
                    transform.GetChild(0).GetComponent<Image>().color = Color.red;
                }
                NPCRecord += npcTag[i].tagUPIntroduce + "\n\n";
                RoundRecord += npcTag[i].tagUPIntroduce + "\n\n";
            }
        }
        yield return 0;
        //人物故事
        NPCRecord += RoundRecord;
        // Only rounds in which the gene-lock or exchange level rose are written into the long-term
        // story; the round record is always kept.
        if (isStory)
            NPCStory += "在第" + roundNum + "场轮回世界《" + film.HorrorFilmname + "》中，" + RoundRecord + "\n\n";
        yield return 0;
        // NextButton is told the current level, and then the card is refreshed. roundNum rises
        // last, so the story line above still shows this round's number.
        AddGNLList();
        UpdateMyPanel();
        roundNum++;
        yield return 0;
    }
    public bool SettleDeath(float winPoint, ref string RoundRecord, HorrorFilm film,ref int basic_GNL_level, ref bool isStory)
    {
        // Precedence means only the team term is scaled by potential, and the profession
        // allsp_GoldType[1] ignores it. Example: personal 0.02, team 0.1 and potential 0.4 give 1
        // + 0.02 + 0.04 = 1.06.
        float chongdongPoint = 1 + npcGNLPoint + (npcGoldType == NextButton.Instance.npcGoldTypeList.allsp_GoldType[1] ? 0 : myTeam.teamGNLPoint) * npcPotential;
        // Example: a table entry of 0.15 and potential 0.4 give 0.15 + 0.0057 ≈ 0.156, then × 1.06
        // ≈ 0.165.
        float gnlPoint = GNL[(int)npcGNL] + npcPotential / 70;
        gnlPoint *= chongdongPoint;

        //健康值+7彩
        if (Effect[5])
        {
            // Effect[5] takes 0 to 3 health before the roll. Health at or below zero is acted on
            // only inside the failure branch below.
            int chaosDamage = Random.Range(0, 4);
            health -= chaosDamage;
            NPCStory += "因为混沌的武器受到了" + chaosDamage + "伤害";
        }

        // A roll above winPoint means the round went badly; otherwise the member heals and may
        // advance.
        if (Random.Range(0f, 1f) > winPoint)
        {
            // Under pressure, the level-up chance is capped at 0.25, and there is no step beyond
            // 四阶基因锁进阶.
            gnlPoint = gnlPoint > 0.25f ? 0.25f : gnlPoint;
            if (Random.Range(0f, 1f) <= gnlPoint && npcGNL < GNLType.四阶基因锁进阶)
            {
                npcGNL++;
                NPCRecord += NPCName + "在" + film.HorrorFilmname + "中,经历了巨大的危险，险些难以通过，" +
                    "但这也是一种机遇，在这种压力下，进入了" + npcGNL + "\n\n";
                RoundRecord += "在这一场中,经历了巨大的危险，险些难以通过，" +
                    "但这也是一种机遇，在这种压力下，进入了" + npcGNL + "\n\n";
                GNLUpdata(npcGNL);
            }
            else if (Effect[6] && Random.Range(0f, 1f) <= 0.15f)
            {
                NPCStory += "剑切如风，躲避了伤害";
            }
            else
            {
                // Damage doubles with each film difficulty level: level 2 gives 2^3 = 8.
                // Effect[14] halves it to 4, and Effect[15] then applies integer ×7/10, giving 2.
                int damage = (int)Mathf.Pow(2, film.difficultyLevel + 1);
                if (Effect[14])
                    damage /= 2;
                if (Effect[15])
                    damage = damage * 7 / 10;
                health -= damage;
                // Effect[20] heals 1 to 4 right after the hit, capped at healthMax, which can lift
                // a lethal hit above zero.
                if(Effect[20])
                {
                    health += Random.Range(1, 5);
                    health = health > healthMax ? healthMax : health;
                }
            }
            // At zero health a last level-up chance is capped at 0.1. Then protective items are
            // tried in the order 23, 22, 21, and only after them does death come.
            if (health <= 0)
            {
                gnlPoint = gnlPoint > 0.1f ? 0.1f : gnlPoint;
                if (Random.Range(0f, 1f) <= gnlPoint && npcGNL < GNLType.四阶基因锁进阶)
                {
                    npcGNL++;
                    NPCRecord += NPCName + "在" + film.HorrorFilmname + "中,几乎经历了死亡的磨难，距离死亡只剩一刹那，" +
                        "但是就在这绝望的深渊中，他抓住了最后的稻草，进入了" + npcGNL + "并且活了下来。\n\n";
                    RoundRecord += "在这一场中,几乎经历了死亡的磨难，距离死亡只剩一刹那，" +
                        "但是就在这绝望的深渊中，他抓住了最后的稻草，进入了" + npcGNL + "并且活了下来。\n\n";
                    GNLUpdata(npcGNL);
                }
                else if(Effect[23])
                {
                    for (int i = 0; i < 6; i++)
                    {
                        equipmentPoints[i] = 0;
                        equipmentPointsGrowing[i] = 0;
                        equipmentPointsInfluence[i] = 0;
                    }
                    for (int i = 0; i < 5; i++)
                        equipment[i] = null;
                    for (int i = 0; i < 25; i++)
                        Effect[i] = false;
                    NPCStory +="在本场死去了，但是由于七彩石的保护，存活了下来。牺牲了一些潜力\n\n";
                    npcPotential -= 0.05f;
                    health = 1;
                    if(npcPotential <0)
                    {
                        NPCStory += "虽然保护他活了下来，但是潜力已经连维持生存都不行了，就此死亡\n\n";
                        NPCDie();
                        return false;
                    }
                    // Returning false after a rescue ends the round in NextRound, so a rescued
                    // member earns no reward that round.
                    return false;
                }
                else if(Effect[22])
                {
                    for (int i = 0; i < 6; i++)
                    {
                        equipmentPoints[i] = 0;
                        equipmentPointsGrowing[i] = 0;
                        equipmentPointsInfluence[i] = 0;
                    }
                    for (int i = 0; i < 5; i++)
                        equipment[i] = null;
                    for (int i = 0; i < 25; i++)
                        Effect[i] = false;
                    NPCStory += "在本场死去了，但是由于生命宝石的保护，存活了下来，保留了一丝希望\n\n";
                    health = 1;
                    // Effect[22] leaves the member at 1 health. Effect[21] below restores full
                    // health instead.
                    return false;
                }
                else if(Effect[21])
                {
                    for (int i = 0; i < 6; i++)
                    {
                        equipmentPoints[i] = 0;
                        equipmentPointsGrowing[i] = 0;
                        equipmentPointsInfluence[i] = 0;
                    }
                    for (int i = 0; i < 5; i++)
                        equipment[i] = null;
                    for (int i = 0; i < 25; i++)
                        Effect[i] = false;
                    NPCStory += "在本场死去了，但是由于重生黑曜石的保护，存活了下来，并回复满了状态，不过装备都丢失了\n\n";
                    health = healthMax;
                    return false;
                }
                else
                {
                    NPCDie();
                    return false;
                }
            }
        }
        else
        {
            // A passed round heals (int)1.5^(level+1): level 0 heals 1 and level 3 heals (int)5.06
            // = 5, capped at healthMax.
            health += (int)Mathf.Pow(1.5f, (int)npcGNL + 1);
            health = health > healthMax ? healthMax : health;
            if (npcGNL < GNLType.四阶基因锁进阶)
            {
                // The chance is recomputed without the caps from the failure branch and then
                // halved. Example: 0.165 gives 0.0825.
                gnlPoint = (GNL[(int)npcGNL] + npcPotential / 70) * chongdongPoint;
                if (Random.Range(0f, 1f) <= gnlPoint / 2)
                {
                    npcGNL++;
                    NPCRecord += NPCName + "在" + film.HorrorFilmname + "中进入了" + npcGNL + "\n\n";
                    RoundRecord += "在这一场中，他到达了" + npcGNL + "，这带给他巨大的收益和战力提升。";
                    GNLUpdata(npcGNL);
                }
            }
        }
        // isStory is set only when the level rose, whether by pressure, near death or success.
        if (basic_GNL_level < (int)npcGNL)
        {
            isStory = true;
        }

        return true;
    }
    public bool SettleDeath(float winPoint, HorrorFilm film)
    {
        // Team-battle variant without the round record. Differences from the personal version: a
        // near-death promotion sets health to 1, an item rescue falls through to return true, and
        // a passed round heals (int)1.5^level, so level 0 heals 1 and level 3 heals 3.
        float chongdongPoint = 1 + npcGNLPoint + (npcGoldType == NextButton.Instance.npcGoldTypeList.allsp_GoldType[1] ? 0 : myTeam.teamGNLPoint) * npcPotential;
        float gnlPoint = GNL[(int)npcGNL] + npcPotential / 70;
        gnlPoint *= chongdongPoint;
        //健康值+7彩
        if (Effect[5])
        {
            int chaosDamage = Random.Range(0, 4);
            health -= chaosDamage;
            NPCStory += "因为混沌的武器受到了" + chaosDamage + "伤害";
        }
        if (Random.Range(0f, 1f) > winPoint)
        {
            gnlPoint = gnlPoint > 0.25f ? 0.25f : gnlPoint;
            if (Random.Range(0f, 1f) <= gnlPoint)
            {
                npcGNL++;
                NPCRecord += NPCName + "在" + film.HorrorFilmname + "中,经历了巨大的危险，险些难以通过，" +
                    "但这也是一种机遇，在这种压力下，进入了" + npcGNL + "\n\n";
                GNLUpdata(npcGNL);
            }
            else if (Effect[6] && Random.Range(0f, 1f) <= 0.15f)
            {
                NPCStory += "剑切如风，躲避了伤害";
            }
            else
            {
                int damage = (int)Mathf.Pow(2, film.difficultyLevel + 1);
                if (Effect[14])
                    damage /= 2;
                if (Effect[15])
                    damage = damage * 7 / 10;
                health -= damage;
                if (Effect[20])
                {
                    health += Random.Range(1, 5);
                    health = health > healthMax ? healthMax : health;
                }
            }
            if (health <= 0)
            {
                gnlPoint = gnlPoint > 0.1f ? 0.1f : gnlPoint;
                if (Random.Range(0f, 1f) <= gnlPoint)
                {
                    npcGNL++;
                    NPCRecord += NPCName + "在" + film.HorrorFilmname + "的团战中,几乎经历了死亡的磨难，距离死亡只剩一刹那，" +
                        "但是就在这绝望的深渊中，他抓住了最后的稻草，进入了" + npcGNL + "并且活了下来。\n\n";
                    // Health is set to 1 because GNLUpdata's health bonus alone may not lift a
                    // deeply negative value above zero.
                    health = 1;
                    GNLUpdata(npcGNL);
                }
                else if (Effect[23])
                {
                    for (int i = 0; i < 6; i++)
                    {
                        equipmentPoints[i] = 0;
                        equipmentPointsGrowing[i] = 0;
                        equipmentPointsInfluence[i] = 0;
                    }

                    for (int i = 0; i < 5; i++)
                    {
                        equipment[i] = null;
                    }

                    for (int i = 0; i < 25; i++)
                        Effect[i] = false;
                    NPCStory += "在团战中，本场死去了，但是由于七彩石的保护，存活了下来。牺牲了一些潜力\n\n";
                    npcPotential -= 0.05f;
                    health = 1;
                    // Only a negative potential after the 0.05 cost ends in death; otherwise
                    // execution reaches the final return true.
                    if (npcPotential < 0)
                    {
                        NPCStory += "虽然保护他活了下来，但是潜力已经连维持生存都不行了，就此死亡\n\n";
                        NPCDie();
                        return false;
                    }
                }
                else if (Effect[22])
                {
                    for (int i = 0; i < 6; i++)
                    {
                        equipmentPoints[i] = 0;
                        equipmentPointsGrowing[i] = 0;
                        equipmentPointsInfluence[i] = 0;
                    }
                    for (int i = 0; i < 5; i++)
                        equipment[i] = null;
                    for (int i = 0; i < 25; i++)
                        Effect[i] = false;
                    NPCStory += "在本场死去了，但是由于生命宝石的保护，存活了下来，保留了一丝希望\n\n";
                    health = 1;
                }
                else if (Effect[21])
                {
                    for (int i = 0; i < 6; i++)
                    {
                        equipmentPoints[i] = 0;
                        equipmentPointsGrowing[i] = 0;
                        equipmentPointsInfluence[i] = 0;
                    }
                    for (int i = 0; i < 5; i++)
                        equipment[i] = null;
                    for (int i = 0; i < 25; i++)
                        Effect[i] = false;
                    NPCStory += "在本场死去了，但是由于重生黑曜石的保护，存活了下来，并回复满了状态，不过装备都丢失了\n\n";
                    health = healthMax;
                }
                else
                {
                    NPCDie();
                    return false;
                }
            }
        }
        else
        {
            // The exponent here is the level itself, without the +1 that the personal and group
            // versions use.
            health += (int)Mathf.Pow(1.5f, (int)npcGNL);
            health = health > healthMax ? healthMax : health;
            if (npcGNL < GNLType.四阶基因锁进阶)
            {
                gnlPoint = (GNL[(int)npcGNL] + npcPotential / 70) * chongdongPoint;
                if (Random.Range(0f, 1f) <= gnlPoint / 2)
                {
                    npcGNL++;
                    NPCRecord += NPCName + "在" + film.HorrorFilmname + "中进入了" + npcGNL + "\n\n";
                    GNLUpdata(npcGNL);
                }
            }
        }

        return true;
    }
    public bool SettleDeath(float winPoint, HorrorFilm film,Group enemyGroup)
    {
        // Group-battle variant. It names the attacking enemy in every message and credits a death
        // to the enemy's team through NPCDie(TeamMain). The chance and damage logic matches the
        // team variant.
        float chongdongPoint = 1 + npcGNLPoint + (npcGoldType == NextButton.Instance.npcGoldTypeList.allsp_GoldType[1] ? 0 : myTeam.teamGNLPoint) * npcPotential;
        NPCMain attacker = enemyGroup.GetAttacker();
        // GetAttacker can come back empty. A placeholder named for area damage stands in so the
        // messages below can still print a name.
        if(attacker == null)
        {
            attacker = new NPCMain();
            attacker.NPCName = "不明aoe";
        }
        float gnlPoint = GNL[(int)npcGNL] + npcPotential / 70;
        gnlPoint *= chongdongPoint;
        //健康值+7彩
        if (Effect[5])
        {
            int chaosDamage = Random.Range(0, 4);
            health -= chaosDamage;
            NPCStory += "因为混沌的武器受到了" + chaosDamage + "伤害";
        }
        if (Random.Range(0f, 1f) > winPoint)
        {
            gnlPoint = gnlPoint > 0.25f ? 0.25f : gnlPoint;
            if (Random.Range(0f, 1f) <= gnlPoint)
            {
                npcGNL++;
                // Messages use the attacker's slot 0 equipment when present; otherwise they fall
                // back to the bare-hand wording.
                NPCRecord += NPCName + "在" + film.HorrorFilmname + "和" + enemyGroup.team.team.teamName + "的团战中,经历了巨大的危险，险些被" + attacker.GetNPCName() +"的"+ (attacker.equipment[0] ? attacker.equipment[0]+"下":"手下") + "重创，" +
                    "但这也是一种机遇，在这种压力下，进入了" + npcGNL + "\n\n";
                // Unlike the other variants, the pressure promotion here also sets health to 1.
                health = 1;
                GNLUpdata(npcGNL);
            }
            else if (Effect[6] && Random.Range(0f, 1f) <= 0.15f)
            {
                NPCStory += "剑切如风，躲避了伤害";
            }
            else
            {
                int damage = (int)Mathf.Pow(2, film.difficultyLevel + 1);
                if (Effect[14])
                    damage /= 2;
                if (Effect[15])
                    damage = damage * 7 / 10;
                health -= damage;
                if (Effect[20])
                {
                    health += Random.Range(1, 5);
                    health = health > healthMax ? healthMax : health;
                }
            }
            if (health <= 0)
            {
                gnlPoint = gnlPoint > 0.1f ? 0.1f : gnlPoint;
                if (Random.Range(0f, 1f) <= gnlPoint)
                {
                    npcGNL++;
                    NPCRecord += NPCName + "在" + film.HorrorFilmname + "和" + enemyGroup.team.team.teamName + "的团战中,经历了巨大的危险，险些倒在" + attacker.GetNPCName() + "的"+ (attacker.equipment[0] ? attacker.equipment[0] + "下" : "手下") + "，" +
                        "他抓住了最后的稻草，进入了" + npcGNL + "并且活了下来。\n\n";
                    GNLUpdata(npcGNL);
                }
                else if (Effect[23])
                {
                    for (int i = 0; i < 6; i++)
                    {
                        equipmentPoints[i] = 0;
                        equipmentPointsGrowing[i] = 0;
                        equipmentPointsInfluence[i] = 0;
                    }

                    for (int i = 0; i < 5; i++)
                    {
                        equipment[i] = null;
                    }

                    for (int i = 0; i < 25; i++)
                        Effect[i] = false;
                    NPCStory += "在" + film.HorrorFilmname + "和" + enemyGroup.team.team.teamName + "的团战中,死在了" + attacker.GetNPCName() + "的"+ (attacker.equipment[0] ? attacker.equipment[0] + "下" : "手下") + "，但是由于七彩石的保护，存活了下来。牺牲了一些潜力\n\n";
                    npcPotential -= 0.05f;
                    health = 1;
                    if (npcPotential < 0)
                    {
                        NPCStory += "虽然保护他活了下来，但是潜力已经连维持生存都不行了，就此死亡\n\n";
                        NPCDie(enemyGroup.team.team);
                        return false;
                    }
                }
                else if (Effect[22])
                {
                    for (int i = 0; i < 6; i++)
                    {
                        equipmentPoints[i] = 0;
                        equipmentPointsGrowing[i] = 0;
                        equipmentPointsInfluence[i] = 0;
                    }
                    for (int i = 0; i < 5; i++)
                        equipment[i] = null;
                    for (int i = 0; i < 25; i++)
                        Effect[i] = false;
                    NPCStory += "在" + film.HorrorFilmname + "和" + enemyGroup.team.team.teamName + "的团战中,死在了" + attacker.GetNPCName() + "的"+ (attacker.equipment[0] ? attacker.equipment[0] + "下" : "手下") + "，但是由于生命宝石的保护，存活了下来，保留了一丝希望\n\n";
                    health = 1;
                }
                else if (Effect[21])
                {
                    for (int i = 0; i < 6; i++)
                    {
                        equipmentPoints[i] = 0;
                        equipmentPointsGrowing[i] = 0;
                        equipmentPointsInfluence[i] = 0;
                    }
                    for (int i = 0; i < 5; i++)
                        equipment[i] = null;
                    for (int i = 0; i < 25; i++)
                        Effect[i] = false;
                    NPCStory += "在" + film.HorrorFilmname + "和" + enemyGroup.team.team.teamName + "的团战中,死在了" + attacker.GetNPCName() + "的"+ (attacker.equipment[0] ? attacker.equipment[0] + "下" : "手下") + "，但是由于重生黑曜石的保护，存活了下来，并回复满了状态，不过装备都丢失了\n\n";
                    health = healthMax;
                }
                else
                {
                    // The enemy's team is passed so the death is credited to it.
                    NPCDie(enemyGroup.team.team);
                    return false;
                }
            }
        }
        else
        {
            health += (int)Mathf.Pow(1.5f, (int)npcGNL + 1);
            health = health > healthMax ? healthMax : health;
            if (npcGNL < GNLType.四阶基因锁进阶)
            {
                gnlPoint = (GNL[(int)npcGNL] + npcPotential / 70) * chongdongPoint;
                if (Random.Range(0f, 1f) <= gnlPoint / 2)
                {
                    npcGNL++;
                    NPCRecord += "在" + film.HorrorFilmname + "和" + enemyGroup.team.team.teamName + "的团战中进入了" + npcGNL + "\n\n";
                    GNLUpdata(npcGNL);
                }
            }
        }

        return true;
    }
    //添加奖励
    public void AddGold(float _turnGold,HorrorFilm film)
    {
        // Applies every reward-time effect: a boost for the farming leader, caps against attribute
        // overgrowth, gold and exchange levels, attribute growth, tag bonuses and equipment
        // effects. npcGold keeps the capped reward, and the attribute growth uses the same value.
        if(myTeam.teamType == TeamMain.TeamType.养殖团队 && myTeam.NPC[0] == this)
        {
            _turnGold *= 1.8f;
        }
        // Example: with cap 100, a total of 150 cuts the reward to 5% and a total of 250 zeroes
        // it, since the second test also holds.
        if(GetNPCSumPoint() > Gold_max[(int)npcGNL] * npcPotential)
        {
            _turnGold *= 0.05f;
        }
        if(GetNPCSumPoint() > Gold_max[(int)npcGNL] * npcPotential*2)
        {
            _turnGold = 0;
            NPCRecord += "到达了瓶颈,暂时无法通过兑换奖励变强了\n\n";
        }
        // The reward can never exceed five times the current attribute total: with a total of 120,
        // at most 600 is kept.
        if(_turnGold > GetNPCSumPoint()*5)
        {
            _turnGold = GetNPCSumPoint() * 5;
            NPCRecord += "虽然在该场中获取了大量的奖励，但是一次性获得过多的力量会无法消化，" +
                GetNPCName() + "只能先消化其中一部分。\n\n";
        }
        npcGold += _turnGold;
        // Above the lowest exchange level, 25% of rounds draw equipment. This happens before the
        // level loop, so the draw uses the level from before this reward.
        if (npcGoldLevel > GoldLevel.E)
        {
            if(Random.Range(0,100) < 25)
            {
                GetRandomEquipment();
            }
        }
        for(int i = 0; i < 6; i++)
        {
            // Growth sums the personal, profession and equipment rates. Example: reward 6 with
            // rates 1.0 + 0.2 + 0 gives 6 × 1.2 × 0.8..1.4 = 5.76 to 10.08 points.
            points[i] += _turnGold * (pointsGrowing[i] + npcGoldType.pointsGrowing[i] + equipmentPointsGrowing[i]) * UnityEngine.Random.Range(0.8f, 1.4f);
        }
        // Cultivation tag 11 adds (int)(400 × 0.9..1.1), 360 to 440, to each attribute while raw
        // power is at most 60000.
        if (npcTag.Contains(NPCTagList.Instance.specialTag[11]) && npcPower <= 60000)
        {
            NPCRecord += "修真进入大乘，日积月累获得属性：\n";
            for (int i = 0; i < 6; i++)
            {
                int y = (int)(400 * Random.Range(0.9f, 1.1f));
                points[i] += y;
                NPCRecord += ((PointName)i).ToString() + ":" + y + "点";
            }
        }
        else if (npcTag.Contains(NPCTagList.Instance.specialTag[11]) && npcPower >=  60000 && myTeam.myTeamResolution.zzd_chengxian)
        {
            // At 60000 or more, with the resolution, the tag turns into a later level.
            // Non-negative goodness picks nextLevel 0 to 2 and negative goodness picks 3 or 4, so
            // nextLevel needs at least five entries.
            int r = npcTag.FindIndex(p=>
            {
                if(p == NPCTagList.Instance.specialTag[11])
                {
                    return true;
                }
                return false;
            });
            if(goodness >= 0)
            {
                npcTag[r] = npcTag[r].nextLevel[Random.Range(0, 3)];
            }
            else
            {
                npcTag[r] = npcTag[r].nextLevel[Random.Range(3, 5)];
            }
            npcPowerPoint += npcTag[r].Point[0];
            npcGNLPoint += npcTag[r].Point[1];
            npcLivePoint += npcTag[r].Point[2];
            npcGoldPoint += npcTag[r].Point[3];
            npcPower += npcTag[r].PowerAdd;
            EXnpcLivePoint += npcTag[r].LiveEX;
        }
        // Tags 12 or 15 add 1350 to 1650 per attribute; tags 13, 14 or 16 below add 585 to 715.
        // Both stop once raw power passes 1000000, and a member holding both groups gets both.
        if((npcTag.Contains(NPCTagList.Instance.specialTag[12]) || npcTag.Contains(NPCTagList.Instance.specialTag[15])) && npcPower <= 1000000)
        {
            NPCRecord += "入道后，从天地之间获得属性：\n";
            for (int i = 0; i < 6; i++)
            {
                int y = (int)(1500 * Random.Range(0.9f, 1.1f));
                points[i] += y;
                NPCRecord += ((PointName)i).ToString() + ":" + y + "点";
            }
        }
        if ((npcTag.Contains(NPCTagList.Instance.specialTag[13])|| npcTag.Contains(NPCTagList.Instance.specialTag[14]) || npcTag.Contains(NPCTagList.Instance.specialTag[16])) && npcPower <= 1000000)
        {
            NPCRecord += "入道后，从天地之间获得属性：\n";
            for (int i = 0; i < 6; i++)
            {
                int y = (int)(650 * Random.Range(0.9f, 1.1f));
                points[i] += y;
                NPCRecord += ((PointName)i).ToString() + ":" + y + "点";
            }
        }
        // Example with the inline table at index 0: 60 gold pays 24 and rises, then 36 pays 30 and
        // rises again, leaving 6. Each rise made while still on the first special profession
        // triggers GetProfession.
        while (npcGold >= goldLvelNeed[(int)npcGoldLevel])
        {
            if(npcGoldType == NextButton.Instance.npcGoldTypeList.allsp_GoldType[0])
            {
                GetProfession(Random.Range(0, NextButton.Instance.npcGoldTypeList.allGoldType.Length));
            }
            npcGold -= goldLvelNeed[(int)npcGoldLevel];
            npcGoldLevel++;
            // Only odd levels and every level from S1 up are written to the record, to keep the log
            // short.
            if((int)npcGoldLevel % 2 == 1 || npcGoldLevel >= GoldLevel.S1)
            {
                NPCRecord += NPCName + "在经历了" + film.HorrorFilmname + "后，兑换到达了" + npcGoldLevel + "\n\n";
            }
        }
        // Fishing effects: Effect[1] adds 1 to 9 to one random attribute half the time, and
        // Effect[2] and Effect[8] add 1 to 39. Effect[8] also has a 3% chance of a level-3
        // equipment draw.
        if(Effect[1] && Random.Range(0f,1f) <= 0.5f)
        {
            int i = Random.Range(1, 10);
            points[Random.Range(0, 6)] += i;
            NPCRecord += "钓鱼王钓起了" + i + "点属性\n\n";
        }
        if (Effect[2] && Random.Range(0f, 1f) <= 0.5f)
        {
            int i = Random.Range(1, 40);
            points[Random.Range(0, 6)] += i;
            NPCRecord += "金色鱼竿钓起了" + i + "点属性\n\n";
        }
        if (Effect[8] && Random.Range(0f, 1f) <= 0.5f)
        {
            int i = Random.Range(1, 40);
            points[Random.Range(0, 6)] += i;
            NPCRecord += "炸鱼王炸出了" + i + "点属性\n\n";
        }
        if (Effect[8] && Random.Range(0f, 1f) <= 0.03f)
        {
            GetRandomEquipment(3);
            NPCRecord += "炸鱼王炸到了一把A级装备\n\n";
        }
        // Effect[3] adds 1 to 48 to all six attributes; Effect[7] adds 51 to 198 to all six.
        if(Effect[3])
        {
            int i = Random.Range(1, 49);
            for(int l=0;l < 6; l++)
            {
                points[l] += i;
            }
            NPCRecord += "诸神黄昏：全属性加" + i + "\n\n";
        }
        if(Effect[7])
        {
            int i = Random.Range(51, 199);
            for(int n = 0; n < 6; n++)
            {
                points[n] += i;
            }
            NPCRecord += "黄昏的末日：全属性加" + i + "\n\n";
        }
        if(Effect[11])
        {
            points[5] += 10;
            NPCRecord += "精神意志给予了10点精神力\n\n";
        }
        if(Effect[12])
        {
            points[4] += Random.Range(1, 100);
            NPCRecord += "元素觉醒给予了大量能量强度\n\n";
        }
        if(Effect[13])
        {
            points[5] += Random.Range(1, 100);
            NPCRecord += "精神爆发给予了大量精神力\n\n";
        }
        if(Effect[16] && Random.Range(0f,1f) <= 0.15f)
        {
            npcPotential += 0.01f;
            NPCRecord += "噬魂灵柩吸取了些许潜力\n\n";
        }
        if(Effect[17])
        {
            for(int i = 0; i < 6;i++)
            {
                points[i] += 1;
            }
        }
        if(Effect[18] && Random.Range(0f,1f) <= 0.3f)
        {
            // Effect[18] adds 1 health in 30% of rounds, but only if that does not pass healthMax.
            health = health + 1 > healthMax ? health : health + 1;
        }
        if(Effect[19])
        {
            // A negative mainPoint means the profession has no main attribute. Effect[19] (1 to
            // 49) and Effect[24] (150 to 299) then go to a random attribute.
            if(npcGoldType.mainPoint >= 0)
            {
                points[npcGoldType.mainPoint] += Random.Range(1, 50);
            }
            else
            {
                points[Random.Range(0, 6)] += Random.Range(1, 50);
            }
        }
        if(Effect[24])
        {
            if (npcGoldType.mainPoint >= 0)
            {
                points[npcGoldType.mainPoint] += Random.Range(150, 300);
            }
            else
            {
                points[Random.Range(0, 6)] += Random.Range(150, 300);
            }
        }
    }
    //获取一个随机的装备
    public void GetRandomEquipment()
    {
        // The target tier is (exchange level − 1) / 2 in integer math, so level 5 gives tier 2.
        // Slots are checked in a fixed order: weapon slot 0 and slot 1 first, then empty slots 2
        // to 4, then under-tier slots 2 to 4. If every slot meets the tier, nothing is drawn.
        Equipment _equipment;
        if(!equipment[0] || equipment[0].level < (((int)npcGoldLevel-1) / 2))
        {
            // The last argument halves the profession's main-point selector in integer math. Slots
            // 2, 3 and 4 all request equipment type 2.
            _equipment = NextButton.Instance.npcGoldTypeList.GetEquipment(0, ((((int)npcGoldLevel - 1) / 2)), (int)npcGoldType.mainPointSelect/2);
            AddEquipment(_equipment, 0);
        }
        else if(!equipment[1] || equipment[1].level < (((int)npcGoldLevel - 1) / 2))
        {
            _equipment = NextButton.Instance.npcGoldTypeList.GetEquipment(1, ((((int)npcGoldLevel - 1) / 2)), (int)npcGoldType.mainPointSelect/2);
            AddEquipment(_equipment, 1);
        }
        else if(!equipment[2])
        {
            _equipment = NextButton.Instance.npcGoldTypeList.GetEquipment(2, ((((int)npcGoldLevel - 1) / 2)), (int)npcGoldType.mainPointSelect/2);
            AddEquipment(_equipment, 2);
        }
        else if(!equipment[3])
        {
            _equipment = NextButton.Instance.npcGoldTypeList.GetEquipment(2, ((((int)npcGoldLevel - 1) / 2)), (int)npcGoldType.mainPointSelect/2);
            AddEquipment(_equipment, 3);
        }
        else if (!equipment[4])
        {
            _equipment = NextButton.Instance.npcGoldTypeList.GetEquipment(2, ((((int)npcGoldLevel - 1) / 2)), (int)npcGoldType.mainPointSelect/2);
            AddEquipment(_equipment, 4);
        }
        else if(equipment[2].level < (((int)npcGoldLevel - 1) / 2))
        {
            _equipment = NextButton.Instance.npcGoldTypeList.GetEquipment(2, ((((int)npcGoldLevel - 1) / 2)), (int)npcGoldType.mainPointSelect/2);
            AddEquipment(_equipment, 2);
        }
        else if (equipment[3].level < (((int)npcGoldLevel - 1) / 2))
        {
            _equipment = NextButton.Instance.npcGoldTypeList.GetEquipment(2, ((((int)npcGoldLevel - 1) / 2)), (int)npcGoldType.mainPointSelect/2);
            AddEquipment(_equipment, 3);
        }
        else if (equipment[4].level < (((int)npcGoldLevel - 1) / 2))
        {
            _equipment = NextButton.Instance.npcGoldTypeList.GetEquipment(2, ((((int)npcGoldLevel - 1) / 2)), (int)npcGoldType.mainPointSelect/2);
            AddEquipment(_equipment, 4);
        }
    }
    public void GetRandomEquipment(int level)
    {
        // Same slot order as the overload above, but with a fixed tier. AddGold calls it with 3.
        Equipment _equipment;
        if (!equipment[0] || equipment[0].level < level)
        {
            _equipment = NextButton.Instance.npcGoldTypeList.GetEquipment(0, level, (int)npcGoldType.mainPointSelect / 2);
            AddEquipment(_equipment, 0);
        }
        else if (!equipment[1] || equipment[1].level < level)
        {
            _equipment = NextButton.Instance.npcGoldTypeList.GetEquipment(1, level, (int)npcGoldType.mainPointSelect / 2);
            AddEquipment(_equipment, 1);
        }
        else if (!equipment[2])
        {
            _equipment = NextButton.Instance.npcGoldTypeList.GetEquipment(2, level, (int)npcGoldType.mainPointSelect / 2);
            AddEquipment(_equipment, 2);
        }
        else if (!equipment[3])
        {
            _equipment = NextButton.Instance.npcGoldTypeList.GetEquipment(2, level, (int)npcGoldType.mainPointSelect / 2);
            AddEquipment(_equipment, 3);
        }
        else if (!equipment[4])
        {
            _equipment = NextButton.Instance.npcGoldTypeList.GetEquipment(2, level, (int)npcGoldType.mainPointSelect / 2);
            AddEquipment(_equipment, 4);
        }
        else if (equipment[2].level < level)
        {
            _equipment = NextButton.Instance.npcGoldTypeList.GetEquipment(2, level, (int)npcGoldType.mainPointSelect / 2);
            AddEquipment(_equipment, 2);
        }
        else if (equipment[3].level < level)
        {
            _equipment = NextButton.Instance.npcGoldTypeList.GetEquipment(2, level, (int)npcGoldType.mainPointSelect / 2);
            AddEquipment(_equipment, 3);
        }
        else if (equipment[4].level < level)
        {
            _equipment = NextButton.Instance.npcGoldTypeList.GetEquipment(2, level, (int)npcGoldType.mainPointSelect / 2);
            AddEquipment(_equipment, 4);
        }
    }
    //添加装备
    public void AddEquipment(Equipment _equipment,int _location)
    {
        // The old item's stats and flags are removed first, so the totals always match what is
        // equipped. A new item then adds its own. An Effect flag shared by two items is cleared
        // when either one is removed.
        if(equipment[_location])
        {
            for(int i =0;i < 6;i++)
            {
                equipmentPoints[i] -= equipment[_location].points[i];
                equipmentPointsGrowing[i] -= equipment[_location].pointsGrowing[i];
                equipmentPointsInfluence[i] -= equipment[_location].pointsInfluence[i];
            }
            for(int i = 0; i < equipment[_location].Effect.Length; i++)
            {
                Effect[equipment[_location].Effect[i]] = false;
            }
        }
        if(_equipment)
        {
            equipment[_location] = _equipment;
            for(int i =0; i < 6; i++)
            {
                equipmentPoints[i] += _equipment.points[i];
                equipmentPointsGrowing[i] += _equipment.pointsGrowing[i];
                equipmentPointsInfluence[i] += _equipment.pointsInfluence[i];
            }
            for(int i =0;i < _equipment.Effect.Length; i++)
            {
                Effect[_equipment.Effect[i]] = true;
            }
        }
    }
    //添加基因锁队列
    public void AddGNLList()
    {
        // Reports this member's current level to NextButton's gene-lock list; NextRound calls it
        // once per finished round.
        NextButton.Instance.addGNLList((int)npcGNL);      
    }
    public void GetProfession(int n)
    {
        // Picks a random profession by index, applies the cultivation and resolution overrides,
        // and then adds the chosen profession's attributes, growth, influence and modifiers on top
        // of the current values. Repeated calls keep stacking these.
        npcGoldType = NextButton.Instance.npcGoldTypeList.allGoldType[n];
        foreach (var item in npcTag)
        {
            if (item.tagName.IndexOf("修真") >= 0)
            {
                npcGoldType = NextButton.Instance.npcGoldTypeList.zhongzhou_GoldType[0];
            }
        }

        // A cultivation tag overrides the random profession, and team resolution rolls that come
        // later override earlier ones. The last passing 15% check decides the final profession.
        if(myTeam.myTeamResolution.zzd_xiuzhenzhe && Random.Range(0,100) <= 15)
        {
            npcGoldType = NextButton.Instance.npcGoldTypeList.zhongzhou_GoldType[0];
            AddTag(NPCTagList.Instance.basicTag[NPCTagList.Instance.basicTag.Length - 1]);
        }
        if(myTeam.myTeamResolution.zzd_douyi && Random.Range(0,100) <= 15)
        {
            npcGoldType = NextButton.Instance.npcGoldTypeList.zhongzhou_GoldType[1];
        }
        if(myTeam.myTeamResolution.yzd_motuozhanshen && Random.Range(0,100) <= 15)
        {
            npcGoldType = NextButton.Instance.npcGoldTypeList.yinzhou_GoldType[0];
        }
        if(myTeam.myTeamResolution.yzd_jiufo && Random.Range(0,100) <= 15)
        {
            npcGoldType = NextButton.Instance.npcGoldTypeList.yinzhou_GoldType[1];
        }
        if (myTeam.myTeamResolution.bbd_xueren && Random.Range(0,100) <= 15)
        {
            npcGoldType = NextButton.Instance.npcGoldTypeList.beibing_GoldType[0];
        }
        if(myTeam.myTeamResolution.nyd_zhuiliezhe && Random.Range(0,100) <= 15)
        {
            npcGoldType = NextButton.Instance.npcGoldTypeList.nanyan_GoldType[0];
        }
        if(myTeam.myTeamResolution.nyd_buff && Random.Range(0,100) <= 15)
        {
            npcGoldType = NextButton.Instance.npcGoldTypeList.nanyan_GoldType[1];
        }
        if(myTeam.myTeamResolution.szd_TMxiong && Random.Range(0,100) <= 15)
        {
            npcGoldType = NextButton.Instance.npcGoldTypeList.senzhou_GoldType[0];
        }
        if(myTeam.myTeamResolution.szd_shuxiong && Random.Range(0,100) <= 15)
        {
            npcGoldType = NextButton.Instance.npcGoldTypeList.senzhou_GoldType[1];
        }
        if(myTeam.myTeamResolution.dhd_wushi && Random.Range(0,100) <= 15)
        {
            npcGoldType = NextButton.Instance.npcGoldTypeList.donghai_GoldType[0];
        }
        if (myTeam.myTeamResolution.dhd_wushidao && Random.Range(0,100) <= 15)
        {
            npcGoldType = NextButton.Instance.npcGoldTypeList.donghai_GoldType[1];
        }

        // A Gender 1 member who ends up with profession 45 or 32 from allGoldType becomes Gender
        // 2.
        if(Gender == 1)
        {
            if(npcGoldType == NextButton.Instance.npcGoldTypeList.allGoldType[45] || npcGoldType == NextButton.Instance.npcGoldTypeList.allGoldType[32])
            {
                Gender = 2;
            }
        }

        // The profession's entries 3, 4 and 5 feed this member's attributes 5, 3 and 4, so its
        // last three are ordered differently. Growth is added less 0.85: a profession growth of
        // 1.0 adds 0.15.
        points[0] += npcGoldType.points[0];
        pointsGrowing[0] += npcGoldType.pointsGrowing[0] - 0.85f;
        pointsInfluence[0] += npcGoldType.pointsInfluence[0];
        points[1] += npcGoldType.points[1];
        pointsGrowing[1] += npcGoldType.pointsGrowing[1] - 0.85f;
        pointsInfluence[1] += npcGoldType.pointsInfluence[1];
        points[2] += npcGoldType.points[2];
        pointsGrowing[2] += npcGoldType.pointsGrowing[2] - 0.85f;
        pointsInfluence[2] += npcGoldType.pointsInfluence[2];
        points[3] += npcGoldType.points[4];
        pointsGrowing[3] += npcGoldType.pointsGrowing[4] - 0.85f;
        pointsInfluence[3] += npcGoldType.pointsInfluence[4];
        points[4] += npcGoldType.points[5];
        pointsGrowing[4] += npcGoldType.pointsGrowing[5] - 0.85f;
        pointsInfluence[4] += npcGoldType.pointsInfluence[5];
        points[5] += npcGoldType.points[3];
        pointsGrowing[5] += npcGoldType.pointsGrowing[3] - 0.85f;
        pointsInfluence[5] += npcGoldType.pointsInfluence[3];
        professionPowerPoint += npcGoldType.typePowPoint;
        professionGNLPoint += npcGoldType.typeGNLPoint;
        professionLivePoint += npcGoldType.typeLivePoint;
        professionGoldPoint += npcGoldType.typeGoldPoint;
        EXProfessionLivePoint += npcGoldType.typeEXLivePoint;
        npcPotential += npcGoldType.typePotential;
        // This profession with this resolution raises the team combat die by 4.
        if(npcGoldType == NextButton.Instance.npcGoldTypeList.senzhou_GoldType[0] && myTeam.myTeamResolution.szd_TMdeliliang)
        {
            powerTeamRoll += 4;
        }
    }
    public string RecordAdd(HorrorFilm film)
    {
        // Builds the opening line of the round record. The member's role is chosen in order: team
        // leader, lone-wolf profession, main fighter, then idler. Each role draws a random line
        // from the matching list for the level band: up to 三阶基因锁, up to 四阶基因锁心魔, or above. A film
        // without its own text (isOK false) uses normalFilm's lists.
        string record = "";
        if(myTeam.leader == this)
        {
            record += NPCName + "作为队伍的带领者，";
            if (film.isOK)
            {
                if (npcGNL <= GNLType.三阶基因锁)
                {
                    record += film.PowIntroduce1[Random.Range(0, film.PowIntroduce1.Length)];
                }
                else if (npcGNL <= GNLType.四阶基因锁心魔)
                {
                    record += film.PowIntroduce2[Random.Range(0, film.PowIntroduce2.Length)];
                }
                else
                {
                    record += film.PowIntroduce3[Random.Range(0, film.PowIntroduce3.Length)];
                }
            }
            else
            {
                if (npcGNL <= GNLType.三阶基因锁)
                {
                    record += normalFilm.PowIntroduce1[Random.Range(0, normalFilm.PowIntroduce1.Length)];
                }
                else if (npcGNL <= GNLType.四阶基因锁心魔)
                {
                    record += normalFilm.PowIntroduce2[Random.Range(0, normalFilm.PowIntroduce2.Length)];
                }
                else
                {
                    record += normalFilm.PowIntroduce3[Random.Range(0, normalFilm.PowIntroduce3.Length)];
                }
            }
        }
        else if(npcGoldType == NextButton.Instance.npcGoldTypeList.allsp_GoldType[1])
        {
            record += NPCName + "作为独行者，";
            if(film.isOK)
            {
                if (npcGNL <= GNLType.三阶基因锁)
                {
                    record += film.AloneIntroduce1[Random.Range(0, film.AloneIntroduce1.Length)];
                }
                else if (npcGNL <= GNLType.四阶基因锁心魔)
                {
                    record += film.AloneIntroduce2[Random.Range(0, film.AloneIntroduce2.Length)];
                }
                else
                {
                    record += film.AloneIntroduce3[Random.Range(0, film.AloneIntroduce3.Length)];
                }
            }
            else
            {
                if (npcGNL <= GNLType.三阶基因锁)
                {
                    record += normalFilm.AloneIntroduce1[Random.Range(0, normalFilm.AloneIntroduce1.Length)];
                }
                else if (npcGNL <= GNLType.四阶基因锁心魔)
                {
                    record += normalFilm.AloneIntroduce2[Random.Range(0, normalFilm.AloneIntroduce2.Length)];
                }
                else
                {
                    record += normalFilm.AloneIntroduce3[Random.Range(0, normalFilm.AloneIntroduce3.Length)];
                }
            }
        }
        else if(npcPower / myTeam.teamPower >= 0.3f || npcPower >= 10000)
        {
            record += NPCName + "作为队伍的主战成员，";
            if (film.isOK)
            {
                if (npcGNL <= GNLType.三阶基因锁)
                {
                    record += film.Introduce1[Random.Range(0, film.Introduce1.Length)];
                }
                else if (npcGNL <= GNLType.四阶基因锁心魔)
                {
                    record += film.Introduce2[Random.Range(0, film.Introduce2.Length)];
                }
                else
                {
                    record += film.Introduce3[Random.Range(0, film.Introduce3.Length)];
                }
            }
            else
            {
                if (npcGNL <= GNLType.三阶基因锁)
                {
                    record += normalFilm.Introduce1[Random.Range(0, normalFilm.Introduce1.Length)];
                }
                else if (npcGNL <= GNLType.四阶基因锁心魔)
                {
                    record += normalFilm.Introduce2[Random.Range(0, normalFilm.Introduce2.Length)];
                }
                else
                {
                    record += normalFilm.Introduce3[Random.Range(0, normalFilm.Introduce3.Length)];
                }
            }
        }
        else
        {
            record += NPCName + "作为队伍的划水队员，";
            if (film.isOK)
            {
                if (npcGNL <= GNLType.三阶基因锁)
                {
                    record += film.NoobIntroduce1[Random.Range(0, film.NoobIntroduce1.Length)];
                }
                else if (npcGNL <= GNLType.四阶基因锁心魔)
                {
                    record += film.NoobIntroduce2[Random.Range(0, film.NoobIntroduce2.Length)];
                }
                else
                {
                    record += film.NoobIntroduce3[Random.Range(0, film.NoobIntroduce3.Length)];
                }
            }
            else
            {
                if (npcGNL <= GNLType.三阶基因锁)
                {
                    record += normalFilm.NoobIntroduce1[Random.Range(0, normalFilm.NoobIntroduce1.Length)];
                }
                else if (npcGNL <= GNLType.四阶基因锁心魔)
                {
                    record += normalFilm.NoobIntroduce2[Random.Range(0, normalFilm.NoobIntroduce2.Length)];
                }
                else
                {
                    record += normalFilm.NoobIntroduce3[Random.Range(0, normalFilm.NoobIntroduce3.Length)];
                }
            }
        }
        // The placeholders are filled last: the member's shown name, the team name, NPC[0]'s name
        // and the leader's name.
        record = record.Replace("[ME]", GetNPCName());
        record = record.Replace("[TEAM]", myTeam.teamName);
        record = record.Replace("[POW]", myTeam.NPC[0].GetNPCName());
        record = record.Replace("[DT]", myTeam.leader.GetNPCName());
        return record;
    }
    //刷新NPC面板
    public void UpdateMyPanel()
    {
        // Refreshes npcPower first, so the card shows the current raw power. The profession name
        // is looked up by gene-lock level.
        GetNPCPower();
        NPC_intorduce.text = NPCName + "   ";
        switch (Gender)
        {
            case 0:
                NPC_intorduce.text += "女";
                break;
            case 1:
                NPC_intorduce.text += "男";
                break;
            case 2:
                NPC_intorduce.text += "伪娘";
                break;
            default:
                break;
        }
        NPC_intorduce.text += "\n" + NPCIntroduce;
        NPC_property.text = "战斗力：" + (int)npcPower + "  \n" + "兑换类型：" + npcGoldType.GetName((int)npcGNL) + "  \n" + "基因锁：" + npcGNL + "  \n" + "兑换等级：" + npcGoldLevel;
        // An annotated member gets an orange panel. Only NPCDie sets the color back to white, when
        // moving an unannotated member to the common grave.
        if(NPCIntroduce != "暂无备注")
        {
            NPCPanel.color = new Color(1, 0.6f, 0, 1);
        }
    }
    //获取心灵之光
    public void GetMindLight()
    {
        // The drawn light's modifiers are added once to the running totals; only ML_Power is
        // re-added on every GetNPCPower call.
        mindLight = MindLightList.Instance.GetMindLight();
        npcGNLPoint += mindLight.ML_GNLPoint;
        npcGoldPoint += mindLight.ML_GoldPoint;
        npcLivePoint += mindLight.ML_LivePoint;
        EXnpcLivePoint += mindLight.ML_EXLivePoint;
        npcPower += mindLight.ML_Power;
    }
    //刷新生存力
    public void UpdateMyLivePoint(float difficulty)
    {
        // The preview uses the base formula only; it leaves out the reward steps, type correction,
        // protection and the hidden bonus that NextRound applies.
        float winPoint = GetNPCPower() / difficulty * 0.6f  * GetNPCLivePoint();
        // The health bar is scaled horizontally to health / healthMax and turns red at half or
        // below.
        healthImage.transform.localScale = new Vector3(health / healthMax, 1, 1);
        if (health / healthMax <= 0.5f)
        {
            healthColor.color = Color.red;
        }
        else
        {
            healthColor.color = Color.green;
        }
        winPoint = winPoint > maxWinPoint ? maxWinPoint : winPoint;
        winPoint = winPoint < 0.05f ? 0.05f : winPoint;
        // The label is red at 50% or below, green at 80% or above and yellow in between; 0.734
        // shows as 73%.
        if(winPoint <= 0.5f)
        {
            npc_LivePoint.color = Color.red;
        }
        else if(winPoint >= 0.8f)
        {
            npc_LivePoint.color = Color.green;
        }
        else
        {
            npc_LivePoint.color = Color.yellow;
        }
        npc_LivePoint.text = (winPoint * 100).ToString("f0") + "%";
        // Besides the display, this method changes team type and the love story. A lone-wolf team
        // with more than one member becomes cooperative.
        if(myTeam.teamType == TeamMain.TeamType.独狼团队 && myTeam.npcCount > 1)
        {
            myTeam.teamType = TeamMain.TeamType.合作类团队;
            myTeam.teamImage.color = Color.white;
        }
        // Without the 中州队 resolution, a member with over 1000 raw power and at least 85% of team
        // power, outside the lone-wolf profession and the listed tags, turns the team into a
        // farming team. If that member is the only one, the team becomes a lone-wolf team instead.
        if (!myTeam.myTeamResolution.zzd_zhongzhoudui && npcPower >1000 && npcPower / myTeam.teamPower >= 0.85f && npcGoldType != NextButton.Instance.npcGoldTypeList.allsp_GoldType[1] && 
            !npcTag.Contains(NPCTagList.Instance.basicTag[9]) && !npcTag.Contains(NPCTagList.Instance.basicTag[9].nextLevel[0]) && !npcTag.Contains(NPCTagList.Instance.specialTag[0])
            && !npcTag.Contains(NPCTagList.Instance.specialTag[1]) && !npcTag.Contains(NPCTagList.Instance.basicTag[4]))
        {
            myTeam.teamImage.color = Color.red;
            myTeam.teamType = TeamMain.TeamType.养殖团队;
            if(myTeam.npcCount == 1)
            {
                myTeam.teamImage.color = Color.red;
                myTeam.teamType = TeamMain.TeamType.独狼团队;
            }
        }
        // From round 3 on, 10% of calls look for a love. Each teammate of a different gender with
        // at least half this member's power passes with 25%, and the first one that passes is
        // chosen; the gender test also rules out the member itself.
        if(myLove == null && loveStatus == 0 && Random.Range(0f,1f) < 0.1f && roundNum > 2)
        {
            for (int i = 0, c = myTeam.npcCount; i < c; i++)
            {
                if (myTeam.NPC[i].Gender != Gender && myTeam.NPC[i].npcPower >= npcPower*0.5f && Random.Range(0f, 1f) <= 0.25f)
                {
                    NPCStory += GetNPCName() + "在此刻，被" + myTeam.NPC[i].GetNPCName() + "的";
                    List<string> titleList = new List<string>();
                    switch(UnityEngine.Random.Range(0, 3))
                    {
                        case 0:
                            titleList.Add("思想");
                            break;
                        case 1:
                            titleList.Add("行为习惯");
                            break;
                        case 2:
                            titleList.Add("三观");
                            break;
                    }
                    if(myTeam.NPC[i].npcPower > npcPower)
                    {
                        titleList.Add("强大");
                    }
                    if(myTeam.NPC[i].npcPower < npcPower)
                    {
                        titleList.Add("需要保护");
                    }
                    if(myTeam.NPC[i].npcTag.Contains(NPCTagList.Instance.specialTag[2]) | myTeam.NPC[i].npcTag.Contains(NPCTagList.Instance.specialTag[3])|myTeam.NPC[i].npcTag.Contains(NPCTagList.Instance.specialTag[4])|myTeam.NPC[i].npcTag.Contains(NPCTagList.Instance.specialTag[5]))
                    {
                        titleList.Add("超凡的智慧");
                    }
                    if(myTeam.NPC[i].npcTag.Contains(NPCTagList.Instance.specialTag[17]))
                    {
                        titleList.Add("如钢板一般令人安心的身材");
                    }
                    if(myTeam.NPC[i].npcTag.Contains(NPCTagList.Instance.basicTag[14]))
                    {
                        titleList.Add("不凡的美貌");
                    }
                    // The reasons are joined with commas and a final conjunction. Example: three
                    // items A, B and C print as A、B和C, and one item prints alone.
                    NPCStory += titleList[0];
                    for (int j = 1; j < titleList.Count - 1; j++)
                    {
                        NPCStory += "、" + titleList[j];
                    }
                    if(titleList.Count > 1)
                    {
                        NPCStory += "和" + titleList[titleList.Count - 1];
                    }
                    NPCStory += "所折服，爱上了";
                    switch (myTeam.NPC[i].Gender)
                    {
                        case 0:
                            NPCStory += "她。";
                            break;
                        case 1:
                            NPCStory += "他。";
                            break;
                        case 2:
                            NPCStory += "它。";
                            break;
                        default:
                            break;
                    }
                    myLove = myTeam.NPC[i];
                    loveStatus = 1;
                    NPCStory += "\n\n";
                    break;
                }
            }
        }
        // A dejected member (3) recovers to being in love (1) with 15% per call.
        if(loveStatus == 3 && Random.Range(0f,1f) < 0.15f)
        {
            NPCStory += "在感情上重新振作了起来。";
            loveStatus = 1;
        }
        if(myCompanion == null && companionStatus == 0 && myLove != null && loveStatus == 1)
        {
            // A confession is tried with 5% per call for Gender 1 and 11.5% otherwise. The
            // branches below are tried in order, and only the first that matches runs.
            if(Random.Range(0f,1f) < (Gender == 1 ?0.05f:0.115f))
            {
                NPCStory += "在第" + roundNum + "场," + GetNPCName() + "最终决定对" + myLove.GetNPCName() + "表白。";
                if(myLove.myLove == this)
                {
                    NPCStory += "两个人早就已经互相喜欢，两情相悦,最终走到了一起。";
                    myLove.NPCStory += "被" + GetNPCName() + "表白，两个人早就已经互相喜欢，两情相悦,最终走到了一起。";
                    myCompanion = myLove;
                    myCompanion.myCompanion = this;
                    companionStatus = 1;
                    myCompanion.companionStatus = 1;
                    loveStatus = 2;
                    myCompanion.loveStatus = 2;
                }
                else if(myLove.myLove == null && Random.Range(0f,1f) < 0.2f)
                {
                    NPCStory += "在强烈的攻势之下，最终喜结良缘，终成眷属。";
                    myLove.NPCStory += "被" + GetNPCName() + "表白，在激烈的攻势之下，最终选择同意。";
                    myCompanion = myLove;
                    myCompanion.myCompanion = this;
                    companionStatus = 1;
                    myCompanion.companionStatus = 1;
                    loveStatus = 2;
                    myCompanion.loveStatus = 2;
                }else if (myLove.myLove != null && Random.Range(0f, 1f) < 0.04f)
                {
                    NPCStory += "虽然对方心中已有所属，但是在攻势之下，最终成功改变了" + myLove.GetNPCName() + "的想法，走到了一起。";
                    myLove.NPCStory += "被" + GetNPCName() + "表白，虽然心中已有所属，但是在攻势之下改变了想法，走到了一起。";
                    myCompanion = myLove;
                    myCompanion.myCompanion = this;
                    myCompanion.myLove = this;
                    companionStatus = 1;
                    myCompanion.companionStatus = 1;
                    loveStatus = 2;
                    myCompanion.loveStatus = 2;
                }else if(myLove.myCompanion != null && Random.Range(0,1f) < 0.005f && npcPower > myLove.myCompanion.npcPower *5)
                {
                    NPCStory += "虽然对方已经有了伴侣，但是在各方面的努力下，最终完成了NTR，与" + myLove.GetNPCName() + "成为了伴侣。";
                    myLove.NPCStory += "被" + GetNPCName() + "表白，虽然已经有了伴侣，但在对方的各种努力下，成功被蒙骗，成为了伴侣。";
                    myLove.myCompanion.NPCStory += "被" + GetNPCName() + "NTR了。";
                    myLove.myCompanion.myLove = null;
                    myLove.myCompanion.myCompanion = null;
                    myLove.myCompanion.loveStatus = 0;
                    myLove.myCompanion.companionStatus = 2;
                    myCompanion = myLove;
                    myCompanion.myCompanion = this;
                    myCompanion.myLove = this;
                    companionStatus = 1;
                    myCompanion.companionStatus = 1;
                    loveStatus = 2;
                    myCompanion.loveStatus = 2;
                }
                else if (myCompanion == null && myLove.myCompanion == null && myLove.myLove == null && npcPower > myLove.npcPower*8 && goodness < 0 && !(myLove.npcTag.Contains(NPCTagList.Instance.specialTag[2]) | myLove.npcTag.Contains(NPCTagList.Instance.specialTag[3]) | myLove.npcTag.Contains(NPCTagList.Instance.specialTag[4]) | myLove.npcTag.Contains(NPCTagList.Instance.specialTag[5])))
                {
                    NPCStory += "虽然对方最初百般不愿意，但是在对方霸道总裁式的软磨硬泡下，最终妥协，走到了一起。";
                    myLove.NPCStory += "被" + GetNPCName() + "表白，虽然最初百般不愿意，但是在对方霸道总裁式的软磨硬泡下，最终妥协，走到了一起。";
                    myCompanion = myLove;
                    myCompanion.myCompanion = this;
                    myCompanion.myLove = this;
                    companionStatus = 1;
                    myCompanion.companionStatus = 1;
                    loveStatus = 2;
                    myCompanion.loveStatus = 2;
                }

                // If no branch paired them, the confession failed and the member becomes dejected
                // (3).
                if(myCompanion == null)
                {
                    NPCStory += "但是表白失败了……这并不是什么好结果，也让他略微有些颓废。";
                    loveStatus = 3;
                }
                NPCStory += "\n\n";
            }
        }
        // myLove is null here while loveStatus is still 1 or 3, which is treated as the loved one
        // having died. A 30% branch gives +0.15 potential and closes the matter (2); otherwise
        // +0.04 potential and status 0.
        if(myLove == null)
        {
            if(loveStatus == 1 || loveStatus == 3)
            {
                NPCStory += "在第" + roundNum + "场," + GetNPCName() + "所爱的人终究没有抵挡住轮回的世界，永远地离开了。";
                myLove = null;
                if(Random.Range(0f,1f) < 0.3f)
                {
                    NPCStory += "这使他心灰意冷，悲痛交加，从此在感情上一蹶不振……但是也正因此，他有了变强的理由。";
                    npcPotential += 0.15f;
                    loveStatus = 2;
                }
                else
                {
                    NPCStory += "这让他难过了一段时间，但最终还是站了起来，继续迈步前行。";
                    npcPotential += 0.04f;
                    loveStatus = 0;
                }
                NPCStory += "\n\n";
            }
        }
        // A lost partner gives three outcomes: 30% for +0.25 potential and status 2, then 30% of
        // the rest (21% overall) for +0.04 and status 3, and otherwise (49%) no change, with
        // status 0.
        if(myCompanion == null && companionStatus == 1)
        {
            NPCStory += "在第" + roundNum + "场," + GetNPCName() + "的恋人终究没有抵挡住轮回的世界，永远地离开了。";
            myLove = null;
            myCompanion = null;
            if(Random.Range(0f,1f) < 0.3f)
            {
                NPCStory += "这带来了前所未有的打击……但依然怀着对恋人的爱，孤独地前进。";
                npcPotential += 0.25f;
                loveStatus = 2;
                companionStatus = 0;
            }
            else if(Random.Range(0f,1f) < 0.3f)
            {
                NPCStory += "这带来了强烈的悲伤，大概要一段时间才能缓过来。";
                npcPotential += 0.04f;
                loveStatus = 3;
                companionStatus = 0;
            }
            else
            {
                NPCStory += "但是并没有带来任何心情上的影响，立刻就恢复了。";
                loveStatus = 0;
                companionStatus = 0;
            }
            NPCStory += "\n\n";
        }
    }
    public void GNLUpdata(GNLType level)
    {
        // Applies the one-time gains for arriving at the given level: attributes, gold, modifiers,
        // resolution points and equal rises to health and healthMax. Callers run it once per level
        // step after incrementing npcGNL. 四阶基因锁初级 sets maxWinPoint to 0.99 outright, while the
        // other levels only raise it.
        switch (level)
        {
            case GNLType.普通人:
                break;
            case GNLType.一阶基因锁:
                {
                    points[0] += 5;
                    points[1] += 5;
                    npcGold += 5;
                    npcPowerPoint += 0.1f;
                    NextButton.Instance.allResolutionPoint += 2;
                    health += 2;
                    healthMax += 2;
                    break;
                }
            case GNLType.二阶基因锁:
                {
                    points[0] += 35;
                    points[1] += 35;
                    points[2] += 10;
                    points[3] += 10;
                    points[4] += 10;
                    points[5] += 10;
                    npcGold += 60;
                    EXnpcLivePoint += 0.1f;
                    npcPowerPoint += 0.2f;
                    maxWinPoint = maxWinPoint > 0.95f ? maxWinPoint : 0.95f;
                    NextButton.Instance.allResolutionPoint += 6;
                    health += 2;
                    healthMax += 2;
                    break;
                }
            case GNLType.三阶基因锁:
                {
                    points[0] += 50;
                    points[1] += 50;
                    points[2] += 50;
                    points[3] += 50;
                    points[4] += 50;
                    points[5] += 50;
                    npcGold += 200;
                    EXnpcLivePoint += 0.05f;
                    maxWinPoint = maxWinPoint > 0.99f ? maxWinPoint : 0.99f;
                    npcPowerPoint += 0.25f;
                    NextButton.Instance.allResolutionPoint += 18;
                    health += 6;
                    healthMax += 6;
                    break;
                }
            case GNLType.四阶基因锁初级:
                {
                    points[0] += 200; 
                    points[1] += 200;
                    points[2] += 200;
                    points[3] += 200;
                    points[4] += 200;
                    points[5] += 200;
                    npcGold += 1000;
                    EXnpcLivePoint += 0.1f;
                    maxWinPoint = 0.99f;
                    npcPowerPoint += 0.5f;
                    NextButton.Instance.allResolutionPoint += 36;
                    health += 12;
                    healthMax += 12;
                    break;
                }
            case GNLType.四阶基因锁心魔:
                {
                    NextButton.Instance.allResolutionPoint += 36;
                    health += 6;
                    healthMax += 6;
                    break;
                }
            case GNLType.四阶基因锁进阶:
                {
                    points[0] += 800;
                    points[1] += 800;
                    points[2] += 800;
                    points[3] += 800;
                    points[4] += 800;
                    points[5] += 800;
                    npcGold += 3000;
                    EXnpcLivePoint += 1.4f;
                    GetMindLight();
                    maxWinPoint = maxWinPoint > 1.00f ? maxWinPoint : 1.00f;
                    npcPowerPoint += 1.0f;
                    NextButton.Instance.allResolutionPoint += 84;
                    health += 30;
                    healthMax += 30;
                    break;
                }
            case GNLType.灵位:
                {
                    EXnpcLivePoint += 0.5f;
                    npcPowerPoint += 2.5f;
                    NextButton.Instance.allResolutionPoint += 160;
                    health += 60;
                    healthMax += 60;
                    break;
                }
            case GNLType.圣人级:
                {
                    EXnpcLivePoint += 1f;
                    npcPowerPoint += 5f;
                    NextButton.Instance.allResolutionPoint += 460;
                    health += 180;
                    healthMax += 180;
                    break;
                }
            default:
                break;
        }
    }
    //死亡
    public void NPCDie()
    {
        // A member with at least half the team's raw power rerolls the team type to enum value 0
        // or 1. The two resolutions then override it, the later one winning, and the team icon
        // color follows the final type.
        if (npcPower / myTeam.teamPower >= 0.5f)
        {
            myTeam.teamType = (TeamMain.TeamType)Random.Range(0, 2);
        }
        if (myTeam.myTeamResolution.zzd_zhongzhoudui)
        {
            myTeam.teamType = TeamMain.TeamType.合作类团队;
        }
        if (myTeam.myTeamResolution.yzd_wumingjiaopai)
        {
            myTeam.teamType = TeamMain.TeamType.养殖团队;
        }
        switch (myTeam.teamType)
        {
            case TeamMain.TeamType.合作类团队:
                myTeam.teamImage.color = Color.white;
                break;
            case TeamMain.TeamType.养殖团队:
                myTeam.teamImage.color = Color.red;
                break;
            case TeamMain.TeamType.黑暗森林团队:
                myTeam.teamImage.color = Color.blue;
                break;
            default:
                break;
        }
        // The team count drops before TeamMain.NPCDie is told the name and level.
        myTeam.npcCount--;
        myTeam.NPCDie(GetNPCName(),(int)npcGNL,npcGNL.ToString());
        protectGameObject.SetActive(false);
        // Dropping protection frees one of the team's protection slots, so bh_now stays equal to
        // the number of protected members.
        if (isProtect)
        {
            protectGameObject.GetComponent<Image>().color = Color.white;
            myTeam.teamLadderAdd.bh_now--;
            isProtect = false;
        }
        // Annotated members move under the object tagged Grave; others move to the common grave
        // and lose the orange panel color.
        if(NPCIntroduce != "暂无备注")
        { 
            isDied = true;
            transform.SetParent(GameObject.FindGameObjectWithTag("Grave").GetComponent<TeamMain>().npcList.transform);
        }
        else
        {
            isDied = true;
            transform.SetParent(NextButton.Instance.norGrave.transform);
            NPCPanel.color = Color.white;
        }
    }
    public void NPCDie(NPCMain npc)
    {
        // Same as the overload above, but the killing member is passed on to TeamMain.NPCDie.
        if (npcPower / myTeam.teamPower >= 0.5f)
        {
            myTeam.teamType = (TeamMain.TeamType)Random.Range(0, 2);
        }
        if (myTeam.myTeamResolution.zzd_zhongzhoudui)
        {
            myTeam.teamType = TeamMain.TeamType.合作类团队;
        }
        if (myTeam.myTeamResolution.yzd_wumingjiaopai)
        {
            myTeam.teamType = TeamMain.TeamType.养殖团队;
        }
        switch (myTeam.teamType)
        {
            case TeamMain.TeamType.合作类团队:
                myTeam.teamImage.color = Color.white;
                break;
            case TeamMain.TeamType.养殖团队:
                myTeam.teamImage.color = Color.red;
                break;
            case TeamMain.TeamType.黑暗森林团队:
                myTeam.teamImage.color = Color.blue;
                break;
            default:
                break;
        }
        myTeam.npcCount--;
        myTeam.NPCDie(GetNPCName(), (int)npcGNL, npcGNL.ToString(), npc);
        protectGameObject.SetActive(false);
        if (isProtect)
        {
            protectGameObject.GetComponent<Image>().color = Color.white;
            myTeam.teamLadderAdd.bh_now--;
            isProtect = false;
        }
        if (NPCIntroduce != "暂无备注")
        {
            isDied = true;
            transform.SetParent(GameObject.FindGameObjectWithTag("Grave").GetComponent<TeamMain>().npcList.transform);
        }
        else
        {
            isDied = true;
            transform.SetParent(NextButton.Instance.norGrave.transform);
            NPCPanel.color = Color.white;
        }
    }

    public void NPCDie(TeamMain team)
    {
        // Same death handling, crediting the enemy team that caused the death.
        if (npcPower / myTeam.teamPower >= 0.5f)
        {
            myTeam.teamType = (TeamMain.TeamType)Random.Range(0, 2);
        }
        if (myTeam.myTeamResolution.zzd_zhongzhoudui)
        {
            myTeam.teamType = TeamMain.TeamType.合作类团队;
        }
        if (myTeam.myTeamResolution.yzd_wumingjiaopai)
        {
            myTeam.teamType = TeamMain.TeamType.养殖团队;
        }
        switch (myTeam.teamType)
        {
            case TeamMain.TeamType.合作类团队:
                myTeam.teamImage.color = Color.white;
                break;
            case TeamMain.TeamType.养殖团队:
                myTeam.teamImage.color = Color.red;
                break;
            case TeamMain.TeamType.黑暗森林团队:
                myTeam.teamImage.color = Color.blue;
                break;
            default:
                break;
        }
        myTeam.npcCount--;
        myTeam.NPCDie(GetNPCName(), (int)npcGNL, npcGNL.ToString(), team);
        protectGameObject.SetActive(false);
        if (isProtect)
        {
            protectGameObject.GetComponent<Image>().color = Color.white;
            myTeam.teamLadderAdd.bh_now--;
            isProtect = false;
        }
        if (NPCIntroduce != "暂无备注")
        {
            isDied = true;
            transform.SetParent(GameObject.FindGameObjectWithTag("Grave").GetComponent<TeamMain>().npcList.transform);
        }
        else
        {
            isDied = true;
            transform.SetParent(NextButton.Instance.norGrave.transform);
            NPCPanel.color = Color.white;
        }
    }

    //参与到团队属性结算
    public void TeamPointAdd()
    {
        // Adds this profession's team modifiers to the team's running totals. Each call adds
        // again, so each member should contribute once per settlement.
        myTeam.teamPowerPoint += npcGoldType.typeTeamPowPoint;
        myTeam.teamGNLPoint += npcGoldType.typeTeamGNLPoint;
        myTeam.teamLivePoint += npcGoldType.typeTeamLivePoint;
        myTeam.teamGoldPoint += npcGoldType.typeTeamGoldPoint;
    }
    public void OnPointerClick(PointerEventData eventData)
    {
        // The view is spawned under the object tagged MainCanvas. Its loader coroutine runs on
        // this card, so it stops if this card's object is disabled.
        GameObject _npcview = Instantiate(m_NPCView, GameObject.FindGameObjectWithTag("MainCanvas").transform);
        NPCViewMain npcview = _npcview.GetComponent<NPCViewMain>();
        StartCoroutine(npcview.getNPC(this));
    }
    public string GetNPCName()
    {
        // The default note text means there is no note; otherwise the note is shown in parentheses
        // after the name.
        if(NPCIntroduce == "暂无备注")
        {
            return NPCName;
        }
        else
        {
            return NPCName + "(" + NPCIntroduce + ")";
        }
    }
    public void AddTag(NPCTag newTag)
    {
        // A tag is refused when it is already held or when its unNPCTag is held. Point entries 0
        // to 3 feed power, gene-lock, live and gold, and LiveEX feeds the absolute live modifier.
        if(!npcTag.Contains(newTag) && !npcTag.Contains(newTag.unNPCTag))
        {
            npcTag.Add(newTag);
            npcPowerPoint += newTag.Point[0];
            npcGNLPoint += newTag.Point[1];
            npcLivePoint += newTag.Point[2];
            npcGoldPoint += newTag.Point[3];
            EXnpcLivePoint += newTag.LiveEX;
        }
    }
    public void AddIntoButton()
    {
        // The panel is given this card's GameObject so it can fill this same slot.
        GameObject _addNPCPAGE = Instantiate(createNPCPanel,UIManager.Instance.mainCanvas.transform);
        _addNPCPAGE.GetComponent<AddNPCPanel>().npc = gameObject;
    }
    public void DeleteIntoButton()
    {
        GameObject _deleteNPCPAGE = Instantiate(deleteNPCPanel, UIManager.Instance.mainCanvas.transform);
        _deleteNPCPAGE.GetComponent<DeleteNPCPanel>().deleteNPC = gameObject;
    }
    public void SaveData()
    {

    }
    public void GetData()
    {

    }
    public void ChangeProtect()
    {
        // Protection toggles on only while the team's bh_now is below bh_level. At the cap, a
        // message box is spawned three levels up the hierarchy instead.
        if (isProtect)
        {
            protectGameObject.GetComponent<Image>().color = Color.white;
            myTeam.teamLadderAdd.bh_now--;
            isProtect = false;
        }
        else
        {
            if (myTeam.teamLadderAdd.bh_now < myTeam.teamLadderAdd.bh_level)
            {
                protectGameObject.GetComponent<Image>().color = Color.yellow;
                myTeam.teamLadderAdd.bh_now++;
                isProtect = true;
            }
            else
            {
                GameObject _messageBox = Instantiate(messageBox, this.transform.parent.parent.parent);
                _messageBox.GetComponent<MessageBox>().SetText("保护人员达到上限");
            }
        }
    }
    public float GetNPCPower()
    {
        // npcPower keeps the raw sum; only the returned value carries the multipliers, so other
        // code that reads npcPower sees unscaled power. Example: six attributes of 10 with
        // influence 1.0 and no gear give 120, and modifiers totalling 0.3 return 156.
        npcPower = 0;
        for (int i =0;i<6;i++)
        {
            npcPower+= (points[i]+equipmentPoints[i])* (1+pointsInfluence[i]+ equipmentPointsInfluence[i]+ npcGoldType.pointsInfluence[i]);
        }
        // A drawn mind light adds its power to the raw sum, so it outlasts each recomputation.
        npcPower += mindLight ? mindLight.ML_Power : 0;
        return npcPower*(1+((npcGoldType == NextButton.Instance.npcGoldTypeList.allsp_GoldType[1]) ? 0:myTeam.teamPowerPoint)+npcPowerPoint+professionPowerPoint);
    }
    public float GetNPCSumPoint()
    {
        // Sums base attributes only, without equipment. AddGold compares this total against
        // Gold_max and uses it for the five-times reward cap.
        float np = 0;
        for (int i = 0; i < 6; i++)
        {
            np += points[i];
        }
        return np;
    }
    public float GetNPCLivePoint()
    {
        // Adds every live modifier to 1. Example: personal 0.05, team 0.1 and absolute 0.1 give
        // 1.25, which multiplies the win chance.
        return 1+npcLivePoint+professionLivePoint+myTeam.teamLivePoint+EXnpcLivePoint+EXProfessionLivePoint;
    }
    public float GetNPCGoldPoint()
    {
        // Like the power multiplier, the team gold term is skipped for the lone-wolf profession.
        // NextRound divides the result by 6 when computing reward.
        return 1+npcGoldPoint+((npcGoldType == NextButton.Instance.npcGoldTypeList.allsp_GoldType[1])? 0:myTeam.teamGoldPoint)+professionGoldPoint;
    }
}
