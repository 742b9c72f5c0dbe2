/*
 * Reward toggle that stores its gold and GNL values into POGMain on click. It tints itself gray
 * while on and white while off, with Awake and IsBeChanged building the same ColorBlock.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class ToggleSelectGold : MonoBehaviour, IPointerClickHandler
{
    public float gold;
    public float GNL;
    private void Awake()
    {
        ColorBlock theColorBlock;//注意struct都是要新分配储存区域的
        theColorBlock = new ColorBlock();
        theColorBlock.highlightedColor = Color.white;
        theColorBlock.pressedColor = Color.white;
        theColorBlock.selectedColor = Color.gray;
        theColorBlock.disabledColor = Color.white;
        theColorBlock.colorMultiplier = 1.0f;
        // Only the normal color depends on state; the selected color stays gray either way.
        if (gameObject.GetComponent<Toggle>().isOn)
        {
            theColorBlock.normalColor = Color.gray;
        }
        else
        {
            theColorBlock.normalColor = Color.white;
        }
        gameObject.GetComponent<Toggle>().colors = theColorBlock;
    }
    public void IsBeChanged()//方法3，上面的点击也是绑定在此方法
    {
        ColorBlock theColorBlock;
        theColorBlock = new ColorBlock();
        theColorBlock.highlightedColor = Color.white;
        theColorBlock.pressedColor = Color.white;
        theColorBlock.selectedColor = Color.gray;
        theColorBlock.disabledColor = Color.white;
        theColorBlock.colorMultiplier = 1.0f;
        if (gameObject.GetComponent<Toggle>().isOn)
        {
            theColorBlock.normalColor = Color.gray;
        }
        else
        {
            theColorBlock.normalColor = Color.white;
        }
        gameObject.GetComponent<Toggle>().colors = theColorBlock;
    }
    public void OnPointerClick(PointerEventData eventData)
    {
        // Only the reward inputs change here. POGMain's totals keep their old values until
        // UpdatePoint runs; after that, gold 3 with ladder gold 2 gives 5.
        POGMain.Instance.gold_GNLPoint = GNL;
        POGMain.Instance.gold_GoldPoint = gold;
    }
}
