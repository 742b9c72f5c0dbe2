/*
 * Describes an enemy as an editor-created asset: name and intro text, a power value, four bonus
 * values with switch indices, roll bounds, a count and the fight options offered against it. It
 * has no logic.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "AboutLadder/new FightEnemy", fileName = "Exmple FightEnemy")]
public class LadderFightEnemy : ScriptableObject
{
    [Header("文本内容")]
    public string enemyName = "";
    public string enemyIntroduce = "";

    [Header("数值内容")]
    public float enemyPow = 0.0f;

    [Header("属性获取")]
    public float LPowerPoint;
    public float LLivePoint;
    public float LGNLPoint;
    public float LGoldPoint;
    public List<int> LPsingleSwitch = new List<int>();

    public int minRoll = 6;
    public int maxRoll = 14;
    public int number = 5;

    [Header("选项列表")]
    public LadderFightOptions[] optionsList = null;
}
