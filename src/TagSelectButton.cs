/*
 * Shows one tag in the tag picker. SetInfo writes its index, name, opposing tag and next-level
 * names and shows the button. showInfo sends the tag's full description and bonuses to the UI
 * message box.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class TagSelectButton : MonoBehaviour
{
    public int id;
    public Text info;
    NPCTag m_tag;
    public void SetInfo(NPCTag _tag,int _id)
    {
        id = _id;
        m_tag = _tag;
        info.text = "【" + id + "】" + m_tag.tagName + "\n对立标签：" + (m_tag.unNPCTag ? m_tag.unNPCTag.tagName : "无") + "\n下一级：";
        if (m_tag.nextLevel.Length > 0)
        {
            for (int i = 0; i < m_tag.nextLevel.Length; i++)
            {
                // Each next-level name is followed by a slash, including the last; an empty list
                // shows 无 instead.
                info.text += m_tag.nextLevel[i].tagName + "/";
            }
        }
        else {
            info.text += "无";
        }
        gameObject.SetActive(true);
    }
    public void showInfo()
    {
        string str = m_tag.tagName + "\n\n" + m_tag.tagIntroduce + "\n";
        if (m_tag.nextLevel.Length > 0)
        {
            // Upgrade text and rate appear only for tags with a next level; an UpPoint of 0.5
            // shows as 50%.
            str += "\n升级时文本：" + m_tag.tagUPIntroduce + "\n升级率：" + m_tag.UpPoint*100 + "%\n\n";
        }
        // Point holds four fractions in the order power, unlock, survival, reward.
        str += "战力加成：" + m_tag.Point[0] * 100 + "%\n开锁加成：" + m_tag.Point[1] * 100 + "%\n生存加成：" + m_tag.Point[2] * 100 + "%\n奖励加成：" + m_tag.Point[3] * 100 + "%\n潜力奖励：" + m_tag.PotentialAdd;
        UIManager.Instance.Message(str);
    }
}
