/*
 * On click, passes option index n to the RoundFightPanel two levels up, then destroys the parent
 * holding the buttons.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class LadderFightSelectButton : MonoBehaviour, IPointerClickHandler
{
    public int n;
    public void OnPointerClick(PointerEventData eventData)
    {
        this.transform.parent.parent.GetComponent<RoundFightPanel>().FightSelect(n);
        Destroy(this.transform.parent.gameObject);
    }
}
