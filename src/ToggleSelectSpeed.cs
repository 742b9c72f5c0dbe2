/*
 * Toggle with no click handler. It only keeps its look in step with its state, gray when on and
 * white when off, set in Awake and rebuilt by IsBeChanged.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class ToggleSelectSpeed : MonoBehaviour
{
    

    private void Awake()
    {
        ColorBlock theColorBlock;//注意struct都是要新分配储存区域的
        // The ColorBlock starts zeroed, so any field not assigned below, such as fade duration,
        // stays zero.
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
    /// <summary>
    /// It reads isOn at call time, so it must run after the toggle's value has changed in order to
    /// pick up the new tint.
    /// </summary>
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
}
