/*
 * Accumulates bonuses across selections: RoundSelectPanel adds the chosen option's four values to
 * the L fields and appends its switch indices to LPsingleSwitch, keeping duplicates. The level and
 * counter fields are plain data here.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "AboutLadder/new PlanPointAdd", fileName = "Exmple PlanPointAdd")]
public class LadderPlanPointAdd : ScriptableObject
{
    [Header("加成")]
    public float LPowerPoint;

    public float LLivePoint;

    public float LGNLPoint;

    public float LGoldPoint;

    public List<bool> LPswitch = new List<bool>();

    public List<int> LPsingleSwitch = new List<int>();

    public int bh_level = 1;
    [Header("用来一般计算")]
    public int ms_level = 0;
    public int fz_level = 0;
    public int fr_level = 0;
    public int jx_level = 0;
    public int bh_now = 0;
}
