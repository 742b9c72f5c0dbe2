/*
 * Stores one piece of equipment as an editor-created asset: sprite, texts, level, numeric
 * parameters, an effect list and links to further equipment assets. It has no logic of its own, so
 * what each value means is decided by the code that reads it.
 */
using UnityEngine;
using UnityEngine.UI;

[CreateAssetMenu(menuName = "new Equipment", fileName = "Exmple equipment")]
public class Equipment : ScriptableObject
{
	[Header("图片组件")]
	[Tooltip("图片组件")]
	public Sprite sprite = null;

	[Header("文本")]
	[Tooltip("名称")]
	public string m_name;
	[Tooltip("介绍")]
	[Multiline(8)]
	public string introduce;
	[Tooltip("评价")]
	public string evaluation;

	[Tooltip("装备主属性，肌肉/反应0，活力/免疫1，能量/精神2")]
	public int mainPoint = 0;
	[Tooltip("装备等级")]
	public int level;
	[Tooltip("战斗能力参数")]
	public float attackPoint;
	[Tooltip("辅助能力参数")]
	public float assistPoint;

	[Header("效果表")]
	public int[] Effect;

	[Tooltip("下一级")]
	public Equipment[] next = null;
	[Tooltip("装备类型:武器0，防具1，道具2")]
	public int equipmentType = 2;

	[Header("肌肉/反应/活力/免疫/能量/精神")]
	[Tooltip("数值相关")]
	public float[] points = new float[6];
	public float[] pointsInfluence = new float[6];
	public float[] pointsGrowing = new float[6];
}
