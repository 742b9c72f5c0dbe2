/*
 * Describes a task check as an editor-created asset: a required value, the kind of value it
 * checks, bonus values with switch indices and an optional required tag.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "AboutLadder/new TaskAttributes", fileName = "Exmple TaskAttributes")]
public class LadderTaskAttributes : ScriptableObject
{
    [Header("数值")]
    public float needPoint;

    [Header("1表示基因锁，2表示潜力，3表示奖励获取率，4表示战斗力参数")]
    public int pointType = -1;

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
