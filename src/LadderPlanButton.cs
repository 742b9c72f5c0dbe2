/*
 * One of a pair of mutually exclusive choice buttons. The first click on a still-open button adds
 * its bonus values into the shared `LadderPlan_` totals on `POGMain.Instance` and raises any
 * option flags it carries. It then locks both itself and its partner `swOther`, so only one button
 * of the pair can ever pay out.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class LadderPlanButton : MonoBehaviour, IPointerClickHandler
{
    [Tooltip("是否不能选取了")]
    public bool isBeSwitch;
    [Tooltip("另一个组件")]
    public GameObject swOther;
    [Header("加成")]
    public float goldPoint;
    public float powerPoint;
    public float GNLPoint;
    public float livePoint;
    public float EXLivePoint;
    public float Potential;
    public bool is_GNLfive;
    public bool is_GNLling;
    public bool is_GNLthreea;
    public bool is_GNLthreeb;
    public bool is_GNLone;
    public bool is_superNPC;
    public bool is_fixtrue;

    public void OnPointerClick(PointerEventData eventData)
    {
        // Once either button of the pair has been clicked, both have `isBeSwitch` set, so any
        // later click on either does nothing.
        if (!isBeSwitch)
        {
            POGMain.Instance.LadderPlan_goldPoint += goldPoint;
            POGMain.Instance.LadderPlan_powerPoint += powerPoint;
            POGMain.Instance.LadderPlan_GNLPoint += GNLPoint;
            // `EXLivePoint` is not kept apart; it is added into the same live total as
            // `livePoint`.
            POGMain.Instance.LadderPlan_livePoint += livePoint + EXLivePoint;
            POGMain.Instance.LadderPlan_Potential += Potential;

            // Each flag is only ever raised here, never cleared, so a false flag on this button
            // leaves an earlier true value in place.
            if (is_fixtrue)
            {
                POGMain.Instance.LadderPlan_is_fixtrue = true;
            }
            if (is_GNLfive)
            {
                POGMain.Instance.LadderPlan_is_GNLfive = true;
            }
            if (is_GNLling)
            {
                POGMain.Instance.LadderPlan_is_GNLling = true;
            }
            if (is_GNLthreea)
            {
                POGMain.Instance.LadderPlan_is_GNLthreea = true;
            }
            if (is_GNLthreeb)
            {
                POGMain.Instance.LadderPlan_is_GNLthreeb = true;
            }
            if (is_GNLone)
            {
                POGMain.Instance.LadderPlan_is_GNLone = true;
            }
            if (is_superNPC)
            {
                POGMain.Instance.LadderPlan_is_superNPC = true;
            }
            isBeSwitch = true;
            // `swOther` must carry both a `LadderPlanButton` and an `Image`; otherwise
            // `GetComponent` returns null and these lines throw.
            swOther.GetComponent<LadderPlanButton>().isBeSwitch = true;
            swOther.GetComponent<Image>().color = Color.gray;
        }
    }
}
