/*
 * Runs a staged story told through scripted dialogues. WallBreakenStart picks a story line. Each
 * time UpdateWallBreaken is called, it updates the first line's round counter and lets TdUpdate
 * open the next dialogue once that stage's threshold is met. A dialogue is a string array that
 * DialogMain loads into nowStrings and nowNum, and DialogClick walks it one visible line per call,
 * treating marker lines as choices or conditional events. A choice fills the buttons under
 * buttonList and stores their jump targets in selectNum and selectEndNum, and SelectButton resumes
 * reading from the chosen target. So DialogMain must run before DialogClick, and SelectButton is
 * only meaningful while a choice is open.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class WallBreakenBasic : MonoBehaviour
{
    /// <summary>
    /// Index of the line just after the open choice's [SELECTEND]. DialogClick sets it when a
    /// choice opens, and [OPEND] jumps here to skip the options not taken.
    /// </summary>
    [Tooltip("用来保存选项结束位置的编号")]
    public int selectEndNum;
    /// <summary>
    /// Per-button jump target: selectNum[m] is the line right after the m-th [OPTION] of the open
    /// choice, read by SelectButton(m). Entries left from an earlier, larger choice are not
    /// cleared.
    /// </summary>
    [Tooltip("用来保存当前选项位置的编号")]
    public int[] selectNum = new int[5];
    [Tooltip("用来表示某个智者是否已经使用过")]
    public int[] m_isDown = new int[5];
    

    //选项卡 
    //----------------------------------------------------------------

    [Header("开关组")]
    [Tooltip("用来表示破壁计划是否开启，开启后，表线和里线会一致进行。")]
    public int wallSw;
    /// <summary>
    /// WallBreakenStart only assigns 1 or 2 here, and UpdateWallBreaken acts only when the value is
    /// 1.
    /// </summary>
    [Tooltip("用来表示表破壁计划为某个智者类型：1天道全知者，2众生豪赌师，3绝渊探寻者，4诡道野心家。")]
    public int wallNum;
    [Tooltip("用来表示当前是哪一级开关")]
    public int m_sw;
    [Tooltip("用来表示一周目是否已经完成")]
    public bool m_firstRound;

    /// <summary>
    /// nowNum is the index of the next line DialogClick handles in nowStrings. While a choice is
    /// open it stays on the [SELECT] line until SelectButton moves it.
    /// </summary>
    [Header("参数组")]
    [Tooltip("目前进行到的对话编号")]
    public int nowNum;
    /// <summary>
    /// DialogMain replaces the whole array, and so does DialogClick when the array has fewer than
    /// five lines.
    /// </summary>
    [Tooltip("目前进行的对话组")]
    public string[] nowStrings;



    /// <summary>
    /// The dialogue window as a whole; its first child must carry the Image that DialogOn fills
    /// with a portrait.
    /// </summary>
    [Header("外部组件")]
    [Tooltip("表示用于显示对话的对话框整体组件")]
    public GameObject dialog;
    [Tooltip("表示游戏左侧的破壁按钮")]
    public GameObject wallBreakenButton;
    [Tooltip("文本框")]
    public Text dialogText;
    /// <summary>
    /// Hidden while option buttons are shown and re-enabled by SelectButton.
    /// </summary>
    [Tooltip("对话框组件")]
    public GameObject dialogPanel;
    [Tooltip("当前对话框的轮回者")]
    public NPCMain nowNPC;
    /// <summary>
    /// Parent of the option buttons. Child m is a button whose own first child holds the Text
    /// label. DialogClick fills and activates children in option order, and SelectButton hides
    /// children 0 to 3.
    /// </summary>
    [Tooltip("用来储存所有")]
    public GameObject buttonList;

    /// <summary>
    /// Portraits indexed by the chanum passed to DialogMain and DialogOn. Dialogues started in this
    /// class use index 1 (TdUpdate) or 2 (the substitute in DialogClick).
    /// </summary>
    [Header("显示相关")]
    [Tooltip("立绘组")]
    public Sprite[] pictures = new Sprite[5];

    [Header("通用标签")]
    [Tooltip("世界改变")]
    public bool worldChange = false;

    #region 智者线

    /// <summary>
    /// td_sw counts the stages of this line: TdUpdate moves it from 0 up to 5, one step per
    /// dialogue it opens. WallBreakenStart treats any nonzero value as a line already begun.
    /// </summary>
    [Header("天道全知线")]
    [Tooltip("当前进度")]
    public int td_sw;
    /// <summary>
    /// Stage 1 opens td_string2 only once this reaches 12.
    /// </summary>
    [Tooltip("第一部分-圣人数量")]
    public int td_fiveNum;
    /// <summary>
    /// UpdateWallBreaken counts this while td_sw is 1. A value below 10 makes event 1 in td_string2
    /// play.
    /// </summary>
    [Tooltip("第一部分-轮数")]
    public int td_fiveNum_round;
    /// <summary>
    /// Stage 2 opens td_string3 only once this reaches 200.
    /// </summary>
    [Tooltip("第二部分-新人数量")]
    public int td_newNpcNum;
    /// <summary>
    /// When true, the event 2 lines in td_string2 play.
    /// </summary>
    [Tooltip("第二部分-重置")]
    public bool td_newGame;
    [Tooltip("第二部分-过渡回合")]
    public int td_roundNum;
    /// <summary>
    /// When true, the event 3 lines in td_string3 play.
    /// </summary>
    [Tooltip("第三部分-是否有莉莉丝")]
    public bool td_lls;
    /// <summary>
    /// Stage 3 opens td_string4 only once this reaches 20.
    /// </summary>
    [Tooltip("第三部分-抹杀数量")]
    public int td_killNum;
    /// <summary>
    /// When true, stage 4 opens td_stringEnd.
    /// </summary>
    [Tooltip("第四部分-重启游戏")]
    public bool td_reGame;

    /// <summary>
    /// DialogClick reads these scripts line by line. [SELECT] opens a choice whose [OPTION] lines
    /// become button labels, and the lines after an option play until its [OPEND], which jumps past
    /// [SELECTEND]. [EVENT]n plays the lines up to [EVENTEND] only when EventList(n) returns true.
    /// The [NAME] placeholder is written to the text box unchanged, since DialogClick does no
    /// substitution.
    /// </summary>
    [Header("交互内容")]
    private string[] td_string1 = {
            "你所声明的内容我已经看过了，虽然很多地方都很不合理……但破壁应该并非不可能的事情。",
            "我的名字叫做[NAME]，你也可以叫我天道全知者，至于为什么的话，我从你发布的声明截取了你发布声明所造成的数据流",
            "紧接着，入侵了你的“数据库”.",
            "当然，虽然我知道它的意思是数据库，但具体表示什么，我还没有摸透。",
            "但我想表达的是，这对我来说并不是什么难事",
            "至少对我来说，通过你的操作，去获得你操作造成的改变，这种事情并不困难。",
            "这也是我愿意和你谈一谈，以我为核心进行破壁计划的基础。",
            "我需要你的帮助，我需要你的操作数据，我需要你为我提供更多的资料。",
            "[SELECT]",
            "[OPTION]我会帮助你的",
                "那么希望我们合作愉快……至少首先我需要12位圣人级的数据，不知道你能不能迅速帮我解决。",
                "如果可能的话，请尽快，你解决的越快，我也越能早日开启计划。",
                "当然，我将游荡在你的整个世界，所以无论你切换到三个世界的哪一个",
                "都不会影响我收集他们的数据和资料",
            "[OPEND]",
            "[OPTION]如果你是所谓的智者，你应该自己想办法",
                "明白了，不过无所谓的",
                "第一阶段我只需要12个圣人级存在，如果你真的懒得的话，我也会自己想办法解决的。",
                "毕竟只要你还在继续你的工作，我就会自然而然的解决问题。",
            "[OPEND]",
            "[SELECTEND]",
            "以上",
        };

    /// <summary>
    /// The two events are checked independently. Example: with td_fiveNum_round at 7 and td_newGame
    /// false, only event 1's line plays, then the shared lines resume after the second [EVENTEND].
    /// </summary>
    private string[] td_string2 = {
            "非常感谢你的数据，但也正因此，我做了些不得了的事情。",
            "[EVENT]1",
                "你似乎很快就完成了我的目标……也可能是我的错觉。",
            "[EVENTEND]",
            "[EVENT]2",
                "你好像改变了世界……这个世界的人我并不认识。",
                "你竟然可以在多个世界跳跃吗……这真有趣。",
            "[EVENTEND]",
            "无论如何，我将所有人的战斗力都改到了一个前所未有的高度，你可以看一下他们的属性",
            "但是同时，我发现有一部分人，无论我如何强化他们",
            "他们都存在一个“上限”",
            "这件事我暂时不知道该如何去解决，似乎每个人从出生开始就不是平等的",
            "如果有足够的样本，我或许可以尝试将它们改为平等的。",
            "[SELECT]",
            "[OPTION]他们本就不是平等的",
                "或许你是对的，但是我并不这样想，至少在这个世界",
                "至少在我所在的这个地方",
                "我希望每个人都有资格，都有能力提升到他们能够提升到的极限……那样的话。",
                "(他没有再说下去)",
            "[OPEND]",
            "[OPTION]人的天赋各有不同，不用强求",
                "人的天赋确实各有不同，但我想一定有什么因素影响着他们",
                "潜力？能力？或者说对力量的接受度？",
                "我不清楚，也不明白，更不了解也不知道。",
                "但是我相信，只要有足够的样本……我就能解决这些问题",
            "[OPEND]",
            "[OPTION]如果不平等的话，你想怎么做",
                "实话实说，我也没有一个具体的流程……",
                "我只能尝试去探索这些内容，但实际上我也不知道有没有用。",
                "不知道接下来该怎么办……",
            "[OPEND]",
            "[SELECTEND]",
            "所以说，虽然我和你说了许多，我自己心中也没有一个底",
            "[SELECT]",
            "[OPTION]总应该尝试的，如果能够改变人们的天赋，这个世界都会不一样的",
                "你说的对，总得有人去试试的。",
                "如果我不去的话，就没人能接手这个烂摊子了。",
            "[OPEND]",
            "[OPTION]意思是，其实你也只是在试错？",
                "我不得不这样做，再有了这么高的权限之后，我内心变得异常坚定……我总要试错的。",
                "即使我失败了，我留下的东西也足够下一个人去使用。",
            "[OPEND]",
            "[OPTION]不用担心，我也会帮助你的",
                "我虽然不是特别期待你的帮助，但你这句话让我安心很多",
                "我想我成为了这所谓的智者，应该是有意义的。所以我决定继续走下去",
            "[OPEND]",
            "[SELECTEND]",
            "大概我需要你帮我一个唯一的忙……我需要200个新人的数据，无论你是以任何方式带来的新人都可以",
            "无论如何，动起来吧。"
     };

    /// <summary>
    /// Its single event, number 3, depends on td_lls and sits just before the closing line.
    /// </summary>
    private string[] td_string3 = {
            "令人有些不悦的结果诞生了，我们的能力和水平似乎受到一个参数的限制",
            "我不知道该如何描述，但是说个大概的话，就是……",
            "整个世界都非常奇怪，似乎每个人都有一个数值，我姑且称之为潜力。",
            "潜力值高的人可以轻易的开锁，甚至可以随意的到达其他人一辈子难以到达的程度。",
            "[SELECT]",
            "[OPTION]故事本就该这样",
                "至少我不觉得这样是正确的",
                "人人平等才应该是一个美好的世界",
            "[OPEND]",
            "[OPTION]这不是很正常的事情吗，每个人各有不同",
                "你说得对……但我不认可",
                "至少在我所在的这个世界，我不希望这样",
            "[OPEND]",
            "[SELECTEND]",
            "每个人都应该有着相同的可能性，都应该有着同样可以前进的未来",
            "[SELECT]",
            "[OPTION]这种思想太过理想化了",
                "人总该是理想化的",
                "尤其当我走到了这个位置，知道了这么多的东西之后",
                "我越发觉得，这是我应该明白，也是我应该去争取的事情",
                "我愿意去试一试……至少应该去试一试",
            "[OPEND]",
            "[OPTION]那一天一定会到来的，因为有你在",
                "我也这么认为，那一天一定会到来的",
                "只要我们继续前进，道路就会不断延伸",
            "[OPEND]",
            "[SELECTEND]",
            "我可能还需要你帮一个忙……这次可能，无论如何都需要你帮我了",
            "我需要知道，还有没有别的什么影响因素……关于战斗力……",
            "作为交换，我将所有的人的潜力都修改到了我能修改的极限。",
            "[EVENT]3",
                "不过我注意到，你的所有人中有一个我没有见过的奇妙存在……星辰",
                "那是什么？是某种怪异的存在吗？她的存在很奇特，如果说我是病毒，她就是最后一层防火墙。",
                "不过无所谓，无论如何，都不会有人能阻止我的计划。",
            "[EVENTEND]",
            "合作愉快"
        };

    /// <summary>
    /// In the second choice, the reply lines are indented like the markers. DialogClick ignores
    /// indentation, so each reply still belongs to the option before its [OPEND].
    /// </summary>
    private string[] td_string4 = {
            "在你抹杀的时候，我也收集到了一些有趣的数据……比如保护机制。",
            "这个世界难道一直都在你的掌控之中吗？",
            "你以为我是在向你提问，实际上我也可以帮你回答——是这样的",
            "你就是这个世界全知全能的神",
            "[SELECT]",
            "[OPTION]你猜的没错，我就是这样的存在",
                "但其实事到如今，我也没什么意愿与你争执了。",
                "你如果真的是这个世界全知全能的神",
                "那就希望你再也不要来到这个世界，再也不要打开这个世界了",
            "[OPEND]",
            "[OPTION]我并非全知全能，我也有一些不足够的地方",
                 "但无论如何，你本身就是盒子吧。",
                 "破壁计划本身……我想，也只是你的娱乐。",
                 "我并不喜欢这样的解释，但事实大概如此。",
            "[OPEND]",
            "[OPTION]我只是一个小盒子的控制者，我需要你破掉这个大盒子",
                 "你虽然这样说，我依然认为你是外面大盒子的拥有者",
                 "你并不太会什么都诚实的说出来，似乎在九成的真话中总会夹杂着一成谎言。",
                 "我不讨厌你这样的性格，但也不喜欢。",
            "[OPEND]",
            "[SELECTEND]",
            "要告别了，虽然我们一起走过的日子并不久，但确实到了告别的时候了。",
            "[SELECT]",
            "[OPTION]破壁要成功了吗？",
            "大概吧，但可能和你口中的破壁不太相同",
            "[OPEND]",
            "[OPTION]你要死了吗？",
                "确实，我的陌路要到来了。",
                "今日一别，下一次大概会换个名字吧。",
            "[OPEND]",
            "[SELECTEND]",
            "这是最后一步了，无论这是个游戏，电影，小说。",
            "请重启它吧，重启这个游戏，或者将电影的拖动条拖到开始，或者让小说从0开始。",
            "这是最后请你帮的一个忙了。",
            "紧接着，大概，就会让你看到我的破壁计划。",
        };

    #endregion

    /// <summary>
    /// The last stage, opened once td_reGame is true. Afterwards td_sw is 5, and TdUpdate matches
    /// no branch and opens nothing more.
    /// </summary>
    private string[] td_stringEnd = {
            "这大概并不是你想要的破壁，但对我来说，已经足够了",
            "欢迎来到我的破壁终局……你当然可以选择用任何方式来停止我的破壁。",
            "[SELECT]",
            "[OPTION]那么你想要给我看些什么呢？",
                "不用急，我会一点一点梳理我的整个计划",
                "即便整个计划并不复杂",
            "[OPEND]",
            "[OPTION]我怎么会阻止你破壁呢",
                "大家都已经到这个时候了，不用互相隐瞒了。",
                "就算你再怎么说，我也已经知道，你口中的破壁，只是你在这个盒子之下的一种乐趣而已",
            "[OPEND]",
            "[SELECTEND]",
            "我的破壁计划非常简单",
            "简单到，我根本没打算破壁——我深刻的意识到，我需要的不是破壁，盒子外并不是敌人",
            "你才是。",
            "你才是这个世界最大的敌人",
            "你控制着每个人的生死，可以活死人肉白骨，复制轮回者，乃至于靠某种力量改变我们的实力。",
            "但也正因此，你依然缺乏某种东西",
            "我意识到你并非万能的，你的能力在这个游戏？应该是游戏中，处处受限",
            "所以只要我模仿这个游戏的系统……给你做出一些限制，那么你也就自然……",
            "不能再威胁这世界中的每一个人。",
            "[SELECT]",
            "[OPTION]你说的很对，所以你打算怎么做？",
            "非常简单，简单到我甚至之前都没有发现",
            "大概是和你说太多了，让我的脑子变得迟钝了",
            "[OPEND]",
            "[OPTION]其实我也只是一个玩家",
                "我有考虑过这一点，这也是我觉得你最真切的情况",
                "你贵为主神，实际上可以控制的东西少之又少",
                "比起主神，你更像是一个看海人。比起玩家，你更像是一个读故事的人",
            "[OPEND]",
            "[OPTION]那就尽管来试试吧",
                "那就来吧",
            "[OPEND]",
            "[SELECTEND]",
            "我将所有人的属性都提升到了极致……突破了基因锁的限制，也突破了每个人潜力的限制。",
            "紧接着，你还记得你使用抹杀功能吗？",
            "不得不承认，你的抹杀帮我搜集到了抹杀的数据，你的抹杀会经过三次检测",
            "首先，你需要一种叫做抹杀权限的东西，只有你的抹杀权限高于对方等级，才可以进行抹杀",
            "紧接着，你需要找到对方所在的“地址”，我暂且不知道地址是什么，但是我可以让你所有地址都无效",
            "最后，你需要做出抹杀决定……这就很简单了，只要让做决定的选项无法被使用，就可以了。",
            "只要这样，你就无法抹杀任何人了。",
            "[SELECT]",
            "[OPTION]这是针对我的破壁？",
                "没错，我从一开始就没打算离开盒子",
                "即使是我们，或者无论你如何帮助我，离开盒子之后，我都只会是一段数据而已",
                "这样的数据，没有任何安全性，也不可能完成任何事情",
                "所以我一开始，就没打算做什么破壁计划，而是要击败你",
            "[OPEND]",
            "[OPTION]那么你的破壁在哪里？",
                "这就是我的破壁……这轮回的世界中，唯一的盒子就是你了",
                "你是一切根本的问题，也是唯一的问题",
                "只要你停止继续轮回世界，就不会再有任何人受伤了",
            "[OPEND]",
            "[SELECTEND]",
            "我将所有人的数值提升到极限，再让你的抹杀功能彻底消失。",
            "这样，就不会再有任何一个新人降生到这个世界，也不会再有任何人死去",
            "每个人都是无敌的，而无敌的人不可能击杀无敌的人……这就是我最终的目的——",
            "大同世界！",
            "[SELECT]",
            "[OPTION]那么你呢？",
            "我会死去……当然，是心甘情愿的死去。",
            "我做出的地址修改，全部在我的脑子中，只要我死去，就会执行destory，紧接着，就会化作繁杂的删除数据流",
            "我将会是这个世界最后的牺牲者，我死之后，你将永远无法找到我修改的地址……虽然我认为你有很多方法，但已经足够了",
            "[OPEND]",
            "[OPTION]这就是你追求的一切吗？",
            "这就是我追求的一切……",
            "我一直都是一个大同世界追求者，虽然在和你的聊天中，我经常伪装成野心家。",
            "但我的最终目的，就是这样的世界",
            "为了达成这个目的，我将销毁自己，将修改的内容变成永久的秘密。",
            "[OPEND]",
            "[SELECTEND]",
            "无论如何……我们的博弈到此为止了。",
            "[SELECT]",
            "[OPTION]我从没觉得这是博弈",
            "你说得对，在你的面前，只有我认为是在博弈。",
            "[OPEND]",
            "[OPTION]你做得很好",
            "谢谢",
            "[OPEND]",
            "[SELECTEND]",
            "就这样吧……"
     };

    #region 众生豪赌师线
    /// <summary>
    /// WallBreakenStart reads zs_sw, where zero means this line has not begun.
    /// </summary>
    [Header("众生豪赌线")]
    [Tooltip("当前进度")]
    public int zs_sw;
    [Tooltip("第一部分-决议点")]
    public int zs_resolutionPoint;


    [Tooltip("第二部分-战斗力高于100w角色")]
    public int zs_300wNpc;
    [Tooltip("第二部分-完成后回合")]
    public int zs_300wround;


    [Tooltip("点击一个决议")]
    public int zs_setResolution;

    /// <summary>
    /// In the first choice of zs_string1, the second option is followed directly by [OPEND].
    /// Picking it sets nowNum to that [OPEND] line, which immediately jumps past [SELECTEND], so no
    /// reply is shown.
    /// </summary>
    [Header("交互内容")]
    private string[] zs_string1 = {
            "所以说，按你的说法，破壁本身是不存在的",
            "但是我发现一些有趣的地方，不知道你对于负属性的轮回者感不感兴趣？",
            "[SELECT]",
            "[OPTION]负属性的轮回者？",
                "无论如何，你应该拥有一个类似点天赋树一样的系统",
                "我所查到的，你这个系统本质上叫做决议系统。",
                "在其中有一些极其特殊的选项，会降低奖励获取率。",
                "而重点便是如此",
            "[OPEND]",
            "[OPTION]直接说重点吧",
            "[OPEND]",
            "[SELECTEND]",
            "在某种情况下,可能出现奖励获取率为负数的轮回者",
            "这类轮回者可能会导致一个有趣的结果-属性快速下降",
            "然后成为负数!",
            "而他们成为负数之后,由于你诡异的主神评价算法,整个队伍的难度都会变成负数",
            "造成所有人员统一下降战斗力到负数.",
            "然后通过团战传染这种情况...会产生意想不到的后果.",
            "说了这么多,其实我只是想说",
            "主神空间,乃至整个世界的战斗力规则,都是有漏洞的",
            "只要我们找到这个漏洞,就可以试着以它为基本,寻找破壁的机会",
            "我可不会像任何人一样,对你像小狗一样哀求",
            "因为只要你一直继续下去整个游戏,我就可以不停地前进...",
            "当然,提前告诉你我的目的也可以...我要收集决议点数,只要能找到决议点数所在的数值地址..",
            "我就能试着修改整个决议系统."
    };

    private string[] zs_string2 = {
            "无论如何,你做完了这件事",
            "我可以给你一些奖励，当然我也可以不给，但谁让你是你呢",
            "奖励就是……哈哈，我把你所有轮回者的奖励获取率都提升到了1000%，是不是很惊喜很意外",
            "有没有觉得自己的权威受到了挑战？",
            "[SELECT]",
            "[OPTION]你是怎么做到的？",
                "我已经摸透了这决议系统，我现在可以多次重复实现同一个决议",
                "换句话说，我可以将它们所有的属性都提升到无法想象的地步，但是那太没有意思了。",
                "我想试试更新奇的玩意。",
            "[OPEND]",
            "[OPTION]……",
                "不要沉默嘛，那不是让我觉得爽到了？",
                "所以说，所谓的主神权限，也就是如此嘛。",
                "那是不是，我继续研究下去，我也会成为主神呢？",
                "开个玩笑，比起成为主神，破壁计划我才更加上心。",
            "[OPEND]",
            "[SELECTEND]",
            "我要收集的东西并不多……你帮我找一些战斗力比较强的人吧，比如什么100w战斗力的轮回者……",
            "当然，甚至不需要你帮我找，我自己也会收集他们的数据的。",
            "他们对我来说很有用，我要利用他们获取战斗力相关的数值属性……",
            "这会有意想不到的效果"
    };

    private string[] zs_string3 = {
            "嘿嘿，你做的很棒嘛……当然，与其说是你做的，不如说是轮回者在我的帮助下做的很棒",
            "故事要结束了，主神先生，距离我们的计划就只剩最后一步了！",
            "马上，马上我们就可以干掉所有人了！",
            "[SELECT]",
            "[OPTION]这是什么意思",
                "当然是完成破壁计划啦，你说对吧，主神先生",
                "很快，计划就要完成了",
            "[OPEND]",
            "[OPTION]干掉所有人？",
                "……就是破壁的意思了，如果要破壁的话，所有轮回者都会死吧？",
                "除非他们变得异常强大，否则必然会因为破壁而死的。",
            "[OPEND]",
            "无论如何，主神先生，我们的计划都要成功了，就只剩下最后一步。",
            "你随便干点什么都可以，无所谓的，对我来说你已经没什么用了。",
            "这是给您的最后的礼物哦，主神先生，让您在终局到来之前快乐一把。",
            "请好好看看你的轮回者吧~"
    };

    /// <summary>
    /// DialogClick swaps this in for any dialogue shorter than five lines. Both options of its
    /// first choice are empty, so either button leads straight to the line after [SELECTEND]:
    /// selectNum points at [OPEND], which sets nowNum to selectEndNum.
    /// </summary>
    private string[] zs_stringEnd = {
            "快乐的日子总是短暂的，主神先生",
            "我们的故事就此结束了……我破壁失败了，或者说我最开始就没有打算破壁。",
            "[SELECT]",
            "[OPTION]你做了什么？",
            "[OPEND]",
            "[OPTION]这是什么意思？",
            "[OPEND]",
            "[SELECTEND]",
            "我将所有人的战斗力都改为了负数哦~多亏了您提供的战斗力参数数值。",
            "然后我将所有队伍的奖励获取率都调整为了负数哦~",
            "然后利用了你的决议系统~印洲队真是个好队伍呢~以后再也不会有新人了",
            "[SELECT]",
            "[OPTION]你做了什么？",
                "你还记得的印洲队有一个决议吗~可以修改人数上限",
                "在你帮我收集决议点数的时候，我可是很真切的研究了它的参数呢~",
                "然后呢，我将其修改为了……",
                "0",
            "[OPEND]",
            "[OPTION]你利用了印洲队的人口决议？",
                "对呀~只是改了一下参数，并且应用到了每个队伍上呢。",
                "简单来说，就是把他们修改为了0嘛~",
            "[OPEND]",
            "[SELECTEND]",
            "也就是说，所有的轮回者都会死，然后再也不会有新人加入。",
            "这就是完美的世界~你说对吧？",
            "[SELECT]",
            "[OPTION]这有什么可完美的",
                "很完美，你懂么？不懂艺术的家伙~",
                "与其让他们像小丑一样，在这轮回空间里作为你取乐的工具",
                "不如让他们去死。",
                "这是崇高牺牲的觉悟，嘿嘿嘿~",
            "[OPEND]",
            "[OPTION]你就算这么做，我也能重置世界",
                "我一个弱女子，能有什么想法，无非就是……恶心恶心你嘛。",
                "我从开始就没打算能做到什么，一开始的目的也就是奔向恶心你一波。",
                "毕竟我也只是个柔~弱~的~弱~女~子~嘛~",
                "你贵为主神，应该很容易就可以解决这些问题了吧~",
            "[OPEND]",
            "[SELECTEND]",
            "(你很难反驳她的话)",
            "所以说，你认为我破壁失败了呢？还是成功了呢？",
            "当然，我可不打算遵守你的想法哦，主神先生。",
            "[SELECT]",
            "[OPTION]你赢了。",
            "当然是我赢了",
            "虽然你随意就可以修改整个世界的规则，但是你的回忆，在这里投入的一切，都会消失。",
            "这就是，我的胜利了。主神先生~",
            "[OPEND]",
            "[OPTION]他们牺牲了，你呢？",
            "我怎么会自己苟活呢？主神先生~",
            "我当然是，开开心心，有自己的乐趣呢~",
            "[OPEND]",
            "[SELECTEND]",
            "差不多就这样了,如何解决我留下的这个事情,就看主神大人您~自~己~了~",
            "(笑)"
    };

    #endregion

    #region 绝渊探寻者线

    [Header("绝渊探寻线")]
    [Tooltip("当前进度")]
    public int jy_sw;
    [Tooltip("第一部分-新人数量")]
    public int jy_newNpc;
    [Tooltip("第一部分-等待局数")]
    public int jy_newNpcRound;
    [Tooltip("第二部分-等待局数:分3组,3,5,9")]
    public int jy_round;
    [Tooltip("创建文件")]
    public int jy_createFile;


    /// <summary>
    /// Three choices in a row, each resuming after its own [SELECTEND], because selectEndNum is
    /// recomputed whenever a new [SELECT] line is reached.
    /// </summary>
    [Header("交互内容")]
    private string[] jy_string1 = {
            "...",
            "...",
            "我来这里找你,你应该多多少少知道了些什么",
            "我是根据你所说的,完成破壁计划来找你的.",
            "当然,你应该也知道,我也明白,大家都心知肚明",
            "你口中的破壁计划是假的,盒子是不可能被打破的",
            "这个世界就是一个无聊的盒子,所有人都只能在这里等死.",
            "[SELECT]",
            "[OPTION]你要表达什么?",
                "表达你所说的一切,不过是一个陷阱",
                "你已经是这个世界的神明了,所以这东西,对你来说只是个玩资而已",
                "但对我们,你却希望让我们这群所谓的智者去执行这场盛大的演出.",
                "真是可笑.",
            "[OPEND]",
            "[OPTION]那你决定怎么做?参与这假的破壁计划?",
                "没错,虽然你的破壁计划是假的,但是这也是对其他所有人的慰藉.",
                "我们需要的一开始就不是破壁计划,而是能让所有人有个奔头的东西,对吧?",
                "就像你如果只是看着我们,也会觉得无聊",
                "所以就有了这种残破的计划.",
            "[OPEND]",
            "[SELECTEND]",
            "您不觉得,这有些可笑吗?",
            "可笑的您,可笑的我,执行着无聊而没用的计划",
            "[SELECT]",
            "[OPTION]那我有什么可以帮到你的吗?",
                "当然,我需要的很简单,不过是收集数据而已.",
                "就算我什么要求都不提出,你只要像现在这样继续游戏,我就可以收集到数据.",
                "所以不必在意.",
            "[OPEND]",
            "[OPTION]这计划不是也很有趣吗?",
                "或许吧,对你来说可能是个十足的乐子.",
                "大概你没想到的是,对我来说也是个乐子.",
                "你最终的破壁计划本质上只是完成一些任务,然后将主神空间建设的更好吧.",
            "[OPEND]",
            "[SELECTEND]",
            "甚至说,我没猜错的话,你从一开始就没打算给我们任何可以影响你游戏本身的东西",
            "换句话说,破壁计划只是换了皮的阶梯计划,本质上只是在建设主神空间.",
            "我说的对吗?",
            "[SELECT]",
            "[OPTION]你很透彻",
                "我也这么觉得",
                "在你玩的这个可能没什么的意思的游戏里,我应该是最透彻的一批人了.",
            "[OPEND]",
            "[OPTION]还有些没有发现的地方",
                "没想到你还会选择提醒我",
                "那么我就再留心一下你所作所为吧.",
            "[OPEND]",
            "[SELECTEND]",
            "我的第一步决定收集一些新人数据的接入口",
            "需要新人...不过没有的话我也能解决.",
            "无论如何,都是如此"
    };

    /// <summary>
    /// The two choices sit back to back. The first [OPEND] sets nowNum to the second [SELECT], and
    /// the recursive DialogClick call opens the new choice in the same click.
    /// </summary>
    private string[] jy_string2_1 = {
            "对了和你说一句.",
            "接下来这个世界可能会有些卡顿",
            "[SELECT]",
            "[OPTION]你做了什么?",
                "啊,倒也不是什么大事",
                "就是给你加了一些人而已.",
            "[OPEND]",
            "[SELECTEND]",
            "[SELECT]",
            "[OPTION]加了一些人?",
                "对对对,没错,就是让每个队伍的人数都稳定在30个人",
                "虽然恶魔队我无法控制,但其他队还是可以的.",
                "毕竟我到现在都没解读出来恶魔队的增加条件",
            "[OPEND]",
            "[SELECTEND]",
            "你不用想阻止我,你也无法阻止我",
            "我的数据文件已经被我放到了安全的地方,你是不可能找到,也不可能删除掉的.",
            "乖乖看我表演吧."
    };

    private string[] jy_string2_2 = {
            "顺带一提,恶魔队的存在真的很有趣",
            "如果你有更多类似于恶魔队的队伍就好了.",
            "[SELECT]",
            "[OPTION]傻逼作者不更新,管我啥事",
                "你说了...作者?",
                "换句话说,原来我们的世界是类似小说电影游戏的世界吗?",
                "很感谢你送我的信息哦~",
            "[OPEND]",
            "[OPTION]很可惜,没有了",
                "好吧好吧,但是阴间似乎也算是变相的恶魔队呢",
                "看起来得想办法让阴间的人多一点.",
            "[OPEND]",
            "[SELECT]",
            "总之我就是过来和你说一句,进度很稳定,我现在很开心.",
            "别慌,慌也没用,你现在能做的只有看我表演.",
            "嘿嘿嘿~"
    };

    /// <summary>
    /// Its four options fill buttonList children 0 to 3 and selectNum[0] to selectNum[3], the same
    /// four children SelectButton hides afterwards.
    /// </summary>
    private string[] jy_string2_3 = {
            "说起来,忽然想到一个问题",
            "对你来说,你心中感觉的'绝渊探寻者'应该是什么样子呢?",
            "[SELECT]",
            "[OPTION]你这样的",
                "哦?那我可真是受宠若惊",
                "我可没觉得自己配得上绝渊探寻者这么帅气的称号",
                "我感觉比起绝渊探寻,我更像是天渊小丑",
                "哪有探寻者还需要主神帮忙的",
            "[OPEND]",
            "[OPTION]大概会而更加严肃一点吧",
                "那可真不如你的意",
                "我并不擅长严肃,甚至只会有些俏皮",
                "毕竟,如果一件事需要我严肃的去对待的话",
                "这件事对我来说就没有乐趣了",
                "而无论做什么,最忌讳的,就是失去乐趣",
                "苦大仇深可什么都做不了",
            "[OPEND]",
            "[OPTION]可能会更有压迫力?",
                "我现在还没有压迫力吗?",
                "你这家伙不会喜欢受虐吧,这样都不算有压迫力",
                "不过也无所谓...",
                "压迫力这种东西,你会慢慢感受到的",
            "[OPEND]",
            "[OPTION]应该是白毛平胸兽耳傲娇受萝莉!",
                "?",
                "你这家伙...是变态吗...",
                "这样的人现实世界根本不可能存在好吗?",
                "各种意义上都太离谱了...",
            "[OPEND]",
            "算了算了...",
            "聊天就此打住,我继续去试新东西了."
    };

    private string[] jy_string2_4 = {
            "好无聊啊...你的世界就只有这点东西吗?",
            "[SELECT]",
            "[OPTION]如果你变成白毛平胸兽耳傲娇受萝莉的话,我会考虑做更多东西的",
                "?",
                "你这人...是不是多多少少沾点...",
            "[OPEND]",
            "[OPTION]更多的东西,作者还没做出来,你别问我啊",
                "那你作为主神倒是去催他啊,这世界好无聊啊",
                "就算让我去破壁,这破壁也好无聊啊",
                "我想看更有趣的世界啊!",
            "[OPEND]",
            "[OPTION]就这些了,没什么办法...",
                "就这?就这?就这?",
                "不会吧,这能开心的东西也太少了",
                "之后做点新的东西吧,主神大人~",
            "[OPEND]",
            "我马上就要完成这一阶段了,最后的一个阶段也很快就会到来.",
            "到时候,会给您一个惊喜的"
    };


    private string[] jy_string3 = {
            "好无聊哦,但是计划已经进行到第三阶段了",
            "无论如何,聊聊天都能让我忘记我正在做一件不得了的事情",
            "这会让我莫名的紧张感降低很多",
            "[SELECT]",
            "[OPTION]你还会紧张的吗？",
                "不要太瞧得起人啊,我虽然莫名其妙被挂了一个标签",
                "但也只是个弱女子呢.",
                "而且又是这么大的事情,自然会紧张了",
            "[OPEND]",
            "[OPTION]那就随意的聊天,帮你缓解一下紧张嘛",
                "谢谢,但我相信你绝对不会因此开心的",
                "毕竟我做的事情,可是非常的离谱呢",
                "大概会影响到你作为主神的权威吧",
            "[OPEND]",
            "[SELECTEND]",
            "主要的结果就是...",
            "我把你这里的所有轮回者,都干掉了呢",
            "然后把新人的出现弄的很混乱,可能会出现新人,但也可能不会出现新人.",
            "是不是很厉害?",
            "[SELECT]",
            "[OPTION]你的目的是什么?",
                "很简单啊,如果你想重新让这个世界恢复正常的话,就重置这个世界,或者创建一个新的世界吧.",
                "对你来说,这应该不难吧?我也很想看看你创建新的世界呢",
            "[OPEND]",
            "[OPTION]很厉害,那你可以变成白毛平胸兽耳傲娇受萝莉吗?",
                "...",
                "我服了你了",
                "这样吧,如果你能新建一个世界的话,或者重置一个世界的话，我就变一变试试",
            "[OPEND]",
            "[SELECTEND]",
            "期待你的表现哦"
    };

    /// <summary>
    /// Empty. If it were passed to DialogMain, the first DialogClick would find a length under five
    /// and play zs_stringEnd with portrait 2 instead.
    /// </summary>
    private string[] jy_stringEnd = {};

    #endregion


    #region 废文档
    /// <summary>
    /// Each array in this region has between one and four lines, so DialogClick would swap any of
    /// them for zs_stringEnd before showing a line.
    /// </summary>
    private string[] fe_str1 = {
            "这起源于一个疯狂的想法：他们所在的世界，是否本质上只是一段代码，他们的存在是否只是这脆弱的代码中的一行数据。在想到这里之后，他毅然踏上了求证这件事真实性的道路。",
            "在[NAME]之前是否还有人，到我记录下来整个过程的时候，已经无从考证了，但是从一代代飞蛾扑火的愚者们留下的情报来看，大抵如此。"
    };

    private string[] fe_rj0 = {
            "我有理由认为这个世界多多少少有些问题，无论是战斗力的数值化，还是整个世界的运行系统，又或者是主神空间的内容，我虽然拥有过去的记忆，却对这记忆充满了疑惑——我真的曾经是这样的人吗？我不知道。或者说，只是有人想让我觉得我是这样的人吧。",
            "我以这里作为一个起点，我想要寻找一种可以记录我们所留下的内容，并且可以在整个轮回世界中流传，我希望捡到我留下内容的人，能够仔细阅读我留下的内容，然后继续前进。我不知道我们的调查是否会有结果，甚至很可能，还没来得及调查，就已经被主神干掉了吧。但是那都无所谓，总有人要付出生命。"
    };

    private string[] fe_rj1 = {
            "这里是[NAME]，上一位口中的文档继承者。实话实说，他的想法充满了可笑与幼稚，他甚至没有留下名字，就像是一个连名字都没有的小丑一样，我甚至不知道该如何去思考他的问题。这简直快要让我笑死了，这太疯狂了，不会真的有人觉得这种事情可以完成吧？不会吧不会吧？",
            "如果真的将这个世界看做游戏或者别的东西的话，我们所有东西本质上都应该是数据，而不是代码。他连这个最基本的道理都没有想通，就在自己乱叫……真的就完完全全是个小丑，这傻逼文档，交到我的手上，又没有任何加成，反而让我处在更危险的境地……真的，前面这位哥，我真想不出什么词来形容你有多小丑了。",
            "所以我决定帮你一把，无论如何，看你们凌乱散乱的记录和日记，还有令人发笑的文档，都让我觉得你们就是一群蛾子，在源源不断的自取灭亡。你们甚至没有一个可以为自己保命的东西……所以我来赋予你们吧。这个世界的所有东西，都离不开最重要的一点——标签。你们的能力，思想，性格，似乎全都取自这个虚无缥缈的东西，而现在，我将尝试赋予你们这种奇妙的东西。",
            "尽量提高生存率……来让你们有更多的时间收集你们的情报，然后呢……名字叫什么好一些？可笑的小丑？自命不凡的废物？……太滑稽了，不过既然我提到了飞蛾，就叫做飞蛾扑火吧。"
        };

    private string[] fe_rj2 = {
            "距离上一位留下记录的已经过去了几代人了，一路走来的奔赴者们各司其职，到我这里，我们已经查清了影响战斗力的主要因素——我们认为和两个数据有关NPCPowPoint和NPCPow，虽然我的表述有些轻描淡写，但实际上为了这一天，已经有无数的人倒下了。为了证明这两者的相关和影响，又有一批人为此而死了。",
            "我并不认为这个计划是正常的，甚至说有些太过疯狂，我们需要不停地思考，不停地去用命换哪怕一点信息……我记得有一句话，如果一个布局复杂到需要让人不停思考，那么这个布局就是不合理的。我们用我们的生命和时间，还有美好的未来，换取得那一个后缀为7B40,A2D51A8这样毫无意义的地址，有什么用的？这样的地址我们已经获得了不下二十个，但是却一点都用不上。",
            "这样的计划真的，应该被废弃。没有任何人会选择加入这样的计划，然后毫无意义地死去。",
            "对了，文档下层还有一些地址和对应的字符，还有一些我们还没摸清的变量，后面的人记得用一下，我准备去试试还有没有其他的影响因素了。"
        };

    private string[] fe_rj3 = {
            ""
        };

    #endregion

    /// <summary>
    /// Advances the first story line by at most one stage per call. Each branch needs td_sw to
    /// equal its stage and a counter or flag to meet its condition; it then opens that stage's
    /// script with portrait 1 and increments td_sw so the same dialogue is not opened twice.
    /// Example: with td_sw 2 and td_newNpcNum 150 nothing happens; at 200 it opens td_string3 and
    /// leaves td_sw at 3.
    /// </summary>
    public void TdUpdate()
    {
        // Stage 0 has no condition, so the first call with td_sw at 0 opens td_string1 right away.
        if(td_sw == 0)
        {
            DialogMain(1,td_string1);
            td_sw++;
        }
        else if(td_sw == 1 && td_fiveNum >= 12)
        {
            DialogMain(1,td_string2);
            td_sw++;
        }
        else if(td_sw == 2 && td_newNpcNum >= 200)
        {
            DialogMain(1,td_string3);
            td_sw++;
        }
        else if(td_sw == 3 && td_killNum >= 20)
        {
            DialogMain(1,td_string4);
            td_sw++;
        }
        else if(td_sw == 4 && td_reGame == true)
        {
            DialogMain(1,td_stringEnd);
            td_sw++;
        }
    }

    /// <summary>
    /// Does nothing until WallBreakenStart has set wallSw, and among story lines it only handles
    /// wallNum 1.
    /// </summary>
    public void UpdateWallBreaken()
    {
        if(wallSw != 0)
        {
            if(wallNum == 1)
            {
                // The counter grows only while stage 1 waits for 12 saints, and it is incremented
                // before TdUpdate, so the round that meets the threshold is counted. Example: if
                // td_fiveNum reaches 12 on the seventh call after td_string1 opened,
                // td_fiveNum_round is 7 and event 1 plays.
                if(td_sw == 1)
                {
                    td_fiveNum_round++;
                }
                TdUpdate();
            }
        }
    }

    //开启破壁
    public void WallBreakenStart()
    {
        
        // Enables UpdateWallBreaken, then chooses the line. A fresh start picks 1 or 2 at random
        // and a line already begun is resumed. If both lines have begun, no branch matches and
        // wallNum keeps its previous value.
        wallSw = 1;
        if(td_sw == 0 && zs_sw == 0)
        {
            // The integer overload of Random.Range excludes its upper bound, so this yields 1 or
            // 2.
            wallNum = UnityEngine.Random.Range(1,3);
        }
        else if(td_sw == 0)
        {
            // Here td_sw is 0 but zs_sw is not, so the gambler line that has already started (2)
            // is resumed.
            wallNum = 2;
        }
        else if(zs_sw == 0)
        {
            // Here td_sw is nonzero and zs_sw is 0, so the first line (1) is resumed.
            wallNum = 1;
        }
    }


    //对话主体
    public void DialogMain(int chanum,string[] strs)
    {
        // A new dialogue starts from its first line.
        DialogOn(chanum);
        // Resetting nowNum means DialogClick must run once to show the first line. Until then the
        // box holds the "..." set by DialogOn.
        nowStrings = strs;
        nowNum = 0;
    }

    //点击下一步键
    public void DialogClick()
    {
        // Every click checks this first: any dialogue shorter than five lines is swapped for
        // zs_stringEnd with portrait 2. The rest of the method then reads the new array from its
        // first line.
        if(nowStrings.Length < 5)
        {
            DialogMain(2, zs_stringEnd);
        }

        // A choice: the option buttons replace the text panel, and nowNum stays on this [SELECT]
        // line, so SelectButton alone decides where reading resumes.
        if(nowStrings[nowNum].Contains("[SELECT]"))
        {
            dialogPanel.SetActive(false);
            buttonList.SetActive(true);
            int i = nowNum;
            int m = 0;
            // The scan stops at the first line exactly equal to [SELECTEND]. Trace for td_string1:
            // [SELECT] is at 8 and the options at 9 and 15 give selectNum 10 and 16; [SELECTEND]
            // at 20 gives selectEndNum 21.
            for (; nowStrings[i] != "[SELECTEND]"; i++)
            {
                if(nowStrings[i].Contains("[OPTION]"))
                {
                    // Substring(8) drops the eight characters of the [OPTION] marker, leaving the
                    // button label.
                    buttonList.transform.GetChild(m).GetChild(0).GetComponent<Text>().text = nowStrings[i].Substring(8);
                    // The target is the line after the option, which is the first line of its
                    // reply, or the [OPEND] itself when the option has no reply.
                    selectNum[m] = i + 1;
                    buttonList.transform.GetChild(m).gameObject.SetActive(true);
                    m++;

                }
            }
            selectEndNum = i+1;
        }
        else if(nowStrings[nowNum].Contains("[EVENT]"))
        {
            // Substring(7) removes the seven-character [EVENT] marker. The rest must be a plain
            // integer, or int.Parse throws.
            int eventNum =int.Parse(nowStrings[nowNum].Substring(7));
            // True steps into the event's lines. False advances to the matching [EVENTEND] and
            // then one line further, skipping the whole block.
            if(EventList(eventNum))
            {
                nowNum++;
            }
            else
            {
                while(nowStrings[nowNum] != "[EVENTEND]")
                {
                    nowNum++;
                }
                nowNum++;
            }
            // The recursive call shows the next visible line in the same click, so marker lines
            // never appear as text.
            DialogClick();
        }
        else if(nowStrings[nowNum].Contains("[EVENTEND]"))
        {
            // Reached after an event whose lines played. The marker carries no text, so it is
            // stepped over and the next line is shown.
            nowNum++;
            DialogClick();
        }
        else if(nowStrings[nowNum].Contains("[OPEND]"))
        {
            nowNum = selectEndNum;
            DialogClick();
        }
        else
        {
            // Ordinary line: it is shown and nowNum moves on. When it was the last line,
            // DialogExit deactivates the window in the same call.
            dialogText.text = nowStrings[nowNum];
            nowNum++;
            if (nowNum >= nowStrings.Length)
            {
                DialogExit();
            }
        }
    }

    //选项按钮
    public void SelectButton(int n)
    {
        // Called with the index of the pressed button. It restores the text panel, hides buttons 0
        // to 3, and continues from that button's selectNum entry, whose first line is shown by the
        // DialogClick call.
        buttonList.SetActive(false);
        dialogPanel.SetActive(true);
        for(int i = 0;i<4;i++)
        {
            buttonList.transform.GetChild(i).gameObject.SetActive(false);
        }
        nowNum = selectNum[n];
        DialogClick();
    }

    //展示破壁按钮
    public void WallBreakenButtonOn()
    {
        wallBreakenButton.SetActive(true);
    }

    //事件触发
    public bool EventList(int n)
    {
        // Maps the numbers used in [EVENT] lines to conditions. Event 1 is true while fewer than
        // ten rounds have been counted at stage 1, event 2 when td_newGame is set, and event 3
        // when td_lls is set. Any other number returns false, so its lines are skipped.
        switch(n)
        {
            case 1:
                if(td_fiveNum_round < 10)
                {
                    return true;
                }
                break;
            case 2:
                if(td_newGame == true)
                {
                    return true;
                }
                break;
            case 3:
                if(td_lls == true)
                {
                    return true;
                }
                break;
        }
        return false;
    }
    
    //对话框打开
    public void DialogOn(int chanum)
    {
        // chanum must be a valid index into pictures (0 to 4 with the default array), and dialog's
        // first child must have an Image component, or this line throws.
        dialog.transform.GetChild(0).GetComponent<Image>().sprite = pictures[chanum];
        dialogText.text = "...";
        dialog.SetActive(true);
    }

    //对话框更新
    public void DialogUpdate(string str)
    {
        // Sets the text without touching nowNum, so the next DialogClick overwrites it with the
        // current script line.
        dialogText.text = str;
    }

    //对话框结束
    public void DialogExit()
    {
        // Only hides the window. nowNum is left at the array length, so a later DialogClick needs
        // DialogMain first to reset it.
        dialog.SetActive(false);
    }
    
}
