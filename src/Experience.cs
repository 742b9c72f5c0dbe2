/*
 * Describes one background as an editor-created asset, with intro text, numeric bonuses, three tag
 * arrays and links to further Experience assets; it has no logic.
 */
using UnityEngine;
using UnityEngine.UI;


[CreateAssetMenu(menuName = "AboutNPC/new Experience", fileName = "Exmple Experience")]
public class Experience : ScriptableObject
{
	[Tooltip("背景介绍")]
	[Multiline(3)]
	public string ExpIntroduce = "Introduce";

	[Tooltip("绝对生存率")]
	public float LiveEX = 0.0f;
	[Tooltip("标签属性加成，战斗力")]
	public float PowerAdd = 0.0f;
	[Tooltip("潜力")]
	public float PotentialAdd = 0.0f;

	[Tooltip("背景属性加成，依次是战斗、开锁、生存、奖励")]
	public float[] Point = new float[4];

	[Tooltip("下一级标签")]
	public Experience[] nextExperience = null;

	[Tooltip("可能获得的标签")]
	public NPCTag[] lowTag = null;
	[Tooltip("必定获得的标签")]
	public NPCTag[] highTag = null;
	[Tooltip("多选1")]
	public NPCTag[] nToOneTag = null;


}
