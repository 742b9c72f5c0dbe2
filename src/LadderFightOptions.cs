/*
 * Describes one fight option as an editor-created asset: text for the choice and its result,
 * reductions to power and count, a roll bonus, extra bonus values with switch indices and an
 * optional required tag.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "AboutLadder/new FightOptions", fileName = "Exmple FightOptions")]
public class LadderFightOptions : ScriptableObject
{
    [Header("文本内容")]
    public string introduce = "";
    public string result = "";

    [Header("数值效果")]
    [Tooltip("战斗力削弱")]
    public float PointLess = 0.0f;
    [Tooltip("数量削弱")]
    public int NumLess = 0;
    [Tooltip("战斗骰强化")]
    public int RollAdd = 0;
    [Tooltip("额外加成")]
    public float LPowerPoint;
    public float LLivePoint;
    public float LGNLPoint;
    public float LGoldPoint;
    public List<int> LPsingleSwitch = new List<int>();

    [Header("外部组件")]
    [Tooltip("所需tag")]
    public NPCTag needTag;


}
