/*
 * Fills the portrait grid from allSprite and remembers the portrait the player picks, showing it
 * on the create form.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class ImageSelectPanel : MonoBehaviour
{
    [Tooltip("当前选择的图片")]
    public Sprite sprite;
    [Tooltip("全部的头像")]
    public Sprite[] allSprite;
    [Tooltip("图片面板")]
    public GameObject selectPanel;
    [Tooltip("创造面板显示的头像")]
    public Image createImage;
    public void Awake()
    {
        int _n = allSprite.Length;
        for (int i = 0; i < _n; i++)
        {
            // The i-th child gets the i-th sprite, so selectPanel needs at least as many children
            // as sprites.
            selectPanel.transform.GetChild(i).GetComponent<Image>().sprite = allSprite[i];
            selectPanel.transform.GetChild(i).gameObject.SetActive(true);
        }
    }
    public void SelectSprite(Sprite _sprite)
    {
        sprite = _sprite;
        createImage.sprite = _sprite;
    }
}
