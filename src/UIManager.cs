/*
 * Exposes shared UI actions through a static Instance that each Awake overwrites, so the last
 * manager to wake wins. Message spawns a messageTip prefab under mainCanvas, and that prefab needs
 * a MessageTip component.
 */
using UnityEngine;

public class UIManager : MonoBehaviour
{
    [Header("弹窗消息控件")]
    public GameObject messageTip;

    [Header("加载面板")]
    public GameObject load;

    [Header("主页控件")]
    public Transform mainCanvas;

    public static UIManager Instance { get; private set; }
    private void Awake()
    {
        Instance = this;
    }

    public void Message(string str)
    {
        GameObject g = Instantiate(messageTip, mainCanvas);
        g.GetComponent<MessageTip>().SetMessage(str);
    }

    public void ShowLoad()
    {
        load.SetActive(true);
    }

    public void HideLoad()
    {
        load.SetActive(false);
    }
}
