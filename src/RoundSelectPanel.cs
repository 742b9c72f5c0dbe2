/*
 * Runs one event scene as three timed phases that Update advances according to the m_sw flags.
 * Initialize sets the background sprite and starts phase 0, which stretches the background and
 * then shows the prompt. EnterText builds one button per visible option and starts phase 1, which
 * stretches the option panel. SelectOption, called by those buttons, starts phase 2, a white fade
 * that ends by adding the chosen option's bonuses into roundAdd and showing a summary; NextTask
 * then hides the summary and hands control to LadderPlanRound.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RoundSelectPanel : MonoBehaviour
{
    [Header("数据组件")]
    [Tooltip("时间")]
    float m_time = 0.0f;
    [Tooltip("单场数据")]
    public LadderEventOptionsList optionList = null;
    [Tooltip("单场提升")]
    public LadderPlanPointAdd roundAdd;
    [Tooltip("动画轮次")]
    bool[] m_sw = new bool[3] { false, false, false };
    [Tooltip("选择选项")]
    public int selectInt = -1;

    [Header("外部组件")]
    [Tooltip("选项面板组件")]
    public GameObject selectPanel = null;
    [Tooltip("单个选项")]
    public GameObject select = null;
    [Tooltip("背景图片")]
    public GameObject backGroundImage = null;
    [Tooltip("确认文本框")]
    public GameObject enterTextPanel = null;
    [Tooltip("确认文本")]
    public GameObject enterText = null;
    [Tooltip("白光")]
    public GameObject whitePanel = null;
    [Tooltip("信息面板")]
    public GameObject infoPanel = null;
    [Tooltip("信息")]
    public Text info = null;
    [Tooltip("Tag列表")]
    public List<NPCTag> tagList = null;

    public void Initialize()
    {
        backGroundImage.GetComponent<Image>().sprite = optionList.myImage;
        m_sw[0] = true;
    }

    public void NextTask()
    {
        infoPanel.SetActive(false);
        // LadderPlanRound must sit four levels up the hierarchy, or GetComponent returns null and
        // the call throws.
        transform.parent.parent.parent.parent.GetComponent<LadderPlanRound>().NextTask(true);
    }

    public void SelectOption(int n)
    {
        m_sw[2] = true;
        selectInt = n;
        selectPanel.SetActive(false);
        whitePanel.SetActive(true);
    }

    public void EnterText()
    {
        for (int i = 0; i < optionList.Options.Length; i++)
        {
            // Options with a needTag appear only when tagList holds that tag, and options without
            // one always appear; tagged options missing from tagList get no button.
            if (optionList.Options[i].needTag && tagList.Contains(optionList.Options[i].needTag))
            {
                GameObject S = Object.Instantiate(select, selectPanel.transform);
                S.transform.GetChild(0).GetComponent<Text>().text = (optionList.Options[i].needTag ? "(" + optionList.Options[i].needTag.tagName + ")" : "") + optionList.Options[i].introduce;
                S.GetComponent<Image>().color = optionList.Options[i].needTag ? Color.yellow : Color.white;
                // N keeps the index into Options, so skipped options do not shift the numbers
                // later passed to SelectOption.
                S.GetComponent<OptionSelectButton>().N = i;
            }
            else if (!optionList.Options[i].needTag)
            {
                GameObject S = Object.Instantiate(select, selectPanel.transform);
                S.transform.GetChild(0).GetComponent<Text>().text = (optionList.Options[i].needTag ? "(" + optionList.Options[i].needTag.tagName + ")" : "") + optionList.Options[i].introduce;
                S.GetComponent<Image>().color = optionList.Options[i].needTag ? Color.yellow : Color.white;
                S.GetComponent<OptionSelectButton>().N = i;
            }
            
        }



        m_sw[1] = true;
        enterTextPanel.SetActive(false);
        selectPanel.SetActive(true);
    }

    public void Update()
    {
        // The else-if chain runs at most one phase per frame, with phase 0 taking priority over
        // phase 1, and phase 1 over phase 2.
        if (m_sw[0])
        {
            m_time += Time.deltaTime;
            // Height scale is twice the elapsed time and reaches 1 at 0.5 s; the last frame can
            // overshoot, so 0.52 s gives 1.04, and that value stays.
            backGroundImage.transform.localScale = new Vector3(1.0f, m_time * 2.0f, 1.0f);
            if (m_time >= 0.5f)
            {
                m_time = 0.0f;
                m_sw[0] = false;
                enterText.GetComponent<Text>().text = optionList.introduce;
                enterTextPanel.SetActive(true);
            }
        }
        else if (m_sw[1])
        {
            m_time += Time.deltaTime;
            selectPanel.transform.localScale = new Vector3(1.0f, m_time * 2.0f, 1.0f);
            if (m_time > 0.5f)
            {
                m_time = 0.0f;
                m_sw[1] = false;
            }
        }
        else if (m_sw[2])
        {
            m_time += Time.deltaTime;
            // Alpha equals elapsed seconds, so the panel reaches full opacity at 1 s and stays
            // opaque until the 1.2 s cutoff.
            whitePanel.GetComponent<Image>().color = new Color(1.0f, 1.0f, 1.0f, m_time);
            if (m_time > 1.2f)
            {
                m_sw[2] = false;
                whitePanel.SetActive(false);

                // Each selection adds to whatever roundAdd already holds rather than replacing it.
                roundAdd.LPowerPoint += optionList.Options[selectInt].LPowerPoint;
                roundAdd.LLivePoint += optionList.Options[selectInt].LLivePoint;
                roundAdd.LGoldPoint += optionList.Options[selectInt].LGoldPoint;
                roundAdd.LGNLPoint += optionList.Options[selectInt].LGNLPoint;
                
                for (int i = 0; i < optionList.Options[selectInt].LPsingleSwitch.Count; i++)
                {
                    roundAdd.LPsingleSwitch.Add(optionList.Options[selectInt].LPsingleSwitch[i]);
                }

                // Bonuses are shown as whole percentages, so a stored 0.15 prints as 15%.
                info.text = "选项获取值" + (optionList.Options[selectInt].needTag ? "(" + optionList.Options[selectInt].needTag.tagName + ")" : "") + ":\n"
                    + "全空间战斗力加值：" + (optionList.Options[selectInt].LPowerPoint * 100.0f).ToString("f0") + "%\n"
                    + "全空间生存力加值:" + (optionList.Options[selectInt].LLivePoint * 100.0f).ToString("f0") + "%\n"
                    + "全空间开锁率加值:" + (optionList.Options[selectInt].LGNLPoint * 100.0f).ToString("f0") + "%\n"
                    + "全空间奖励获取加值:" + (optionList.Options[selectInt].LGoldPoint * 100.0f).ToString("f0") + "%\n"
                    + "其他:";
                info.color = Color.yellow;
                for (int i = 0; i < optionList.Options[selectInt].LPsingleSwitch.Count; i++)
                {
                    info.text += "\n"+LadderPlanSwitch.Getinstance().GetSwitchIntroduce(optionList.Options[selectInt].LPsingleSwitch[i]);             
                }
                infoPanel.SetActive(true);
            }
        }
    }
}
