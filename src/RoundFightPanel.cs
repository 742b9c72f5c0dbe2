/*
 * Runs one fight round as a timed sequence driven from Update by the six m_sw flags. Initialize
 * picks the team sprite, records the start positions and computes both power totals; anim starts
 * the slide-in, which ends by showing introPanel. Once m_sw[1] is raised through SwOpen, Update
 * waits and then builds one button per usable option. A click calls FightSelect, which recomputes
 * both powers with that option's modifiers and starts the count-up, the white flash and zoom, and
 * then the resolution. The resolution decides pass or fail, writes the battle lines, fills
 * RoundAdd on a pass, spawns FightRecordPanel and destroys this panel.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using System.Collections.Generic;
using System.Linq;

public class RoundFightPanel : MonoBehaviour
{
    [Tooltip("0人物动画开关、1轮次动画开关、2战斗选项开关、3选项结束开关、4战斗动画开关、5战斗结算开关")]
    private bool[] m_sw = new bool[6];
    [Header("模拟动画相关")]
    [Tooltip("时间")]
    private float m_time;

    [Header("数据组件")]
    [Tooltip("单场数据")]
    public LadderPlanPointAdd RoundAdd;
    [Tooltip("挑战")]
    public LadderPlanRound taskRound;
    [Tooltip("怪物")]
    public LadderFightEnemy monsters;
    /// <summary>
    /// Stays -1 until FightSelect stores the clicked option index; the reward step and
    /// FightRecordPanel both index optionsList with it.
    /// </summary>
    [Tooltip("选择选项")]
    private int selectInt=-1;
    [Tooltip("轮回者战斗力")]
    public float NPCPowers;
    [Tooltip("怪物战斗力")]
    public float MonsterPowers;
    [Tooltip("文本")]
    public List<string> fightString;
    public List<string> monfightString;
    [Tooltip("是否过关")]
    private bool isPass;
    [Tooltip("Tag列表")]
    public List<NPCTag> tagList;

    [Header("外部组件")]
    [Tooltip("队伍组件")]
    public TeamMain team;
    [Tooltip("轮回者组件")]
    public GameObject NPCObject;
    [Tooltip("轮回者战斗力组件")]
    public GameObject NPCPowObject;
    [Tooltip("轮回者图片")]
    public Sprite[] NPCimage;
    [Tooltip("怪物组件")]
    public GameObject MonsterObject;
    [Tooltip("怪物战斗力组件")]
    public GameObject MonsterPowObject;
    [Tooltip("显示挑战类型的面板")]
    public GameObject introPanel;
    [Tooltip("用来显示白光效果的面板")]
    public GameObject whitePanel;
    [Tooltip("战斗显示界面")]
    public GameObject fightRecordPanel;

    [Header("选项相关")]
    [Tooltip("用于存放选项")]
    public GameObject SelectPanel;
    [Tooltip("选项按钮")]
    public GameObject FightSelectButton;

    /// <summary>
    /// Positions of the two figures taken in Initialize; the slide-in and zoom phases compute each
    /// frame's position from these rather than from the moving transforms.
    /// </summary>
    [Tooltip("坐标")]
    private Vector3 vec3;
    [Tooltip("坐标")]
    private Vector3 movec3;

    /// <summary>
    /// Reads team and monsters, so both must be assigned first; LadderPlanRound assigns them, calls
    /// this and then anim.
    /// </summary>
    public void Initialize()
    {
        // One member uses sprite 0 at scale 1, two use sprite 1 at 1.5, and any other count, 0
        // included, uses sprite 2 at 3 by 2.5.
        if(team.npcCount==1)
        {
            NPCObject.GetComponent<Image>().sprite = NPCimage[0];
            NPCObject.transform.localScale = new Vector3(1, 1, 0);
        }
        else if (team.npcCount == 2)
        {
            NPCObject.GetComponent<Image>().sprite = NPCimage[1];
            NPCObject.transform.localScale = new Vector3(1.5f, 1.5f, 0);
        }
        else
        {
            NPCObject.GetComponent<Image>().sprite = NPCimage[2];
            NPCObject.transform.localScale = new Vector3(3, 2.5f, 0);
        }
        vec3 = NPCObject.transform.position;
        movec3 = MonsterObject.transform.position;
        for (int i = 0; i < team.npcCount; i++)
        {
            // Each member adds npcPower times its power bonus, survival bonus and powerTeamRoll
            // onto the running total; e.g. npcPower 100, bonuses 0.2 + 0.1 and 0.1 + 0, roll 1
            // give 100 * 1.3 * 1.1 * 1 = 143.
            NPCPowers += team.NPC[i].npcPower * (1f + team.NPC[i].npcPowerPoint + team.NPC[i].professionPowerPoint) * (1f + team.NPC[i].npcLivePoint + team.NPC[i].professionLivePoint) * (team.NPC[i].powerTeamRoll);
        }
        for (int i = 0; i < monsters.number; i++)
        {
            // Each of monsters.number enemies adds enemyPow times its own random roll between
            // minRoll and maxRoll + 1, so the total changes from run to run.
            MonsterPowers += monsters.enemyPow*UnityEngine.Random.Range(monsters.minRoll,monsters.maxRoll+1);
        }
    }
    public void anim()
    {
        m_sw[0] = true;
    }
    /// <summary>
    /// Raising m_sw[1] here starts the wait that leads to the option buttons; n must be 0 to 5.
    /// </summary>
    public void SwOpen(int n)
    {
        m_sw[n] = true;
    }
    //选择战斗选项
    public void FightSelect(int n)
    {
        // Both totals are rebuilt from zero, replacing the Initialize values. Unlike Initialize,
        // the team total leaves out the survival factor and adds the option's RollAdd to each
        // member's powerTeamRoll.
        NPCPowers = 0;
        MonsterPowers = 0;
        selectInt = n;
        for (int i = 0; i < team.npcCount; i++)
        {
            NPCPowers += team.NPC[i].npcPower * (1f + team.NPC[i].npcPowerPoint + team.NPC[i].professionPowerPoint) * (team.NPC[i].powerTeamRoll+monsters.optionsList[n].RollAdd);
        }
        // The option removes NumLess enemies and lowers each one's power by PointLess; e.g. 5
        // enemies of 50 with NumLess 2 and PointLess 10 leave 3 rolls of 40 each.
        for (int i = 0; i < monsters.number-monsters.optionsList[n].NumLess; i++)
        {
            MonsterPowers += (monsters.enemyPow - monsters.optionsList[n].PointLess) * UnityEngine.Random.Range(monsters.minRoll, monsters.maxRoll + 1);
        }
        // m_time is still 0 from the button step, so the count-up starts from zero.
        m_sw[3] = true;
        SelectPanel.SetActive(false);
    }
    // Update is called once per frame
    public void Update () {
		if(m_sw[0])
        {
            // Runs at double speed, so m_time reaches 1 after 0.5 s; then it is clamped, the
            // figures rest on their stored positions and introPanel shows the enemy's
            // introduction.
            m_time += Time.deltaTime*2;
            if (m_time > 1)
            {
                m_time = 1;
                m_sw[0] = false;
                introPanel.transform.GetChild(1).GetComponent<Text>().text = "挑战-遭遇战\n\n" + monsters.enemyIntroduce;
                introPanel.SetActive(true);
            }
            // Shown powers scale with m_time and each figure starts 400 units off its spot; at
            // m_time 0.5 the team shows half its power and sits 200 units left of vec3.
            NPCPowObject.GetComponent<Text>().text = ((int)(NPCPowers * m_time)).ToString();
            MonsterPowObject.GetComponent<Text>().text = ((int)(MonsterPowers * m_time)).ToString();
            NPCObject.transform.position = new Vector3(vec3.x-400 * (1 - m_time), vec3.y, vec3.z);
            MonsterObject.transform.position = new Vector3(movec3.x + 400 * (1 - m_time), movec3.y, movec3.z);
        }
        if (m_sw[1])
        {
            // Starting from the 1 left by the slide-in, this waits 0.8 s, then hands over to the
            // button step, which runs in this same Update because the flag checks are separate
            // ifs.
            m_time += Time.deltaTime;
            if (m_time > 1.8f)
            {
                m_time = 1.8f;
                m_sw[1] = false;
                m_sw[2] = true;
            }
        }
        if (m_sw[2])
        {
            // One-shot step: the flag is cleared at once and m_time reset to 0 for the count-up
            // that FightSelect starts.
            m_sw[2] = false;
            m_time = 0;
            for (int i = 0; i < monsters.optionsList.Length; i++)
            {
                // A tagged option gets a yellow button with the tag name only when tagList holds
                // that tag; an untagged option always gets a button; a tagged option the team
                // lacks gets none.
                if (monsters.optionsList[i].needTag&&tagList.Contains(monsters.optionsList[i].needTag))
                {
                    GameObject a= Instantiate(FightSelectButton,SelectPanel.transform);
                    a.transform.GetChild(0).GetComponent<Text>().text = "(" + monsters.optionsList[i].needTag.tagName + ")" + monsters.optionsList[i].introduce;
                    a.GetComponent<Image>().color = Color.yellow;
                    // n keeps the index in optionsList, so skipped options do not shift the
                    // indices FightSelect receives.
                    a.GetComponent<LadderFightSelectButton>().n = i;
                }
                else if (!monsters.optionsList[i].needTag)
                {
                    GameObject a = Instantiate(FightSelectButton, SelectPanel.transform);
                    a.transform.GetChild(0).GetComponent<Text>().text = monsters.optionsList[i].introduce;
                    a.GetComponent<LadderFightSelectButton>().n = i;
                }
            }
        }
        if (m_sw[3])
        {
            // Counts from 0 to 2 at double speed. The numbers rise during the first half second,
            // and the totals are shown when the count ends and m_time is set back to 1.
            m_time += Time.deltaTime*2;
            if (m_time > 2)
            {
                m_time = 1;
                m_sw[3] = false;
                // Handing over with m_time at 1 makes the zoom phase run from 1 to 4, 1.5 s at
                // double speed, and it starts within this same Update.
                m_sw[4] = true;
                whitePanel.SetActive(true);
            }
            if (m_time <= 1)
            {
                NPCPowObject.GetComponent<Text>().text = ((int)(NPCPowers * m_time)).ToString();
                MonsterPowObject.GetComponent<Text>().text = ((int)(MonsterPowers * m_time)).ToString();
            }
        }
        if(m_sw[4])
        {
            m_time += Time.deltaTime*2;
            if (m_time > 4)
            {
                m_time = 4;
                m_sw[4] = false;
                m_sw[5] = true;
            }
            if (m_time < 2)
            {
                // Below m_time 2 the scale is 1 + m_time² / 2, from 1.5 at 1 to nearly 3 at 2; the
                // vertical shift adds 5 * m_time to the current position each frame, so it builds
                // up.
                this.transform.localScale = new Vector3(1+m_time*m_time/2, 1+m_time * m_time / 2, 1+m_time * m_time / 2);
                this.transform.position = new Vector3(transform.position.x, transform.position.y + 5 * m_time, transform.position.z);
                // The figures move 10 * m_time units toward each other from their stored
                // positions.
                NPCObject.transform.position = new Vector3(vec3.x + 10 * m_time, vec3.y, vec3.z);
                MonsterObject.transform.position = new Vector3(movec3.x - 10 * m_time, movec3.y, movec3.z);
            }
            // Flash alpha is (m_time - 0.6) / 4: 0.1 at m_time 1 and 0.85 when the phase ends at
            // 4.
            whitePanel.GetComponent<Image>().color = new Color(1, 1, 1, (m_time - 0.6f) / 4);
        }
        if(m_sw[5])
        {
            m_sw[5] = false;
            List<NPCMain> fightNPClist = new List<NPCMain>();
            isPass = false;
            // Team power above 1.5 times the enemy power is a clear win with only team lines;
            // above the enemy power is a win in which larger teams may also take hits; otherwise a
            // random roll decides.
            if (NPCPowers > MonsterPowers * 1.5f)
            {
                // Team lines depend on team size: a lone member always gets one; with two, the
                // first gets a line above a quarter of teamPower and the second only above that
                // share while the first is below half the enemy power; larger teams get a line
                // above a quarter and a weaker one above a tenth.
                if (team.NPC.Count == 1)
                {
                    fightString.Add(team.NPC[0].GetNPCName() + "对" + monsters.enemyName + "造成了极大的伤害。");
                }
                else if (team.NPC.Count == 2)
                {
                    if (team.NPC[0].npcPower>team.teamPower*0.25f)
                    {
                        fightString.Add(team.NPC[0].GetNPCName() + "对" + monsters.enemyName + "造成了极大的伤害。");
                    }
                    if (team.NPC[1].npcPower > team.teamPower * 0.25f&& team.NPC[0].npcPower<MonsterPowers/2)
                    {
                        fightString.Add(team.NPC[1].GetNPCName() + "对" + monsters.enemyName + "造成了极大的伤害。");
                    }
                }
                else
                {
                    for (int i = 0; i < team.NPC.Count; i++)
                    {
                        if (team.NPC[i].npcPower > team.teamPower * 0.25f)
                        {
                            fightString.Add(team.NPC[i].GetNPCName() + "对" + monsters.enemyName + "造成了极大的伤害。");
                        }
                        else if (team.NPC[i].npcPower > team.teamPower * 0.1f)
                        {
                            fightString.Add(team.NPC[i].GetNPCName() + "对" + monsters.enemyName + "造成了一定伤害。");
                        }
                    }
                }
                isPass = true;
            }
            else if (NPCPowers > MonsterPowers)
            {
                if (team.NPC.Count == 1)
                {
                    fightString.Add(team.NPC[0].GetNPCName() + "对" + monsters.enemyName + "造成了极大的伤害。");
                }
                else if (team.NPC.Count == 2)
                {
                    if (team.NPC[0].npcPower > team.teamPower * 0.25f)
                    {
                        fightString.Add(team.NPC[0].GetNPCName() + "对" + monsters.enemyName + "造成了伤害。");
                    }
                    if (team.NPC[1].npcPower > team.teamPower * 0.25f && team.NPC[0].npcPower < MonsterPowers / 2)
                    {
                        fightString.Add(team.NPC[1].GetNPCName() + "对" + monsters.enemyName + "造成了伤害。");
                    }
                }
                else
                {
                    for (int i = 0; i < team.NPC.Count; i++)
                    {
                        // Survival value b is member power over a tenth of the enemy power per
                        // enemy, times the survival rate, plus three flat bonuses; e.g. power 50,
                        // MonsterPowers 1000, 5 enemies give 50 / 20 = 2.5, times 0.3 = 0.75, a
                        // 25% chance of being hit. A b of 1 or more means never hit.
                        float b = team.NPC[i].GetNPCPower() / ((MonsterPowers / 10) / monsters.number) *
                        team.NPC[i].GetNPCLivePoint() + team.NPC[i].EXnpcLivePoint + team.NPC[i].EXProfessionLivePoint + team.NPC[i].hideEXLievPoint;
                        if (team.NPC[i].npcPower > team.teamPower * 0.25f)
                        {
                            fightString.Add(team.NPC[i].GetNPCName() + "对" + monsters.enemyName + "造成了伤害。");
                        }
                        else if (team.NPC[i].npcPower > team.teamPower * 0.1f)
                        {
                            fightString.Add(team.NPC[i].GetNPCName() + "对" + monsters.enemyName + "造成了少量伤害。");
                        }
                        // The hit line's wording follows the member's share of teamPower, the same
                        // thresholds as the attack lines.
                        if (UnityEngine.Random.Range(0f, 1f) > b)
                        {
                            fightNPClist.Add(team.NPC[i]);
                            if (team.NPC[i].npcPower > team.teamPower * 0.25f)
                            {
                                monfightString.Add(monsters.enemyName + "对" + team.NPC[i].GetNPCName() + "进行了自杀式袭击。");
                            }
                            else if (team.NPC[i].npcPower > team.teamPower * 0.1f)
                            {
                                monfightString.Add(monsters.enemyName + "对" + team.NPC[i].GetNPCName() + "进行危险的攻击，竟然直接干掉了。");
                            }
                            else
                            {
                                monfightString.Add(monsters.enemyName + "对" + team.NPC[i].GetNPCName() + "造成了极大的伤害。");
                            }
                        }
                    }
                }
                isPass = true;
            }
            else
            {
                // The win chance is 0.8 times the power ratio; e.g. 80 against 100 gives 0.64, and
                // zero team power always fails.
                float lv = (NPCPowers / MonsterPowers) * 0.8f;
                if (UnityEngine.Random.Range(0f, 1f) < lv)
                {
                    if (team.NPC.Count == 1)
                    {
                        fightString.Add(team.NPC[0].GetNPCName() + "对" + monsters.enemyName + "造成了极大的伤害。");
                    }
                    else if (team.NPC.Count == 2)
                    {
                        if (team.NPC[0].npcPower > team.teamPower * 0.25f)
                        {
                            fightString.Add(team.NPC[0].GetNPCName() + "对" + monsters.enemyName + "造成了伤害。");
                        }
                        if (team.NPC[1].npcPower > team.teamPower * 0.25f && team.NPC[0].npcPower < MonsterPowers / 2)
                        {
                            fightString.Add(team.NPC[1].GetNPCName() + "对" + monsters.enemyName + "造成了伤害。");
                        }
                    }
                    else
                    {
                        for (int i = 0; i < team.NPC.Count; i++)
                        {
                            float b = team.NPC[i].GetNPCPower() / ((MonsterPowers / 10) / monsters.number) *
                                team.NPC[i].GetNPCLivePoint() + team.NPC[i].EXnpcLivePoint + team.NPC[i].EXProfessionLivePoint + team.NPC[i].hideEXLievPoint;
                            if (team.NPC[i].npcPower > team.teamPower * 0.25f)
                            {
                                fightString.Add(team.NPC[i].GetNPCName() + "对" + monsters.enemyName + "造成了伤害。");
                            }
                            else if (team.NPC[i].npcPower > team.teamPower * 0.1f)
                            {
                                fightString.Add(team.NPC[i].GetNPCName() + "对" + monsters.enemyName + "造成了少量伤害。");
                            }
                            if (UnityEngine.Random.Range(0f, 1f) > b)
                            {
                                fightNPClist.Add(team.NPC[i]);
                                if (team.NPC[i].npcPower > team.teamPower * 0.25f)
                                {
                                    monfightString.Add(monsters.enemyName + "对" + team.NPC[i].GetNPCName() + "造成了强力一击。");
                                }
                                else if (team.NPC[i].npcPower > team.teamPower * 0.1f)
                                {
                                    monfightString.Add(monsters.enemyName + "对" + team.NPC[i].GetNPCName() + "造成了十分离谱的伤害。");
                                }
                                else
                                {
                                    monfightString.Add(monsters.enemyName + "对" + team.NPC[i].GetNPCName() + "造成了致死的伤害。");
                                }
                            }
                        }
                    }
                    // A lucky roll counts as a pass even when members were hit.
                    isPass = true;
                }
                else
                {
                    if (team.NPC.Count == 1)
                    {
                        fightString.Add(team.NPC[0].GetNPCName() + "对" + monsters.enemyName + "造成了极大的伤害。");
                    }
                    else if (team.NPC.Count == 2)
                    {
                        if (team.NPC[0].npcPower > team.teamPower * 0.25f)
                        {
                            fightString.Add(team.NPC[0].GetNPCName() + "对" + monsters.enemyName + "造成了伤害。");
                        }
                        if (team.NPC[1].npcPower > team.teamPower * 0.25f && team.NPC[0].npcPower < MonsterPowers / 2)
                        {
                            fightString.Add(team.NPC[1].GetNPCName() + "对" + monsters.enemyName + "造成了伤害。");
                        }
                    }
                    else
                    {
                        for (int i = 0; i < team.NPC.Count; i++)
                        {
                            // On a loss the denominator doubles, halving the power term; with the
                            // numbers above b drops to 0.375, a 62.5% chance of being hit.
                            float b = team.NPC[i].GetNPCPower() / ((MonsterPowers / 10) / monsters.number * 2)
                                * team.NPC[i].GetNPCLivePoint() + team.NPC[i].EXnpcLivePoint + team.NPC[i].EXProfessionLivePoint + team.NPC[i].hideEXLievPoint;
                            if (team.NPC[i].npcPower > team.teamPower * 0.25f)
                            {
                                fightString.Add(team.NPC[i].GetNPCName() + "对" + monsters.enemyName + "造成了伤害。");
                            }
                            else if (team.NPC[i].npcPower > team.teamPower * 0.1f)
                            {
                                fightString.Add(team.NPC[i].GetNPCName() + "对" + monsters.enemyName + "造成了少量伤害。");
                            }
                            if (UnityEngine.Random.Range(0f, 1f) > b)
                            {
                                fightNPClist.Add(team.NPC[i]);
                                if (team.NPC[i].npcPower > team.teamPower * 0.25f)
                                {
                                    monfightString.Add(monsters.enemyName + "对" + team.NPC[i].GetNPCName() + "进行了自杀式袭击。");
                                }
                                else if (team.NPC[i].npcPower > team.teamPower * 0.1f)
                                {
                                    monfightString.Add(monsters.enemyName + "对" + team.NPC[i].GetNPCName() + "进行危险的攻击，竟然直接干掉了。");
                                }
                                else
                                {
                                    monfightString.Add(monsters.enemyName + "对" + team.NPC[i].GetNPCName() + "造成了极大的伤害。");
                                }
                            }
                        }
                    }
                    isPass = false;
                }
            }
            if(isPass)
            {
                // The enemy's base rates are assigned, replacing earlier values in RoundAdd, and
                // the chosen option's rates are then added; e.g. 0.1 base plus 0.05 gives 0.15.
                // Switch ids are appended to the existing list instead.
                RoundAdd.LPowerPoint = monsters.LPowerPoint;
                RoundAdd.LLivePoint = monsters.LLivePoint;
                RoundAdd.LGoldPoint = monsters.LGoldPoint;
                RoundAdd.LGNLPoint = monsters.LGNLPoint;
                for (int i = 0; i < monsters.LPsingleSwitch.Count; i++)
                {
                    RoundAdd.LPsingleSwitch.Add(monsters.LPsingleSwitch[i]);
                }
                RoundAdd.LPowerPoint += monsters.optionsList[selectInt].LPowerPoint;
                RoundAdd.LLivePoint += monsters.optionsList[selectInt].LLivePoint;
                RoundAdd.LGoldPoint += monsters.optionsList[selectInt].LGoldPoint;
                RoundAdd.LGNLPoint += monsters.optionsList[selectInt].LGNLPoint;
                for (int i = 0; i < monsters.optionsList[selectInt].LPsingleSwitch.Count; i++)
                {
                    RoundAdd.LPsingleSwitch.Add(monsters.optionsList[selectInt].LPsingleSwitch[i]);
                }
            }
            // The record panel goes under the great-grandparent so it outlives this panel, which
            // is destroyed next; the two line lists are passed by reference.
            Instantiate(fightRecordPanel,transform.parent.parent.parent).GetComponent<FightRecordPanel>()
                .Initialize(fightString,monfightString,selectInt,isPass,monsters);
            Destroy(this.gameObject);
        }
	}
}
