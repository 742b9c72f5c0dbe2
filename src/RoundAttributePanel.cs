/*
 * Plays one attribute-challenge round as a frame-driven sequence of five stages held in `m_sw`,
 * run one at a time by `Update`. Four images pop in, then the option panel unfolds. Team members
 * are then shown one by one, each adding a contribution percentage until the total exceeds 100
 * (pass) or the members run out (fail). The result image fades in and out, any reward is copied
 * into `RoundAdd` and listed, and finally the continue button gets the outcome. `anim` starts the
 * sequence; `team`, `taskAttributes` and `RoundAdd` must be set first.
 */
using UnityEngine;
using UnityEngine.UI;

public class RoundAttributePanel : MonoBehaviour
{
    [Header("动画相关")]
    [Tooltip("开关")]
    bool[] m_sw = new bool[5];
    [Tooltip("当前进行到第几个轮回者")]
    int m_npc_num = -1;
    [Tooltip("进度")]
    float[] progress = new float[2];
    [Header("数据内容")]
    [Tooltip("每一层的奖励累计")]
    public LadderPlanPointAdd RoundAdd;
    [Tooltip("是否通过")]
    bool isPass;
    [Tooltip("时间")]
    private float m_time;
    [Header("外部组件")]
    [Tooltip("图片表")]
    public GameObject[] imageObject;
    [Tooltip("选项表")]
    public GameObject selectPanel;
    [Tooltip("当前挑战")]
    public LadderTaskAttributes taskAttributes;
    [Tooltip("当前挑战类型名称")]
    public GameObject taskNameText;
    [Tooltip("轮回者面板")]
    public GameObject NPCPanel;
    [Tooltip("轮回者图片")]
    public Image npcImage;
    [Tooltip("轮回者介绍")]
    public Text npcIntro;
    [Tooltip("进度条")]
    public GameObject bar;
    [Tooltip("贡献度文本")]
    public Text contributionText;
    [Tooltip("当前挑战队伍")]
    public TeamMain team;
    [Tooltip("结局图片")]
    public Sprite[] resImage;
    [Tooltip("结局图片组件")]
    public Image resObject;
    [Tooltip("当前图片进度")]
    int imageN;
    [Tooltip("属性增加文本")]
    public Text addText;
    [Tooltip("继续按钮")]
    public GameObject button;
    [Tooltip("显示框")]
    public GameObject upAndDie;


    public void Initialize()
    {
        
    }

    public void anim()
    {
        // `pointType` values outside 1–5 leave the label text unchanged.
        switch (taskAttributes.pointType)
        {
            case 1:
                taskNameText.GetComponent<Text>().text = "挑战-基因锁";
                break;
            case 2:
                taskNameText.GetComponent<Text>().text = "挑战-潜力";
                break;
            case 3:
                taskNameText.GetComponent<Text>().text = "挑战-奖励获取";
                break;
            case 4:
                taskNameText.GetComponent<Text>().text = "挑战-战斗力参数";
                break;
            case 5:
                taskNameText.GetComponent<Text>().text = "挑战-战斗力";
                break;
        }
        m_sw[0] = true;
    }

