/*
 * Hides its parent object when clicked, closing the panel that holds this button.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class LadderFightIntroButton : MonoBehaviour, IPointerClickHandler {
    public void OnPointerClick(PointerEventData eventData)
    {
        this.transform.parent.gameObject.SetActive(false);
    }
}
