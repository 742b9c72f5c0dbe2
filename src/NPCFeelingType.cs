/*
 * Holds one emotion type as an editor-created asset: a name plus rates for five relationship
 * kinds, all defaulting to 0.1. Not every kind has all three rate fields: friend has no 'less'
 * rate, and the sister and brother kinds have no 'change' rate.
 */
using UnityEngine;
using UnityEngine.UI;

[CreateAssetMenu(menuName = "AboutNPC/new NPCFeelingType", fileName = "Exmple NPC NPCFeelingType")]

public class NPCFeelingType : ScriptableObject
{
	

	[Header("介绍相关")]
	[Tooltip("情感类型名称")]
	public string FTname = "这是一个情感类型";

	[Header("数值相关")]
	[Tooltip("挚友觉醒率")]
	public float friendAddPoint = 0.1f;

	[Tooltip("挚友恢复率")]
	public float friendChangePoint = 0.1f;

	[Tooltip("爱人觉醒率")]
	public float loveAddPoint = 0.1f;

	[Tooltip("爱人沉沦率")]
	public float loveLessPoint = 0.1f;

	[Tooltip("爱人恢复率")]
	public float loveChangePoint = 0.1f;

	[Tooltip("伴侣觉醒率")]
	public float companionAddPoint = 0.1f;

	[Tooltip("伴侣沉沦率")]
	public float companionLessPoint = 0.1f;

	[Tooltip("伴侣恢复率")]
	public float companionChangePoint = 0.1f;

	[Tooltip("妹控觉醒率")]
	public float sisterAddPoint = 0.1f;

	[Tooltip("妹控沉沦率")]
	public float sisterLessPoint = 0.1f;

	[Tooltip("弟控觉醒率")]
	public float brotherAddPoint = 0.1f;

	[Tooltip("弟控沉沦率")]
	public float brotherLessPoint = 0.1f;
}
