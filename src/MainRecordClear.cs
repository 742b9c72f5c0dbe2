/*
 * Replaces the text of the Text component on this GameObject with a fixed heading line.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainRecordClear : MonoBehaviour
{
    public void Clear()
    {
        gameObject.GetComponent<Text>().text = "本轮概况：\n";
    }
}
