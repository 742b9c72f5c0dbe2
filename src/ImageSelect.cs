/*
 * Clicking this image passes its sprite to the ImageSelectPanel three parents up, then hides that
 * panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ImageSelect : MonoBehaviour, IPointerClickHandler
{
    public void OnPointerClick(PointerEventData eventData)
    {
        // Assumes the great-grandparent has an ImageSelectPanel and this object has an Image.
        this.transform.parent.parent.parent.GetComponent<ImageSelectPanel>().SelectSprite(this.GetComponent<Image>().sprite);
        this.transform.parent.parent.parent.gameObject.SetActive(false);
    }
}
