/*
 * Clicking this object passes its stored text to the UI manager's Message.
 */
using UnityEngine;

public class ClickInfo : MonoBehaviour, UnityEngine.EventSystems.IPointerClickHandler
{
    /// <summary>
    /// Shown in the Inspector as a sixteen-line text box.
    /// </summary>
    [Multiline(16)]
    public string info;

    public void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
    {
        UIManager.Instance.Message(info);
    }
}
