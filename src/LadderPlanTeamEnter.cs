/*
 * Confirmation panel shown after a team is picked. `Initialize` writes the team summary and makes
 * one tag entry for each distinct tag across the team's members. Entries are coloured and moved
 * forward depending on which of the task's tag lists holds the tag, and the gathered tags are
 * handed to the task. `Enter` starts the task only if the team has members. `Team` and `nowLPT`
 * must be set before `Initialize` is called.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LadderPlanTeamEnter : MonoBehaviour
{
    [Header("数据组件")]
    [Tooltip("当前队伍")]
    public TeamMain Team;
    [Tooltip("Tag列表")]
    public List<NPCTag> tagList;
    [Tooltip("Tag列表")]
    public List<GameObject> tagGameObjectList;
    [Tooltip("阶梯计划挑战")]
    public LadderPlanTask nowLPT;
    [Header("外部组件")]
    [Tooltip("文本")]
    public Text info;
    [Tooltip("Tag界面")]
    public GameObject TagPanel;
    [Tooltip("tag")]
    public GameObject Tag;

    public void Initialize()
    {
        info.text = "队伍名称：" + Team.teamName + "\n全队战力" + Team.teamPower + "\n包含标签：";
        // `importTag` counts select tags and `impleTag` counts select plus fight tags; together
        // they mark where each group ends.
        int importTag = 0;
        int impleTag = 0;
        for (int i = 0; i < Team.NPC.Count; i++)
        {
            for (int j = 0; j < Team.NPC[i].npcTag.Count; j++)
            {
                // A tag shared by several members gets one entry, using the image and text of the
                // first member found with it.
                if (!tagList.Contains(Team.NPC[i].npcTag[j]))
                {
                    tagList.Add(Team.NPC[i].npcTag[j]);
                    GameObject gb = Instantiate(Tag,TagPanel.transform);
                    gb.transform.GetChild(0).GetComponent<Image>().sprite = Team.NPC[i].NPC_image.sprite;
                    gb.transform.GetChild(1).GetComponent<Text>().text = Team.NPC[i].npcTag[j].tagName;
                    gb.transform.GetChild(2).GetComponent<Text>().text = Team.NPC[i].NPCName + "\n" + Team.NPC[i].NPCIntroduce;
                    if (nowLPT.selectTagList.Contains(Team.NPC[i].npcTag[j]))
                    {
                        // Ordering is select tags first (yellow), then fight tags (red), then task
                        // tags (black), each placed at the end of its own group. For example,
                        // after two select tags and one fight tag, `importTag` is 2 and `impleTag`
                        // is 3. A new fight tag then goes to index 2 and a task tag to index 3.
                        // Tags in none of the lists stay last, uncoloured.
                        gb.transform.SetSiblingIndex(0);
                        importTag += 1;
                        impleTag += 1;
                        gb.transform.GetComponent<Image>().color = Color.yellow;
                    }
                    else if (nowLPT.fightTagList.Contains(Team.NPC[i].npcTag[j]))
                    {
                        gb.transform.SetSiblingIndex(importTag);
                        impleTag += 1;
                        gb.transform.GetComponent<Image>().color = Color.red;
                    }
                    else if (nowLPT.taskTagList.Contains(Team.NPC[i].npcTag[j]))
                    {
                        gb.transform.SetSiblingIndex(impleTag);
                        gb.transform.GetComponent<Image>().color = Color.black;
                    }
                }
            }
        }
        // `tagList` is only appended to, so repeated calls accumulate entries.
        nowLPT.tagList = tagList;
    }

    public void Enter()
    {
        if (Team.NPC.Count>0)
        {
            // The parent is the `LadderPlanSelectTeam` object this panel was instantiated under,
            // so the whole picker is removed once the round opens.
            nowLPT.EnterTask(transform.parent.gameObject,Team);
        }
    }
}
