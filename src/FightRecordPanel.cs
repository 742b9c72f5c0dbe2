/*
 * Plays back a finished fight as a growing list of Text lines under textPanel, driven from Update
 * by the three m_sw flags in turn. Initialize stores the line lists, option index, pass result and
 * enemy data, posts the chosen option's result and raises the first flag. The phases then unfold
 * the panel and alternate the battle lines, post the reward summaries, and place the pass or fail
 * icon before enabling the continue button. The flag checks form an else-if chain, so only one
 * phase runs per frame, and each phase clears its flag and raises the next.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using System.Collections.Generic;
using System.Linq;

public class FightRecordPanel : MonoBehaviour
{
    [Tooltip("第一个表示开始，第二个表示结束图片，第三个表示结算")]
    public bool[] m_sw = new bool[3];
    [Tooltip("时间记录")]
    public float m_time;
    [Tooltip("当前数据")]
    private int[] num = new int[2];

    [Header("用于战斗")]
    [Tooltip("图标,0为失败，1为成功")]
    public GameObject[] resImage;
    [Tooltip("用来增加文本的界面")]
    public GameObject textPanel;
    [Tooltip("用来增加到界面的Text")]
    public GameObject newText;
    [Tooltip("继续按钮")]
    public GameObject button;
    [Tooltip("文本")]
    public List<string> fightString;
    public List<string> monfightString;
    [Tooltip("是否过关")]
    private bool isPass;
    [Tooltip("选择")]
    public int selectInt;
    [Tooltip("怪物")]
    private LadderFightEnemy monster;
    /// <summary>
    /// Turn marker for the line playback: 0 takes the next line from fightString, 1 from
    /// monfightString.
    /// </summary>
    [Tooltip("当前轮次")]
    private int lun;
    /// <summary>
    /// selectInt must be a valid index into mon.optionsList, because both this first line and the
    /// second reward summary read that option.
    /// </summary>
    public void Initialize(List<string> ft,List<string> moft,int sint,bool isP,LadderFightEnemy mon)
    {
        m_sw[0] = true;
        fightString = ft;
        monfightString = moft;
        selectInt = sint;
        isPass = isP;
        monster = mon;
        Text n = Instantiate(newText, textPanel.transform).GetComponent<Text>();
        n.text = monster.optionsList[selectInt].result;
        n.color = Color.white;
    }
    private void Update()
    {
        if (m_sw[0])
        {
            m_time += Time.deltaTime;
            if (m_time <= 0.5f)
            {
                // While m_time runs from 0 to 0.5 the Y scale is m_time * 2, so the panel is half
                // height at 0.25 s and full height at 0.5 s.
                this.transform.localScale = new Vector3(1, 1 * m_time * 2, 1);
            }
            else if (m_time > 0.75f)
            {
                // Lines alternate with the team's line first, each posted once m_time passes 0.75;
                // resetting m_time to 0.5 leaves a 0.25 s gap. The phase ends as soon as the side
                // whose turn it is has no line left.
                if(lun==0&num[0]<fightString.Count)
                {
                    m_time = 0.5f;
                    Text a = Instantiate(newText, textPanel.transform).GetComponent<Text>();
                    a.text = fightString[num[0]];
                    a.color = Color.green;
                    num[0]++;
                    lun = 1;
                }
                else if (lun == 1 & num[1] < monfightString.Count)
                {
                    m_time = 0.5f;
                    Text a = Instantiate(newText, textPanel.transform).GetComponent<Text>();
                    a.text = monfightString[num[1]];
                    a.color = Color.red;
                    num[1]++;
                    lun = 0;
                }
                else
                {
                    m_sw[0] = false;
                    m_sw[1] = true;
                    m_time = 0;
                }
            }
        }
        else if (m_sw[1])
        {
            m_time += Time.deltaTime;
            // After a 0.5 s pause this posts the enemy's base rewards in white and the chosen
            // option's rewards in yellow; each rate is multiplied by 100 with no decimals, so 0.2
            // shows as 20%.
            if (m_time>0.5f)
            {

                Text a = Instantiate(newText, textPanel.transform).GetComponent<Text>();
                a.text = "获取值:" + "\n全空间战斗力加值：" + (monster.LPowerPoint * 100).ToString("f0") + "%" + "\n全空间生存力加值:" + (monster.LLivePoint * 100).ToString("f0") + "%" +
                    "\n全空间开锁率加值:" + (monster.LGNLPoint * 100).ToString("f0") + "%" + "\n全空间奖励获取加值:" + (monster.LGoldPoint * 100).ToString("f0") + "%" + "\n其他:";
                a.color = Color.white;
                for (int i = 0; i < monster.LPsingleSwitch.Count; i++)
                {
                    a.text = a.text + "\n" + LadderPlanSwitch.Getinstance().GetSwitchIntroduce(monster.LPsingleSwitch[i]);
                }
                a = Instantiate(newText, textPanel.transform).GetComponent<Text>();
                // needTag is a Unity object, so the test is true only when a tag is assigned, and
                // only then does its tagName appear in parentheses.
                a.text = "选项获取值" + (monster.optionsList[selectInt].needTag ? ("(" + monster.optionsList[selectInt].needTag.tagName + ")") : "") + ":" + "\n全空间战斗力加值：" + (monster.optionsList[selectInt].LPowerPoint * 100).ToString("f0") + "%" + "\n全空间生存力加值:" + (monster.optionsList[selectInt].LLivePoint * 100).ToString("f0") + "%" +
                    "\n全空间开锁率加值:" + (monster.optionsList[selectInt].LGNLPoint * 100).ToString("f0") + "%" + "\n全空间奖励获取加值:" + (monster.optionsList[selectInt].LGoldPoint * 100).ToString("f0") + "%" + "\n其他:";
                a.color = Color.yellow;
                for (int i = 0; i < monster.optionsList[selectInt].LPsingleSwitch.Count; i++)
                {
                    a.text = a.text + "\n" + LadderPlanSwitch.Getinstance().GetSwitchIntroduce(monster.optionsList[selectInt].LPsingleSwitch[i]);
                }
                m_sw[1] = false;
                m_sw[2] = true;
                m_time = 0;
            }
        }
        else if (m_sw[2])
        {
            m_time += Time.deltaTime;
            if (m_time>0.5f)
            {
                if (isPass)
                {
                    Instantiate(resImage[1], textPanel.transform);
                }
                else
                {
                    Instantiate(resImage[0], textPanel.transform);
                }
                m_sw[2] = false;
                m_time = 0;
                // No further flag is raised, so Update stays idle from here and the continue
                // button carries the pass result onward.
                button.SetActive(true);
                button.GetComponent<FightRecordNextButton>().isPass = isPass;
            }
        }
    }
}
