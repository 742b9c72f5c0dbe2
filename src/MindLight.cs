/*
 * Holds one named set of correction values as an editor-created asset; most rates default to
 * fractions between 0 and 1, and ML_Power defaults to a large flat number. It has no logic.
 */
using UnityEngine;
using UnityEngine.UI;

[CreateAssetMenu(menuName = "AboutNPC/new MindLight", fileName = "Simple MindLight")]
public class MindLight : ScriptableObject
{

	public string ML_name = "心灵之光";
	public string ML_introdece = "这是一个心灵之光";

	[Tooltip("战斗力修正")]
	public float ML_PowerPoint = 0.5f;
	[Tooltip("生存力修正")]
	public float ML_LivePoint = 0.25f;

	[Tooltip("绝对生存力修正")]
	public float ML_EXLivePoint = 0.1f;

	[Tooltip("开锁率修正")]
	public float ML_GNLPoint = 0.0f;

	[Tooltip("奖励值修正")]
	public float ML_GoldPoint = 0.25f;

	[Tooltip("战斗力数值修正")]
	public float ML_Power = 35000.0f;





}
