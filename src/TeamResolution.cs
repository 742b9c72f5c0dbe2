/*
 * Editor-created asset with no methods storing a team's accumulated bonuses: four float totals and
 * boolean flags grouped by team under inspector headers. ResolutionMainPanel.LevelUpResolution
 * adds to the totals and sets the flags.
 */
using UnityEngine;
using UnityEngine.UI;

[CreateAssetMenu(menuName = "new TeamResolution", fileName = "Exmple TeamResolution")]
public class TeamResolution : ScriptableObject
{
    [Header("数值")]
    public float resolutionTeamPowPoint;
    public float resolutionTeamGNLPoint;
    public float resolutionTeamLivePoint;
    public float resolutionTeamGoldPoint;
    [Header("中州队")]
    [Tooltip("随机修真者")]
    public bool zzd_xiuzhenzhe;
    [Tooltip("随机斗医")]
    public bool zzd_douyi;
    [Tooltip("成仙")]
    public bool zzd_chengxian;
    [Tooltip("主神下场")]
    public bool zzd_zhushenxiachang;
    [Tooltip("中州队")]
    public bool zzd_zhongzhoudui;
    [Header("森洲队")]
    [Tooltip("随机TM熊")]
    public bool szd_TMxiong;
    [Tooltip("TM熊的力量")]
    public bool szd_TMdeliliang;
    [Tooltip("树熊政策")]
    public bool szd_shuxiong;
    [Tooltip("袋鼠政策")]
    public bool szd_daishu;
    [Tooltip("大火政策")]
    public bool szd_dahuo;
    [Header("东海队")]
    [Tooltip("随机武士")]
    public bool dhd_wushi;
    [Tooltip("武士道")]
    public bool dhd_wushidao;
    [Tooltip("玉碎计划")]
    public bool dhd_yusui;
    [Tooltip("历史更改")]
    public bool dhd_lishigenggai;
    [Header("南炎洲队")]
    [Tooltip("黑命贵政策")]
    public bool nyd_heiminggui;
    [Tooltip("随机追猎者")]
    public bool nyd_zhuiliezhe;
    [Tooltip("图腾祭礼")]
    public bool nyd_tutengjili;
    [Tooltip("buff战士")]
    public bool nyd_buff;
    [Header("北冰洲队")]
    [Tooltip("极限寒冬")]
    public bool bbd_jixianhandong;
    [Tooltip("随机雪人")]
    public bool bbd_xueren;
    [Tooltip("最后的星辰")]
    public bool bbd_zuihoudexingchen;
    [Header("印洲队")]
    [Tooltip("旧佛")]
    public bool yzd_jiufo;
    [Tooltip("无命教派")]
    public bool yzd_wumingjiaopai;
    [Tooltip("摩托战神")]
    public bool yzd_motuozhanshen;
    [Tooltip("人真多")]
    public bool yzd_renzhenduo;
    [Tooltip("极限生育")]
    public bool yzd_jixianshengyu;
    /// <summary>
    /// Declared under the 印洲队 header, so the inspector lists it among the yzd_ flags.
    /// </summary>
    [Tooltip("有丝分裂")]
    public bool emd_yousifenlie;
    
}
