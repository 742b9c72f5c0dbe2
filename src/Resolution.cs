/*
 * Describes one unlockable resolution as an editor-created asset: name and text, a point cost,
 * availability and on flags, four team bonus values, links to following resolutions and a long set
 * of boolean flags grouped under team headers. It has no logic; MenuStart sets isAble on fixed
 * entries of a ResolutionMessageList when a game starts.
 */
using UnityEngine;
using UnityEngine.UI;

[CreateAssetMenu(menuName = "new Resolution", fileName = "Exmple Resolution")]
public class Resolution : ScriptableObject
{
	[Tooltip("名称")]
	public string ResolutionName = "范例名称";
	[Tooltip("介绍")]
	[Multiline(8)]
	public string ResolutionIntroduce = "范例介绍";
	[Tooltip("所需轮回指数")]
	public int needPoint = 100;

	[Header("状态")]
	[Tooltip("是否可以开启")]
	public bool isAble = false;
	[Tooltip("是否开启")]
	public bool isOn = false;


	[Header("数值")]
	public float resolutionTeamPowPoint = 0.0f;
	public float resolutionTeamGNLPoint = 0.0f;
	public float resolutionTeamLivePoint = 0.0f;
	public float resolutionTeamGoldPoint = 0.0f;

	[Header("外部组件")]
	[Tooltip("后导")]
	public Resolution[] directResolution =null;


	/// <summary>
	/// These flags only mark choices; nothing in this class reads them.
	/// </summary>
	[Header("中州队")]
	[Tooltip("随机修真者")]
	public bool zzd_xiuzhenzhe=false;
	[Tooltip("随机斗医")]
	public bool zzd_douyi=false;
	[Tooltip("成仙")]
	public bool zzd_chengxian=false;
	[Tooltip("主神下场")]
	public bool zzd_zhushenxiachang=false;
	[Tooltip("中州队")]
	public bool zzd_zhongzhoudui=false;

	[Header("森洲队")]
	[Tooltip("随机TM熊")]
	public bool szd_TMxiong = false;
	[Tooltip("TM熊的力量")]
	public bool szd_TMdeliliang = false;
	[Tooltip("树熊政策")]
	public bool szd_shuxiong = false;
	[Tooltip("袋鼠政策")]
	public bool szd_daishu = false;
	[Tooltip("大火政策")]
	public bool szd_dahuo = false;


	[Header("东海队")]
	[Tooltip("随机武士")]
	public bool dhd_wushi=false;
	[Tooltip("武士道")]
	public bool dhd_wushidao = false;
	[Tooltip("玉碎计划")]
	public bool dhd_yusui = false;
	[Tooltip("历史更改")]
	public bool dhd_lishigenggai = false;

	[Header("南炎洲队")]
	[Tooltip("黑命贵政策")]
	public bool nyd_heiminggui=false;
	[Tooltip("随机追猎者")]
	public bool nyd_zhuiliezhe=false;
	[Tooltip("图腾祭礼")]
	public bool nyd_tutengjili = false;
	[Tooltip("buff战士")]
	public bool nyd_buff = false;


	[Header("北冰洲队")]
	[Tooltip("极限寒冬")]
	public bool bbd_jixianhandong = false;
[Tooltip("随机雪人")]
	public bool bbd_xueren=false;
	[Tooltip("最后的星辰")]
	public bool bbd_zuihoudexingchen=false;

	[Header("印洲队")]
	[Tooltip("旧佛")]
	public bool yzd_jiufo=false;
	[Tooltip("无命教派")]
	public bool yzd_wumingjiaopai=false;
	[Tooltip("摩托战神")]
	public bool yzd_motuozhanshen=false;
	[Tooltip("人真多")]
	public bool yzd_renzhenduo=false;
	[Tooltip("极限生育")]
	public bool yzd_jixianshengyu=false;

	[Tooltip("有丝分裂")]
	public bool emd_yousifenlie = false;
}
