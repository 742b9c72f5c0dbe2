/*
 * Quits the application on click; Application.Quit is ignored in the editor.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class MenuExit : MonoBehaviour, IPointerClickHandler
{
    public void OnPointerClick(PointerEventData eventData)
    {
        Application.Quit();
    }
}
