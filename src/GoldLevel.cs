//兑换等级：E之后每两级为一个字母（D、C、B、A、S），装备等级为((int)level-1)/2
public enum GoldLevel
{
    E = 0,
    D1,
    D2,
    C1,
    C2,
    B1,
    B2,
    A1,
    A2,
    S1,
    S2,
    SS1
}
