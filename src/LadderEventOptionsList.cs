/*
 * Groups an event's prompt text and background sprite with its options; RoundSelectPanel shows all
 * three, and button indices refer to positions in Options.
 */
using UnityEngine;

[CreateAssetMenuAttribute(menuName = "AboutLadder/new EventOptionsList", fileName = "Exmple EventOptionsList")]
public class LadderEventOptionsList : ScriptableObject
{
    [Header("选项文本")]
    public string introduce;
    public Sprite myImage;

    [Tooltip("选项列表")]
    public LadderEventOptions[] Options;
}
