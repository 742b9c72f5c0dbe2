/*
 * A click reports `isPass` to the `LadderPlanRound` three parents up, then removes this button's
 * parent panel.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class FightRecordNextButton : MonoBehaviour, IPointerClickHandler
{
    public bool isPass;
    public void OnPointerClick(PointerEventData eventData)
    {
        transform.parent.parent.parent.GetComponent<LadderPlanRound>().NextTask(isPass);
        Destroy(transform.parent.gameObject);
    }
}
