/*
 * Runs a ladder challenge as a chain of rounds and collects their rewards. Initialize copies the
 * round types, round data and per-round reward records from task, builds one progress marker per
 * round and starts round 0 through Task, which spawns the panel for that round's type under
 * MaskPanel. NextTask advances the index and either starts the next round or, after a failure or
 * the last round, calls RoundEnd. On a pass RoundEnd adds every round's rewards into allAdd and
 * calls task.TaskEnd; in both cases it destroys this object.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class LadderPlanRound : MonoBehaviour
{
    [Header("内容相关")]
    [Tooltip("当前场次")]
    public int nowRound;
    [Tooltip("场次类型，0为选项，1为属性挑战，2为战斗挑战")]
    public int[] RoundType;
    [Tooltip("场次object")]
    public ScriptableObject[] RoundObject;

    [Header("关卡显示")]
    [Tooltip("关卡长度表")]
    public GameObject RoundImagePanel;
    [Tooltip("关卡长度图")]
    public GameObject RoundImage;
    [Tooltip("关卡文本")]
    public Text roundText;

    [Header("奖励累计")]
    [Tooltip("总奖励累计")]
    public LadderPlanPointAdd allAdd;
    [Tooltip("每一层的奖励累计")]
    public LadderPlanPointAdd[] roundAdd;
    
    [Header("外部组件")]
    [Tooltip("挑战组件")]
    public LadderPlanTask task;
    [Tooltip("界面组件")]
    public GameObject MaskPanel;
    [Tooltip("创建界面组件")]
    public GameObject[] creatPanel;
    [Tooltip("Tag列表")]
    public List<NPCTag> tagList;
    public void Initialize()
    {

        // Task indexes RoundType and roundAdd with the same nowRound as RoundObject, so both need
        // at least RoundObject.Length entries.
        roundAdd = task.roundAdd;
        RoundType = task.RoundType;
        RoundObject = task.RoundObject;
        roundText.text = task.title.text;
        // Marker i sits at child index i only if RoundImagePanel starts empty, and Task colours
        // the markers by those indices.
        for (int i = 0; i < RoundObject.Length; i++)
        {
            Instantiate(RoundImage, RoundImagePanel.transform);
        }
        Task();
    }
    public void Task()
    {
        if (nowRound >= RoundObject.Length)
        {
            // With 3 rounds and nowRound 3, marker 2 turns green and then every round's rewards
            // are summed into allAdd.
            RoundImagePanel.transform.GetChild(nowRound-1).GetComponent<Image>().color = Color.green;
            foreach(LadderPlanPointAdd p in roundAdd)
            {
                allAdd.LPowerPoint += p.LPowerPoint;
                allAdd.LLivePoint += p.LLivePoint;
                allAdd.LGoldPoint += p.LGoldPoint;
                allAdd.LGNLPoint += p.LGNLPoint;
                for(int i = 0; i < p.LPsingleSwitch.Count;i++)
                {
                    // Each switch id a round lists sets its flag in allAdd.LPswitch; a repeated id
                    // just sets the same flag again.
                    allAdd.LPswitch[p.LPsingleSwitch[i]] = true;
                }
            }
        }
        else
        {
            // The cast of RoundObject must match the round type, or it throws
            // InvalidCastException.
            if (RoundType[nowRound] == 0)
            {
                RoundSelectPanel a = Instantiate(creatPanel[0], MaskPanel.transform).GetComponent<RoundSelectPanel>();
                a.optionList = (LadderEventOptionsList)RoundObject[nowRound];
                a.roundAdd = roundAdd[nowRound];
                a.tagList = tagList;
                a.Initialize();
            }
            if (RoundType[nowRound] == 1)
            {
                RoundAttributePanel a = Instantiate(creatPanel[1], MaskPanel.transform).GetComponent<RoundAttributePanel>();
                a.taskAttributes = (LadderTaskAttributes)RoundObject[nowRound];
                a.RoundAdd = roundAdd[nowRound];
                a.team = task.team;
                a.anim();
            }
            if (RoundType[nowRound] == 2)
            {
                RoundFightPanel a = Instantiate(creatPanel[2], MaskPanel.transform).GetComponent<RoundFightPanel>();
                a.monsters = (LadderFightEnemy)RoundObject[nowRound];
                a.team = task.team;
                a.taskRound = this;
                a.tagList = tagList;
                a.Initialize();
                a.anim();
                // RoundAdd is first read when the fight resolves in a later Update, so setting it
                // after Initialize and anim still takes effect.
                a.RoundAdd = roundAdd[nowRound];
            }
            if (nowRound > 0)
            {
                // The previous marker turns green and the current one gray.
                RoundImagePanel.transform.GetChild(nowRound - 1).GetComponent<Image>().color = Color.green;
            }
            RoundImagePanel.transform.GetChild(nowRound).GetComponent<Image>().color = Color.gray;
        }
    }
    public void NextTask(bool isPass)
    {
        nowRound++;
        // A failure ends the run at once even when rounds remain, and a pass after the last round
        // also goes to RoundEnd.
        if (nowRound < RoundObject.Length&isPass)
        {
            Task();
        }
        else
        {
            RoundEnd(isPass);
        }
    }
    public void RoundEnd(bool isPass)
    {
        // Rewards reach allAdd only on a pass; on a failure nothing from roundAdd is added.
        if (isPass)
        {
            for(int i = 0; i < roundAdd.Length; i++)
            {
                allAdd.LPowerPoint += roundAdd[i].LPowerPoint;
                allAdd.LLivePoint += roundAdd[i].LLivePoint;
                allAdd.LGoldPoint += roundAdd[i].LGoldPoint;
                allAdd.LGNLPoint += roundAdd[i].LGNLPoint;
                for(int u = 0; u < roundAdd[i].LPsingleSwitch.Count; u++)
                {
                    allAdd.LPswitch[roundAdd[i].LPsingleSwitch[u]] = true;
                }
            }
            task.TaskEnd();
            Destroy(this.gameObject);
        }
        else
        {
            Destroy(this.gameObject);
        }
    }
}
