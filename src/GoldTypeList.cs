/*
 * Singleton catalogue of inspector-filled GoldType and Equipment pools, reached through Instance
 * once Awake has run. GetEquipment is its only logic. It picks a pool by item kind (_type), stat
 * group (_mainPoint) and grade (_level), then returns a uniformly random element of that pool.
 * Weapons and armor are split into pools by stat group and by grade letter D, C, B, A or S, while
 * props are split by grade alone. Any combination outside the handled cases returns null rather
 * than throwing.
 */
using UnityEngine;

public class GoldTypeList : MonoBehaviour
{
    //静态，方便外部访问
    public static GoldTypeList Instance { get; private set; }

    /// <summary>
    /// Each Awake overwrites Instance, so with several copies in a scene the last one awoken wins.
    /// A script that reads Instance in its own Awake can see null if it runs first.
    /// </summary>
    private void Awake()
    {
        Instance = this;
    }
    [Header("效果介绍")]
    public string[] EffectIntroduce = new string[300];
    public GoldType[] allGoldType;

    [Header("特殊职业")]
    public GoldType[] zhongzhou_GoldType;
    public GoldType[] yinzhou_GoldType;
    public GoldType[] nanyan_GoldType;
    public GoldType[] beibing_GoldType;
    public GoldType[] senzhou_GoldType;
    public GoldType[] donghai_GoldType;

    public GoldType[] allsp_GoldType;

    /// <summary>
    /// Pools are named by stat group, then grade: weapon12D holds group 0 at grade D, weapon34S
    /// holds group 1 at grade S, and so on.
    /// </summary>
    [Header("武器-12")]
    public Equipment[] weapon12D;
    public Equipment[] weapon12C;
    public Equipment[] weapon12B;
    public Equipment[] weapon12A;
    public Equipment[] weapon12S;
    [Header("武器-34")]
    public Equipment[] weapon34D;
    public Equipment[] weapon34C;
    public Equipment[] weapon34B;
    public Equipment[] weapon34A;
    public Equipment[] weapon34S;
    [Header("武器-56")]
    public Equipment[] weapon56D;
    public Equipment[] weapon56C;
    public Equipment[] weapon56B;
    public Equipment[] weapon56A;
    public Equipment[] weapon56S;


    [Header("防具-1234")]
    public Equipment[] armor12D;
    public Equipment[] armor12C;
    public Equipment[] armor12B;
    public Equipment[] armor12A;
    public Equipment[] armor12S;
    [Header("防具-56")]
    public Equipment[] armor56D;
    public Equipment[] armor56C;
    public Equipment[] armor56B;
    public Equipment[] armor56A;
    public Equipment[] armor56S;


    [Header("道具")]
    public Equipment[] propsD;
    public Equipment[] propsC;
    public Equipment[] propsB;
    public Equipment[] propsA;
    public Equipment[] propsS;

    [Header("全装备")]
    public Equipment[] allEquipments;