    void Update()
    {
        if (m_sw[0])
        {
            m_time += Time.deltaTime;
            // Every 0.25 s the next image starts; its scale grows as `m_time * 4`, reaching 1 at
            // the end of its slot. After image index 3 finishes, `imageN` reaches 4 and one more
            // 0.25 s passes before stage 1 starts. `imageObject` therefore needs at least four
            // entries.
            if (m_time >= .25f)
            {
                m_time = .0f;
                if (imageN < 4)
                {
                    imageN += 1;
                }
                else
                {
                    m_sw[0] = false;
                    m_sw[1] = true;
                    selectPanel.SetActive(true);
                }
            }
            if (imageN < 4)
            {
                imageObject[imageN].transform.localScale = new Vector3(m_time * 4,m_time * 4, 1f);
            }
        }
        else if (m_sw[1])
        {
            m_time += Time.deltaTime;
            // Over 0.5 s the panel's height scale goes from 0 to 1 and its alpha to 0.75. Clamping
            // `m_time` to 0.5 makes stage 2's first frame pass the 0.5 check at once and load the
            // first member immediately.
            if (m_time >= .5f)
            {
                m_sw[1] = false;
                m_sw[2] = true;
                m_time = .5f;
            }
            selectPanel.transform.localScale = new Vector3(1f, m_time * 2f, 1f);
            selectPanel.GetComponent<Image>().color = new Color(1f,1f,1f,m_time*1.5f);
        }
        else if (m_sw[2])
        {
            m_time += Time.deltaTime;
            // The bar lerps from the old to the new progress over the 0.5s step.
            NPCPanel.transform.localScale =new Vector3(1f,m_time<0.1f?1f*m_time*10:1f,1f);
            bar.transform.localScale = new Vector3(progress[0]/100+Mathf.Min(m_time*2,1f)*(progress[1]/100-progress[0]/100),1f ,1f);
            if (m_time>=.5f)
            {
                // The fail check runs before the pass check, so if both hold on the same step the
                // pass result is the one kept.
                if (m_npc_num >= team.NPC.Count)
                {
                    m_sw[2] = false;
                    m_sw[3] = true;
                    isPass = false;
                    resObject.sprite = resImage[0];
                    resObject.gameObject.SetActive(true);
                    bar.transform.localScale = new Vector3(1f, 1f, 1f);
                }
                if (progress[1] > 100)
                {
                    m_sw[2] = false;
                    m_sw[3] = true;
                    isPass = true;
                    resObject.sprite = resImage[1];
                    resObject.gameObject.SetActive(true);
                    bar.transform.localScale = new Vector3(1f, 1f, 1f);
                }
                // After the last member, `m_npc_num` passes the team size and no one is loaded.
                // Resetting `m_time` gives stage 3 a fresh clock.
                m_npc_num += 1;
                m_time = .0f;
                if (m_npc_num < team.NPC.Count)
                {
                    npcImage.sprite = team.NPC[m_npc_num].NPC_image.sprite;
                    npcIntro.text = team.NPC[m_npc_num].GetNPCName() + "\n"+ team.NPC[m_npc_num].npcGoldType.GetName((int)team.NPC[m_npc_num].npcGNL)+"\n" + team.NPC[m_npc_num].npcGNL;
                    float m = 0;
                    switch (taskAttributes.pointType)
                    {
                        case 1:
                            // Each case is the member's value as a percentage of `needPoint`.
                            m = (int)team.NPC[m_npc_num].npcGNL / taskAttributes.needPoint*100;
                            break;
                        case 2:
                            m = team.NPC[m_npc_num].npcPotential/taskAttributes.needPoint * 100;
                            break;
                        case 3:
                            m = (1+team.NPC[m_npc_num].npcGoldPoint + team.NPC[m_npc_num].professionGoldPoint) / taskAttributes.needPoint * 100;
                            break;
                        case 4:
                            m = (1+team.NPC[m_npc_num].npcPowerPoint + team.NPC[m_npc_num].professionPowerPoint) / taskAttributes.needPoint * 100;
                            break;
                        case 5:
                            m = team.NPC[m_npc_num].GetNPCPower() / taskAttributes.needPoint * 100;
                            break;
                    }
                    // The shown figure excludes the tag bonus added below; only `progress`
                    // includes it.
                    contributionText.text = m.ToString("f2") + "%";
                    if (taskAttributes.needTag != null)
                    {
                        if (team.NPC[m_npc_num].npcTag.Contains(taskAttributes.needTag))
                        {
                            m += 35;
                            GameObject up = Instantiate(upAndDie,transform.parent.parent);
                            up.transform.GetChild(0).GetComponent<Text>().text = taskAttributes.needTag.tagName + "\n贡献度+35%";
                        }
                    }
                    // The running total accumulates across members. For example, contributions of
                    // 40, 35 and 30 give totals of 40, 75 and 105, so the round passes after the
                    // third member.
                    progress[0] = progress[1];
                    progress[1] += m;
                }
            }

        }
        else if (m_sw[3])
        {
            m_time += Time.deltaTime;
            // Alpha rises over 0–0.5 s, holds at 1 until 1.5 s, then falls. For example, at 1.75 s
            // alpha is (2 - 1.75) * 2 = 0.5. After 2 s the stage ends.
            if (m_time<=.5f)
            {
                resObject.color = new Color(1f,1f,1f,m_time*2);
            }
            else if(m_time>1.5f)
            {
                resObject.color = new Color(1f, 1f, 1f, (2 - m_time) * 2);
            }
            else
            {
                resObject.color = new Color(1f, 1f, 1f, 1f);
            }
            if (m_time > 2f)
            {
                m_time = .0f;
                m_sw[3] = false;
                m_sw[4] = true;
                NPCPanel.SetActive(false);
                addText.gameObject.SetActive(true);
                // Only a pass copies the task's rewards; on a fail `RoundAdd` keeps its existing
                // values, and its switch ids are listed either way.
                if (isPass)
                {
                    RoundAdd.LPowerPoint = taskAttributes.LPowerPoint;
                    RoundAdd.LLivePoint = taskAttributes.LLivePoint;
                    RoundAdd.LGoldPoint = taskAttributes.LGoldPoint;
                    RoundAdd.LGNLPoint = taskAttributes.LGNLPoint;
                }
                addText.text = "获取值:\n全空间战斗力加值：" + (RoundAdd.LPowerPoint * 100).ToString("f0") + "%\n全空间生存力加值:" + (RoundAdd.LLivePoint * 100).ToString("f0") +
                    "%\n全空间开锁率加值:" + (RoundAdd.LGNLPoint * 100).ToString("f0") + "%\n全空间奖励获取加值:" + (RoundAdd.LGoldPoint * 100).ToString("f0") + "%\n其他:";
                for (int i = 0; i < RoundAdd.LPsingleSwitch.Count; i++)
                {
                    addText.text += "\n" + LadderPlanSwitch.Getinstance().GetSwitchIntroduce(RoundAdd.LPsingleSwitch[i]) ;
                }
            }

        }
        else if (m_sw[4])
        {
            m_time += Time.deltaTime;
            // Moves the bar's parent upward ever faster while the text fades in over 1s: 8 × m_time
            // a frame at 60 frames a second, scaled by the frame's length at any other rate.
            bar.transform.parent.position = new Vector3(bar.transform.parent.position.x,bar.transform.parent.position.y+ 8 * m_time * Time.deltaTime * 60,bar.transform.parent.position.z);
            // Alpha equals `m_time`, so the yellow text is fully opaque at 1 s, when the stage
            // ends.
            addText.color = new Color(1f,1f,0f,m_time);
            if (m_time > 1f)
            {
                m_sw[4] = false;
                button.SetActive(true);
                // `AttributeNextButton` reports this value to the round when clicked.
                button.GetComponent<AttributeNextButton>().isPass = isPass;
            }
        }
    }
}
