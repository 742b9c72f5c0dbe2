/*
 * Root of the resolution screen. It shows NextButton's shared point pool in its fifth child's Text
 * and applies bought resolutions to a TeamResolution asset. Awake caches the NextButton instance
 * and fills the text, and UpdatePanel refreshes the text after a purchase. LevelUpResolution adds
 * the resolution's four values to the team totals and copies each of its true flags across.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResolutionMainPanel : MonoBehaviour
{
    public NextButton gameManager;
    public TeamResolution teamResolution;
    private void Awake()
    {
        gameManager = NextButton.Instance;//初始化判断
        transform.GetChild(4).GetComponent<Text>().text = gameManager.allResolutionPoint.ToString();
    }
    public void UpdatePanel()
    {
        // Covers a call that arrives before Awake has cached the instance, such as while this
        // object has never been active.
        if(gameManager == null)
        {
            gameManager = NextButton.Instance;
        }
        transform.GetChild(4).GetComponent<Text>().text = gameManager.allResolutionPoint.ToString();
    }
    /// <summary>
    /// The additions are cumulative: a team power of 2 and a resolution power of 3 leave 5.
    /// ResolutionEnter calls this only for a resolution not yet owned, so on that path each one
    /// counts once.
    /// </summary>
    public void LevelUpResolution(Resolution res)
    {
        // Since teamResolution is an asset, values added during play mode in the editor stay in
        // the asset after play stops.
        teamResolution.resolutionTeamPowPoint += res.resolutionTeamPowPoint;
        teamResolution.resolutionTeamGNLPoint += res.resolutionTeamGNLPoint;
        teamResolution.resolutionTeamLivePoint += res.resolutionTeamLivePoint;
        teamResolution.resolutionTeamGoldPoint += res.resolutionTeamGoldPoint;
        // Flags are copied only from false to true, never back, so the order of purchases does not
        // change the final set.
        if (res.zzd_xiuzhenzhe)
        {
            teamResolution.zzd_xiuzhenzhe = true;
        }
        if (res.zzd_douyi)
        {
            teamResolution.zzd_douyi = true;
        }
        if (res.zzd_chengxian)
        {
            teamResolution.zzd_chengxian = true;
        }
        if (res.zzd_zhushenxiachang)
        {
            teamResolution.zzd_zhushenxiachang = true;
        }
        if (res.zzd_zhongzhoudui)
        {
            teamResolution.zzd_zhongzhoudui = true;
        }
        if (res.szd_TMxiong)
        {
            teamResolution.szd_TMxiong = true;
        }
        if (res.szd_TMdeliliang)
        {
            teamResolution.szd_TMdeliliang = true;
        }
        if (res.szd_shuxiong)
        {
            teamResolution.szd_shuxiong = true;
        }
        if (res.szd_daishu)
        {
            teamResolution.szd_daishu = true;
        }
        if (res.szd_dahuo)
        {
            teamResolution.szd_dahuo = true;
        }
        if (res.dhd_wushi)
        {
            teamResolution.dhd_wushi = true;
        }
        if (res.dhd_wushidao)
        {
            teamResolution.dhd_wushidao = true;
        }
        if (res.dhd_yusui)
        {
            teamResolution.dhd_yusui = true;
        }
        if (res.dhd_lishigenggai)
        {
            teamResolution.dhd_lishigenggai = true;
        }
        if (res.nyd_heiminggui)
        {
            teamResolution.nyd_heiminggui = true;
        }
        if (res.nyd_zhuiliezhe)
        {
            teamResolution.nyd_zhuiliezhe = true;
        }
        if (res.nyd_tutengjili)
        {
            teamResolution.nyd_tutengjili = true;
        }
        if (res.nyd_buff)
        {
            teamResolution.nyd_buff = true;
        }
        if (res.bbd_jixianhandong)
        {
            teamResolution.bbd_jixianhandong = true;
        }
        if (res.bbd_xueren)
        {
            teamResolution.bbd_xueren = true;
        }
        if (res.bbd_zuihoudexingchen)
        {
            teamResolution.bbd_zuihoudexingchen = true;
        }
        if (res.yzd_jiufo)
        {
            teamResolution.yzd_jiufo = true;
        }
        if (res.yzd_wumingjiaopai)
        {
            teamResolution.yzd_wumingjiaopai = true;
        }
        if (res.yzd_motuozhanshen)
        {
            teamResolution.yzd_motuozhanshen = true;
        }
        if (res.yzd_renzhenduo)
        {
            teamResolution.yzd_renzhenduo = true;
        }
        if (res.yzd_jixianshengyu)
        {
            teamResolution.yzd_jixianshengyu = true;
        }
        // In TeamResolution this flag sits under the same inspector header as the yzd_ flags,
        // despite its emd_ prefix.
        if (res.emd_yousifenlie)
        {
            teamResolution.emd_yousifenlie = true;
        }
    }
}
