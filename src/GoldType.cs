/*
 * Holds the settings for one profession as an editor-created asset: personal and team bonuses,
 * six-slot attribute arrays, a main-attribute choice and three tier names. Its only logic is
 * GetName.
 */
using UnityEngine;
using UnityEngine.UI;

[CreateAssetMenu(menuName = "new GoldType", fileName = "Exmple GoldType")]
public class GoldType : ScriptableObject
{
	/// <summary>
	/// 无 is -1 and the other members count up from 0 to 5, matching the indices of a six-slot
	/// array.
	/// </summary>
	public enum POINT
	{
		无 = -1,
		肌肉强度 = 0,
		神经反应,
		细胞活力,
		免疫力,
		能量强度,
		精神力
	}

	[Header("个人加成")]
	public float typePowPoint = 0.0f;
	public float typeGNLPoint = 0.0f;
	public float typeLivePoint = 0.0f;
	public float typeGoldPoint = 0.0f;
	public float typeEXLivePoint = 0.0f;
	public float typePotential = 0.0f;

	[Header("团队加成")]
	public float typeTeamPowPoint = 0.0f;
	public float typeTeamGNLPoint = 0.0f;
	public float typeTeamLivePoint = 0.0f;
	public float typeTeamGoldPoint = 0.0f;

	[Tooltip("地形强化参数")]
	public float[] terrainParameters;


	public string[] typeName = new string[3] { "0-3阶", "4初-4高", "灵位及以上" };
	[Multiline(6)]
	public string typeIntroduce = "职业介绍";


	/// <summary>
	/// Picks a tier name by band: n of 3 or below, negatives included, gives typeName[0]; 4 to 6
	/// gives typeName[1]; 7 or more gives typeName[2]. For example, n = 5 returns typeName[1].
	/// </summary>
	public string GetName(int n)
	{
		if (n <= 3)
		{
			
			return typeName[0];
		}
		else if (n <= 6)
		{
			
			return typeName[1];
		}
		else
		{
			
			return typeName[2];
		}
	}

	[Header("属性相关")]
	[Tooltip("奖励属性:肌肉强度0，神经反应1，细胞活力2，能量强度3，精神力4，免疫力5")]
	public float[] points = new float[6];
	[Tooltip("奖励影响值:肌肉强度0，神经反应1，细胞活力2，能量强度3，精神力4，免疫力5")]
	public float[] pointsInfluence = new float[6];
	[Tooltip("奖励成长值:肌肉强度0，神经反应1，细胞活力2，能量强度3，精神力4，免疫力5")]
	public float[] pointsGrowing = new float[6];

	[Tooltip("用于选择职业主属性")]
	public POINT mainPointSelect = POINT.无;
	[Tooltip("职业主属性,主属性将获得0.5倍加成")]
	public int mainPoint = -1;

	[Tooltip("战斗能力参数")]
	public float attackPoint = 1.0f;
	[Tooltip("辅助能力参数")]
	public float assistPoint = 0.01f;
	[Tooltip("恐怖片类型参数:0综合，1科幻，2魔幻，3仙侠，4末世")]
	public float[] horrorFilmTypeParameters = new float[5];
}
