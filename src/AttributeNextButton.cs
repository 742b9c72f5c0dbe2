/*
 * A click reports `isPass` to the `LadderPlanRound` five parents up, then removes the panel
 * holding this button.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class AttributeNextButton : MonoBehaviour,IPointerClickHandler
{
    public bool isPass;
    public void OnPointerClick(PointerEventData eventData)
    {
        transform.parent.parent.parent.parent.parent.GetComponent<LadderPlanRound>().NextTask(isPass);
        Destroy(transform.parent.gameObject);
    }
}