    //装备生成 _type类型 _level等级 _mainPoint主要属性
    public Equipment GetEquipment(int _type, int _level,int _mainPoint)
    {
        // Worked example: GetEquipment(0, 4, 1) goes to weapon, then stat group 1, then level 4,
        // and returns a random item of weapon34S; GetEquipment(1, 2, 1) returns one from armor12B.
        switch (_type)
        {
            //武器
            case 0:
                // _mainPoint values 0, 1 and 2 select the 12, 34 and 56 weapon pools; any other
                // value breaks out to the null return.
                switch (_mainPoint)
                {
                    case 0:

                        switch (_level)
                        {
                            // Levels 0 to 5 map to grades D, C, B, A, S and S again, so levels 4
                            // and 5 draw from the same pool.
                            case 0:
                                // Random.Range with int arguments excludes the maximum, so the
                                // index stays within 0 to Length-1. An empty pool gives index 0
                                // and throws.
                                return weapon12D[Random.Range(0,weapon12D.Length)];
                            case 1:
                                return weapon12C[Random.Range(0, weapon12C.Length)];
                            case 2:
                                return weapon12B[Random.Range(0, weapon12B.Length)];
                            case 3:
                                return weapon12A[Random.Range(0, weapon12A.Length)];
                            case 4:
                                return weapon12S[Random.Range(0, weapon12S.Length)];
                            case 5:
                                return weapon12S[Random.Range(0, weapon12S.Length)];
                        }
                        // Reached only for a level outside 0 to 5, which then ends at the null
                        // return.
                        break;
                    case 1:
                        switch (_level)
                        {
                            case 0:
                                return weapon34D[Random.Range(0, weapon34D.Length)];
                            case 1:
                                return weapon34C[Random.Range(0, weapon34C.Length)];
                            case 2:
                                return weapon34B[Random.Range(0, weapon34B.Length)];
                            case 3:
                                return weapon34A[Random.Range(0, weapon34A.Length)];
                            case 4:
                                return weapon34S[Random.Range(0, weapon34S.Length)];
                            case 5:
                                return weapon34S[Random.Range(0, weapon34S.Length)];
                        }
                        break;
                    case 2:
                        switch (_level)
                        {
                            case 0:
                                return weapon56D[Random.Range(0, weapon56D.Length)];
                            case 1:
                                return weapon56C[Random.Range(0, weapon56C.Length)];
                            case 2:
                                return weapon56B[Random.Range(0, weapon56B.Length)];
                            case 3:
                                return weapon56A[Random.Range(0, weapon56A.Length)];
                            case 4:
                                return weapon56S[Random.Range(0, weapon56S.Length)];
                            case 5:
                                return weapon56S[Random.Range(0, weapon56S.Length)];
                        }
                        break;
                }
                break;
                //防具
            case 1:
                // Armor has stat groups 0 and 1 (stats 1 to 4) on the 12 pools and 2 on the 56 pools.
                switch (_mainPoint)
                {
                    // Case 0 falls through to case 1, so both stat groups share the armor12 pools.
                    case 0:
                    case 1:
                        switch (_level)
                        {
                            case 0:
                                return armor12D[Random.Range(0, armor12D.Length)];
                            case 1:
                                return armor12C[Random.Range(0, armor12C.Length)];
                            case 2:
                                return armor12B[Random.Range(0, armor12B.Length)];
                            case 3:
                                return armor12A[Random.Range(0, armor12A.Length)];
                            case 4:
                                return armor12S[Random.Range(0, armor12S.Length)];
                            case 5:
                                return armor12S[Random.Range(0, armor12S.Length)];
                        }
                        break;
                    case 2:
                        switch (_level)
                        {
                            case 0:
                                return armor56D[Random.Range(0, armor56D.Length)];
                            case 1:
                                return armor56C[Random.Range(0, armor56C.Length)];
                            case 2:
                                return armor56B[Random.Range(0, armor56B.Length)];
                            case 3:
                                return armor56A[Random.Range(0, armor56A.Length)];
                            case 4:
                                return armor56S[Random.Range(0, armor56S.Length)];
                            case 5:
                                return armor56S[Random.Range(0, armor56S.Length)];
                        }
                        break;
                }
                break;
            // Props ignore _mainPoint and are chosen by level alone.
            case 2:
                switch (_level)
                {
                    case 0:
                        return propsD[Random.Range(0, propsD.Length)];
                    case 1:
                        return propsC[Random.Range(0, propsC.Length)];
                    case 2:
                        return propsB[Random.Range(0, propsB.Length)];
                    case 3:
                        return propsA[Random.Range(0, propsA.Length)];
                    case 4:
                        return propsS[Random.Range(0, propsS.Length)];
                    case 5:
                        return propsS[Random.Range(0, propsS.Length)];
                }
                break;
        }

        // An unmatched type, stat group or level all arrive here, so callers must check for null.
        return null;
    }
}
