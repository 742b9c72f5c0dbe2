/*
 * Grid button for one resolution. A click opens a detail panel under its great-grandparent, filled
 * from thisResolution, unless the GameObjectsFolder flag four levels up shows a panel already
 * open. UpdatePanel tints the button from the resolution's able and owned state.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ResolutionButton : MonoBehaviour,IPointerClickHandler
{
    public Resolution thisResolution;
    public GameObject ResolutionPanel;
    public ResolutionButton[] nextResolutionButtons;
    public void OnPointerClick(PointerEventData eventData)
    {
        // The flag allows only one panel at a time; ResolutionExit clears it when the panel
        // closes.
        if (!transform.parent.parent.parent.parent.GetComponent<GameObjectsFolder>().istrue)
        {
            GameObject child = Instantiate(ResolutionPanel, transform.parent.parent.parent);//传递父物体必须转换数据类型，transform为文件类型

            // Child order is fixed: 0 image, 1 name, 2 cost, the first child of 3 the
            // introduction, 4 the purchase button.
            child.transform.GetChild(0).GetComponent<Image>().sprite = GetComponent<Image>().sprite;
            child.transform.GetChild(1).GetComponent<Text>().text = thisResolution.ResolutionName;
            child.transform.GetChild(2).GetComponent<Text>().text = "所需点数" + thisResolution.needPoint;
            child.transform.GetChild(3).GetChild(0).GetComponent<Text>().text = thisResolution.ResolutionIntroduce;
            // The purchase button gets this button so that it can repaint it and unlock
            // nextResolutionButtons.
            child.transform.GetChild(4).GetComponent<ResolutionEnter>().resolutionImage = this;
            child.GetComponent<ResolutionPanel>().thisResolution = thisResolution;
            transform.parent.parent.parent.parent.GetComponent<GameObjectsFolder>().istrue = true;
        }
    }
    public void UpdatePanel()
    {
        if (!thisResolution.isAble)
        {
            gameObject.GetComponent<Image>().color = Color.black;
        }
        else
        {
            gameObject.GetComponent<Image>().color=new Color(0.4f, 0.4f, 0.4f);
        }
        // Checked last, so an owned resolution shows white even when isAble is false.
        if (thisResolution.isOn)
        {
            gameObject.GetComponent<Image>().color = new Color(1f, 1f, 1f);
        }
    }
    public void Awake()
    {
        UpdatePanel();
    }
}
