/*
 * Holds one event option's text, bonuses and switch indices, which RoundSelectPanel adds to its
 * round totals when the option is chosen; a set needTag hides the option unless the panel's tag
 * list contains it.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "AboutLadder/new EventOptions", fileName = "Exmple EventOptions")]
public class LadderEventOptions : ScriptableObject
{
    [Header("选项文本")]
    public string introduce;

    [Header("选项加成")]
    public float LPowerPoint;
    public float LLivePoint;
    public float LGNLPoint;
    public float LGoldPoint;
    public List<int> LPsingleSwitch = new List<int>();

    [Header("外部组件")]
    [Tooltip("必要标签")]
    public NPCTag needTag;

}
