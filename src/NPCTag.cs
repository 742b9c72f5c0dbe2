/*
 * Describes a tag as an editor-created asset, with text, bonus values, links to next-level tags
 * and an opposing tag, so tags can form a graph. RoundSelectPanel matches tags by asset reference
 * through List.Contains.
 */
using UnityEngine;
using UnityEngine.UI;

[CreateAssetMenu(menuName = "AboutNPC/new NPCTag", fileName ="Exmple NPC Tag")]
public class NPCTag : ScriptableObject
{
	[Tooltip("标签名称")]
	public string tagName = "ATag";
	[Tooltip("标签介绍")]
	[Multiline(6)]
	public string tagIntroduce = "Introduce";
	[Tooltip("标签升级介绍")]
	public string tagUPIntroduce = "Introduce";

	[Tooltip("绝对生存率")]
	public float LiveEX = 0.0f;
	[Tooltip("标签属性加成，战斗力")]
	public float PowerAdd = 0.0f;
	[Tooltip("标签属性加成，依次是战斗、开锁、生存、奖励")]
	public float[] Point = new float[4];

	[Tooltip("下一级标签")]
	public NPCTag[] nextLevel = null;

	[Tooltip("升级率")]
	public float UpPoint;

	[Tooltip("对立标签")]
	public NPCTag unNPCTag = null;

	[Tooltip("潜力")]
	public float PotentialAdd = 0.0f;
}
