/*
 * Turns the flags in `allTeamAdd.LPswitch` into level summaries. Fixed slices of the array are
 * counted: indices 0–3, 4–7, 8–9, 14–16 and 17–18. Each count is stored in its own level field on
 * `allTeamAdd` and shown as a label or number in `showText`. `LPswitch` must hold at least 19
 * entries.
 */
using UnityEngine;
using UnityEngine.UI;

public class POGSum : MonoBehaviour
{
    public LadderPlanPointAdd allTeamAdd;
    public Text showText;

    public void UpdatePanel()
    {
        //计数变量
        int num = 0;
        showText.text = "抹杀上限：";
        // The count over slots 0–3 ranges from 0 to 4, and every value has a label.
        for (int i = 0; i < 4; i++)
        {
            if (allTeamAdd.LPswitch[i])
            {
                num+=1;
            }
        }
        allTeamAdd.ms_level = num;
        switch (num)
        {
            case 0:
                showText.text += "四阶初级";
                break;
            case 1:
                showText.text += "四阶心魔";
                break;
            case 2:
                showText.text += "四阶高级";
                break;
            case 3:
                showText.text += "灵位";
                break;
            case 4:
                showText.text += "圣人";
                break;
        }
        showText.text += "\n保护上限："; 
        // This count starts at 1, so the stored level runs from 1 to 5 and is printed as a number,
        // not a label. For example, two set flags in slots 4–7 give 3.
        num = 1;
        for (int i = 4; i < 8; i++)
        {
            if (allTeamAdd.LPswitch[i])
            {
                num += 1;
            }
        }
        allTeamAdd.bh_level = num;
        showText.text += num;
        showText.text += "\n复制上限：";
        num = 0;
        // Slots 8–9 give a count of 0 to 2, which matches the three cases below.
        for (int i = 8; i < 10; i++)
        {
            if (allTeamAdd.LPswitch[i])
            {
                num += 1;
            }
        }
        allTeamAdd.fz_level = num;
        switch (num)
        {
            case 0:
                showText.text += "四阶初级";
                break;
            case 1:
                showText.text += "四阶高级";
                break;
            case 2:
                showText.text += "灵位";
                break;
        }
        showText.text += "\n凡人极限：";
        num = 0;
        // Slots 14–16 give a count of 0 to 3; each value has a case.
        for (int i = 14;i<17;i++)
        {
            if (allTeamAdd.LPswitch[i])
            {
                num += 1;
            }
        }
        allTeamAdd.fr_level = num;
        switch (num)
        {
            case 0:
                showText.text += "三阶基因锁";
                break;
            case 1:
                showText.text += "四阶初级";
                break;
            case 2:
                showText.text += "四阶心魔";
                break;
            case 3:
                showText.text += "四阶高级";
                break;
        }
        showText.text += "\n开锁极限：";
        num = 0;
        // Slots 17–18 give a count of 0 to 2; the default branch is never reached by that range.
        for (int i = 17;i<19;i++)
        {
            if (allTeamAdd.LPswitch[i])
            {
                num += 1;
            }
        }
        allTeamAdd.jx_level = num;
        switch (num)
        {
            case 0:
                showText.text += "四阶高级";
                break;
            case 1:
                showText.text += "灵位";
                break;
            case 2:
                showText.text += "圣人";
                break;
        default:
                break;
        }
    }
}
