/*
 * Shows a string in the assigned Text, and destroys its own GameObject when Exit is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessageTip : MonoBehaviour
{
    [Header("文本内容")]
    [Tooltip("文本内容")]
    public Text message;

    public void SetMessage(string text)
    {
        message.text = text;
    }
    public void Exit()
    {
        Destroy(gameObject);
    }
}
