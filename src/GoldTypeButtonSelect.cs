/*
 * One entry in the class picker. SetInfo stores a GoldType, writes a short summary and shows the
 * entry. ShowInfo sends a full stat sheet to the UI message box, and a click hands the stored type
 * to the picker panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using PointName = GoldType.POINT;
public class GoldTypeButtonSelect : MonoBehaviour , IPointerClickHandler
{
    [Tooltip("该选项对应的标号")]
    public int selectNum;
    [Tooltip("信息板")]
    public Text infoText;
    [Tooltip("储存的职业信息")]
    public GoldType goldType;
    public void SetInfo(GoldType _goldType)
    {
        infoText.text = _goldType.GetName(0)+ "\n主属性:"+ _goldType.mainPointSelect + "\n顶级:" + _goldType.GetName(7);
        goldType = _goldType;
        this.gameObject.SetActive(true);
    }
    public void ShowInfo()
    {
        string _str = "";
        _str += goldType.GetName(0) + "-" + goldType.GetName(6) + "-" + goldType.GetName(9) + "\n    " + goldType.typeIntroduce + "\n\n";
        for (int i = 0;i<6;i++)
        {
            // Index i is cast to the POINT enum to print its name. Non-negative influence and
            // growth get an explicit plus, so 0.5 prints +0.50 and -0.25 prints -0.25.
            _str += (PointName)i + "+" + goldType.points[i] + " 影响值" + (goldType.pointsInfluence[i] >= 0 ? "+" : "") + goldType.pointsInfluence[i].ToString("f2") +" 成长值" + (goldType.pointsGrowing[i] >= 0 ? "+" : "") + goldType.pointsGrowing[i].ToString("f2") + "\n";
        }
        _str +="\n战斗能力参数："+goldType.attackPoint+ "\n辅助能力参数：" + goldType.assistPoint+" \n\n开锁加成：" + goldType.typeGNLPoint + " 团队："+ goldType.typeTeamGNLPoint+ "\n奖励获取："+ goldType.typeGoldPoint+ " 团队："+ goldType.typeTeamGoldPoint+"\n战力加成："+ goldType.typePowPoint+ "团队："+goldType.typeTeamPowPoint+ "\n生存加成："+goldType.typeLivePoint+ " 团队："+goldType.typeTeamLivePoint+ "\n绝对生存加成："+ goldType.typeEXLivePoint;
        UIManager.Instance.Message(_str);
    }
    public void OnPointerClick(PointerEventData eventData)
    {
        // The entry must sit exactly two levels below the GoldTypeSelectPanel, or GetComponent
        // finds nothing here.
        transform.parent.parent.GetComponent<GoldTypeSelectPanel>().SetGoldType(goldType);
    }

}
