/*
 * Close button of a detail panel: it clears the open-panel flag that ResolutionButton sets, then
 * destroys the panel.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class ResolutionExit : MonoBehaviour,IPointerClickHandler
{
    public void OnPointerClick(PointerEventData eventData)
    {
        transform.parent.parent.parent.GetComponent<GameObjectsFolder>().istrue = false;
        Destroy(transform.parent.gameObject);
    }
}
