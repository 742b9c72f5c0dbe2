/*
 * Bonus values on one scene object, reached through a lazily found static instance. The gold
 * toggles write the reward inputs, and the ladder-plan values and flags sit beside them.
 * UpdatePoint folds both into the POG_ totals, so the totals lag any input change until it runs.
 */
using UnityEngine;

public class POGMain : MonoBehaviour
{
    private static POGMain _Instance;
    public static POGMain Instance
    {
        get //get基本是一个方法
        {
            // Unity's null test also treats a destroyed object as null, so a later access searches
            // the scene again; with no POGMain present, Instance returns null.
            if (_Instance == null)
            {
                _Instance = FindObjectOfType<POGMain>();
            }
            return _Instance;
        }
    }
    [Header("奖励选项相关")]
    public float gold_GoldPoint;
    public float gold_GNLPoint;
    [Header("综合加成")]
    public float POG_goldPoint;
    public float POG_powerPoint;
    public float POG_GNLPoint;
    public float POG_livePoint;
    [Header("阶梯计划相关")]
    public float LadderPlan_goldPoint;
    public float LadderPlan_powerPoint;
    public float LadderPlan_GNLPoint;
    public float LadderPlan_livePoint;
    public float LadderPlan_Potential;
    
    public bool LadderPlan_is_GNLfive;
    public bool LadderPlan_is_GNLling;
    public bool LadderPlan_is_GNLthreea;
    public bool LadderPlan_is_GNLthreeb;
    public bool LadderPlan_is_GNLone;

    public bool LadderPlan_is_superNPC;
    public bool LadderPlan_is_fixtrue;

    private void Awake()
    {
  
    }
    //此方法会被按钮子对象连接，如果某些点数有调整，一并调整计划里的点数
    public void UpdatePoint()
    {
        // Each total is overwritten, not added to, so repeated calls agree: gold 3 and ladder gold
        // 2 give 5 every time.
        POG_goldPoint = gold_GoldPoint + LadderPlan_goldPoint;
        POG_powerPoint = 0 + LadderPlan_powerPoint;
        POG_GNLPoint = gold_GNLPoint + LadderPlan_GNLPoint;
        POG_livePoint = LadderPlan_livePoint;

    }
}
