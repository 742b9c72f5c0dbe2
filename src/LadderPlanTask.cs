/*
 * One challenge node in a ladder of tasks. It stays locked until every task in `unlockCondition`
 * is solved. The flow runs `SelectTeam`, then the team picker, then the confirmation panel, then
 * `EnterTask`, which spawns the round panel. When the task ends, `TaskEnd` reports what was gained
 * since the previous completion. `TaskEnd` then marks the task solved, asks each task in `ladder`
 * to recheck its lock, refreshes `pogSum` and passes `allAdd` to `gameManager`.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LadderPlanTask : MonoBehaviour
{
    [Header("外部组件")]
    [Tooltip("标题")]
    public Text title;
    [Tooltip("介绍")]
    public Text introduce;
    [Tooltip("挑战按钮")]
    public GameObject nextButton;
    [Tooltip("锁")]
    public GameObject lockImage;
    public bool isBeLocked;
    public bool isSoveled;
    [Tooltip("前置条件")]
    public LadderPlanTask[] unlockCondition;
    [Tooltip("两个上级")]
    public LadderPlanTask[] ladder;
    [Tooltip("使用下一轮找到所有队伍情况")]
    public NextButton gameManager;
    [Tooltip("用来存放最终结果的文本框")]
    public GameObject textGameObject;
    [Tooltip("选队界面")]
    public GameObject teamSelect;
    [Tooltip("选队界面")]
    public GameObject taskRoundPanel;
    [Header("数据")]
    [Tooltip("用来储存此次完成记录")]
    public string ladderPlanRecord = "";

    [Header("")]
    [Tooltip("当前挑战队伍")]
    public TeamMain team;
    [Tooltip("场次类型，0为选项，1为属性挑战，2为战斗挑战")]
    public int[] RoundType;
    [Tooltip("场次object")]
    public ScriptableObject[] RoundObject;
    [Tooltip("总奖励累计")]
    public LadderPlanPointAdd allAdd;
    [Tooltip("总奖励累计存储")]
    public LadderPlanPointAdd lastallAdd;
    [Tooltip("每一层的奖励累计")]
    public LadderPlanPointAdd[] roundAdd;
    [Tooltip("战斗帮助的tag表")]
    public List<NPCTag> fightTagList;
    [Tooltip("选项帮助的tag表")]
    public List<NPCTag> selectTagList;
    [Tooltip("挑战帮助的tag表")]
    public List<NPCTag> taskTagList;
    [Tooltip("Tag列表")]
    public List<NPCTag> tagList;
    [Header("显示表")]
    public POGSum pogSum;

    /// <summary>
    /// The task is locked if any prerequisite is unsolved; an empty `unlockCondition` leaves it
    /// unlocked.
    /// </summary>
    public void UpdateMyPanel()
    {
        bool isB = false;
        for (int i = 0; i < unlockCondition.Length; i++)
        {
            if (!unlockCondition[i].isSoveled)
            {
                isB = true;
            }
        }
        isBeLocked = isB;
        // The lock image is only ever hidden here, never shown again.
        if (!isB)
        {
            lockImage.SetActive(false);
        }
    }

    private void Start()
    {
        UpdateMyPanel();
    }

    public void SelectTeam() 
    {
        if (isBeLocked)
        {
            return;
        }
        // The picker is placed three levels up, under the same ancestor the round panel uses in
        // `EnterTask`.
        LadderPlanSelectTeam lpts = Instantiate(teamSelect,transform.parent.parent.parent).GetComponent<LadderPlanSelectTeam>();
        lpts.gameManager = gameManager;
        lpts.nowLPT = this;
    }

    public void EnterTask(GameObject DeleObject ,TeamMain nowTeam)
    {
        team = nowTeam;
        LadderPlanRound lpr = Instantiate(taskRoundPanel,transform.parent.parent.parent).GetComponent<LadderPlanRound>();
        lpr.task = this;
        // `tagList` was filled by `LadderPlanTeamEnter.Initialize` before `Enter` led here.
        lpr.tagList = tagList;
        lpr.Initialize();
        // `DeleObject` is the picker panel that holds the confirmation panel, so both close
        // together.
        Destroy(DeleObject);
    }

    public void TaskEnd()
    {
        nextButton.SetActive(false);
        // Each figure is the gain since the last completion, times 100 and rounded to a whole
        // number. For example, `LPowerPoint` 0.3 against a stored 0.1 prints "20%".
        textGameObject.GetComponent<Text>().text = "战斗力：" + ((allAdd.LPowerPoint-lastallAdd.LPowerPoint)*100).ToString("f0") + "%  生存力:" + ((allAdd.LLivePoint - lastallAdd.LLivePoint) * 100).ToString("f0") +
            "%\n开锁率:" + ((allAdd.LGNLPoint - lastallAdd.LGNLPoint) * 100).ToString("f0") + "%  奖励获取:" + ((allAdd.LGoldPoint - lastallAdd.LGoldPoint) * 100).ToString("f0") + "%\n其他:";
        // Storing the current totals afterward makes the next completion report only new gains.
        lastallAdd.LPowerPoint = allAdd.LPowerPoint;
        lastallAdd.LLivePoint = allAdd.LLivePoint;
        lastallAdd.LGNLPoint = allAdd.LGNLPoint;
        lastallAdd.LGoldPoint = allAdd.LGoldPoint;
        // Collects switch ids from every round, without duplicates and in first-seen order, so
        // each description is listed once.
        List<int> startIds = new List<int>();
        for (int i = 0; i < roundAdd.Length; i++)
        {
            for (int j = 0; j < roundAdd[i].LPsingleSwitch.Count; j++)
            {
                if (!startIds.Contains(roundAdd[i].LPsingleSwitch[j]))
                {
                    startIds.Add(roundAdd[i].LPsingleSwitch[j]);
                }
            }
        }
        for (int i = 0; i < startIds.Count; i++)
        {
            textGameObject.GetComponent<Text>().text += "\n"+LadderPlanSwitch.Getinstance().GetSwitchIntroduce(startIds[i]);
        }
        textGameObject.SetActive(true);
        isSoveled = true;
        // `isSoveled` must be set before this loop, because those tasks test it in
        // `UpdateMyPanel`.
        for (int i = 0; i < ladder.Length; i++)
        {
            ladder[i].UpdateMyPanel();
        }
        pogSum.UpdatePanel();
        gameManager.LadderAdd(allAdd);
    }

    public void UpdateTeams() 
    {

    }
}
