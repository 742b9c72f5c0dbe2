/*
 * Difficulty toggle that writes its round number to NextButton.autoRoundSave on click. It tints
 * itself gray while on and white while off: Awake sets the starting tint, and IsBeChanged builds
 * the same block again after a change.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class ToggleSelectDif : MonoBehaviour, IPointerClickHandler
{
    public int RoundNumSave=20;
    public NextButton GameManager;////跨域访问
    private void Awake()
    {
        ColorBlock theColorBlock;//注意struct都是要新分配储存区域的
        // A new ColorBlock leaves every field zero, including fadeDuration, so tint changes are
        // instant.
        theColorBlock = new ColorBlock();
        theColorBlock.highlightedColor = Color.white;
        theColorBlock.pressedColor = Color.white;
        theColorBlock.selectedColor = Color.gray;
        theColorBlock.disabledColor = Color.white;
        // Without this, the zero default would multiply every tint to black.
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
        // Every click writes RoundNumSave, which is 20 unless changed in the inspector, even when
        // the toggle was already on.
        GameManager.autoRoundSave = RoundNumSave;
    }
}
