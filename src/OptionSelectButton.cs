/*
 * On click, sends N to the RoundSelectPanel on its grandparent; RoundSelectPanel.EnterText sets N
 * when it creates the button.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class OptionSelectButton : MonoBehaviour, IPointerClickHandler
{
    public int N = -1;

    public void OnPointerClick(PointerEventData eventData)
    {
        transform.parent.parent.GetComponent<RoundSelectPanel>().SelectOption(N);
    }
}
