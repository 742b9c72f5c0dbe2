/*
 * Maps switch indices to fixed description strings through one shared instance.
 */
using UnityEngine;

public class LadderPlanSwitch
{
    /// <summary>
    /// Created when the class is first used; the private constructor keeps it the only instance.
    /// </summary>
    private static readonly LadderPlanSwitch instance = new LadderPlanSwitch();
    private static string[] Introduce = {
        "0号抹杀等级加成",
        "1号抹杀等级加成",
        "2号抹杀等级加成",
        "3号抹杀等级加成",
        "0号守护数量加成",
        "1号守护数量加成",
        "2号守护数量加成",
        "3号守护数量加成",
        "0号复制等级加成",
        "1号复制等级加成",
        "强化新人-一阶基因锁出现可能",
        "强化新人-更高潜力",
        "强化新人-特殊种族",
        "强化新人-传奇新人",
        "0号基因解放-凡人-普通人也有几率进入四阶以上",
        "1号基因解放-凡人-普通人也有几率进入四阶以上",
        "2号基因解放-凡人-普通人也有几率进入四阶以上",
        "基因解放-灵位",
        "基因解放-圣人",
        "传奇轮回者-诡道野心家",
        "传奇轮回者-绝渊探寻者",
        "能力解放-战斗能力查询",
        "能力解放-开锁能力查询",
        "能力解放-奖励获取查询",
        "能力解放-潜力查询"
    };
    private LadderPlanSwitch()
    {

    }
    public static LadderPlanSwitch Getinstance()
    {
        return instance;
    }
    /// <summary>
    /// Indexes the 25-entry table directly, so n must be 0 to 24, and any other value throws
    /// IndexOutOfRangeException. RoundSelectPanel passes LPsingleSwitch entries here.
    /// </summary>
    public string GetSwitchIntroduce(int n)
    {
        return Introduce[n];
    }
}
