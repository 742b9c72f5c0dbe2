/*
 * Stores resolution state in PlayerPrefs, one save slot per integer n, and restores it. Each
 * Resolution contributes two int flags. Each TeamResolution contributes four float points and
 * twenty-seven int flags. Every key is built from a name, then n, then a fixed suffix. Save writes
 * the in-memory objects out, and Load reads them back and then forces a fixed set of resolutions
 * to be available. ReSetResolution zeroes one slot and reloads it. PreClear wipes every
 * PlayerPrefs key and the resolution flags in memory.
 */
using System.Collections.Generic;
using UnityEngine;

public class ResolutionMessageList : MonoBehaviour
{
    /// <summary>
    /// These are the resolutions whose isAble and isOn flags are stored per slot. Load indexes this
    /// list directly up to 71, so it must hold at least 72 entries.
    /// </summary>
    public List<Resolution> allResolutions;

    /// <summary>
    /// Each team record's name is its key prefix, so two entries with the same name would overwrite
    /// each other's values within a slot.
    /// </summary>
    public TeamResolution[] allTeamResolutions;



    /// <summary>
    /// Writes a single resolution's two flags for slot n under the same keys Save(int) uses, so a
    /// later Load picks them up as if a full save had been done.
    /// </summary>
    public void Save(Resolution res,int n)
    {
        // Convert.ToInt32 turns true into 1 and false into 0. For ResolutionName "X" and n 3, the
        // keys are "X3able" and "X3ok".
        PlayerPrefs.SetInt(res.ResolutionName + n + "able", System.Convert.ToInt32(res.isAble));
        PlayerPrefs.SetInt(res.ResolutionName + n + "ok", System.Convert.ToInt32(res.isOn));
    }
    /// <summary>
    /// Writes every resolution and team resolution for slot n. PlayerPrefs keeps these writes in
    /// memory until Unity flushes them to disk, either through PlayerPrefs.Save or on a normal
    /// quit.
    /// </summary>
    public void Save(int n)
    {
        for (int i = 0; i < allResolutions.Count; i++)
        {
            PlayerPrefs.SetInt(allResolutions[i].ResolutionName + n + "able", System.Convert.ToInt32(allResolutions[i].isAble));
            PlayerPrefs.SetInt(allResolutions[i].ResolutionName + n + "ok", System.Convert.ToInt32(allResolutions[i].isOn));
        }
        // For each team, four float points are written under Pow, GNL, Live and Gold. Then 27 bool
        // flags are written under a group letter plus a position: d1 to d4, z1 to z5, n1 to n4, b1
        // to b3, s1 to s5, y1 to y5, and e1. Load and ReSetResolution must use exactly these
        // suffixes.
        for (int i = 0; i < allTeamResolutions.Length; i++)
        {
            // For a team named T in slot 2, the float keys are T2Pow, T2GNL, T2Live and T2Gold.
            PlayerPrefs.SetFloat(allTeamResolutions[i].name + n + "Pow", allTeamResolutions[i].resolutionTeamPowPoint);
            PlayerPrefs.SetFloat(allTeamResolutions[i].name + n + "GNL", allTeamResolutions[i].resolutionTeamGNLPoint);
            PlayerPrefs.SetFloat(allTeamResolutions[i].name + n + "Live", allTeamResolutions[i].resolutionTeamLivePoint);
            PlayerPrefs.SetFloat(allTeamResolutions[i].name + n + "Gold", allTeamResolutions[i].resolutionTeamGoldPoint);
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "d1", System.Convert.ToInt32(allTeamResolutions[i].dhd_wushi));
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "d2", System.Convert.ToInt32(allTeamResolutions[i].dhd_wushidao));
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "d3", System.Convert.ToInt32(allTeamResolutions[i].dhd_lishigenggai));
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "d4", System.Convert.ToInt32(allTeamResolutions[i].dhd_yusui));
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "z1", System.Convert.ToInt32(allTeamResolutions[i].zzd_chengxian));
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "z2", System.Convert.ToInt32(allTeamResolutions[i].zzd_douyi));
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "z3", System.Convert.ToInt32(allTeamResolutions[i].zzd_xiuzhenzhe));
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "z4", System.Convert.ToInt32(allTeamResolutions[i].zzd_zhongzhoudui));
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "z5", System.Convert.ToInt32(allTeamResolutions[i].zzd_zhushenxiachang));
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "n1", System.Convert.ToInt32(allTeamResolutions[i].nyd_buff));
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "n2", System.Convert.ToInt32(allTeamResolutions[i].nyd_heiminggui));
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "n3", System.Convert.ToInt32(allTeamResolutions[i].nyd_tutengjili));
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "n4", System.Convert.ToInt32(allTeamResolutions[i].nyd_zhuiliezhe));
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "b1", System.Convert.ToInt32(allTeamResolutions[i].bbd_jixianhandong));
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "b2", System.Convert.ToInt32(allTeamResolutions[i].bbd_xueren));
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "b3", System.Convert.ToInt32(allTeamResolutions[i].bbd_zuihoudexingchen));
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "s1", System.Convert.ToInt32(allTeamResolutions[i].szd_dahuo));
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "s2", System.Convert.ToInt32(allTeamResolutions[i].szd_daishu));
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "s3", System.Convert.ToInt32(allTeamResolutions[i].szd_shuxiong));
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "s4", System.Convert.ToInt32(allTeamResolutions[i].szd_TMdeliliang));
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "s5", System.Convert.ToInt32(allTeamResolutions[i].szd_TMxiong));
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "y1", System.Convert.ToInt32(allTeamResolutions[i].yzd_jiufo));
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "y2", System.Convert.ToInt32(allTeamResolutions[i].yzd_jixianshengyu));
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "y3", System.Convert.ToInt32(allTeamResolutions[i].yzd_motuozhanshen));
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "y4", System.Convert.ToInt32(allTeamResolutions[i].yzd_renzhenduo));
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "y5", System.Convert.ToInt32(allTeamResolutions[i].yzd_wumingjiaopai));
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "e1", System.Convert.ToInt32(allTeamResolutions[i].emd_yousifenlie));
        }
    }
    /// <summary>
    /// Restores slot n into the in-memory objects. GetInt and GetFloat return 0 for a key that was
    /// never written, so an unused slot loads with all flags false and all points 0, apart from the
    /// forced entries below.
    /// </summary>
    public void Load(int n)
    {
        for (int i = 0; i < allResolutions.Count; i++)
        {
            // Only a stored 1 counts as true; any other integer, including a missing key's 0,
            // gives false.
            allResolutions[i].isAble = PlayerPrefs.GetInt(allResolutions[i].ResolutionName + n + "able") == 1 ? true : false;
            allResolutions[i].isOn = PlayerPrefs.GetInt(allResolutions[i].ResolutionName + n + "ok") == 1 ? true : false;
        }
        // Reads back the same suffixes that Save(int) writes. A suffix added there without a
        // matching line here would be saved but never restored.
        for (int i = 0; i < allTeamResolutions.Length; i++)
        {
            // Each point comes back as the stored float, or 0 when the key is missing.
            allTeamResolutions[i].resolutionTeamPowPoint = PlayerPrefs.GetFloat(allTeamResolutions[i].name + n + "Pow");
            allTeamResolutions[i].resolutionTeamGNLPoint = PlayerPrefs.GetFloat(allTeamResolutions[i].name + n + "GNL");
            allTeamResolutions[i].resolutionTeamLivePoint = PlayerPrefs.GetFloat(allTeamResolutions[i].name + n + "Live");
            allTeamResolutions[i].resolutionTeamGoldPoint = PlayerPrefs.GetFloat(allTeamResolutions[i].name + n + "Gold");
            allTeamResolutions[i].dhd_wushi = PlayerPrefs.GetInt(allTeamResolutions[i].name + n + "d1") == 1 ? true : false;
            allTeamResolutions[i].dhd_wushidao = PlayerPrefs.GetInt(allTeamResolutions[i].name + n + "d2") == 1 ? true : false;
            allTeamResolutions[i].dhd_lishigenggai = PlayerPrefs.GetInt(allTeamResolutions[i].name + n + "d3") == 1 ? true : false;
            allTeamResolutions[i].dhd_yusui = PlayerPrefs.GetInt(allTeamResolutions[i].name + n + "d4") == 1 ? true : false;
            allTeamResolutions[i].zzd_chengxian = PlayerPrefs.GetInt(allTeamResolutions[i].name + n + "z1") == 1 ? true : false;
            allTeamResolutions[i].zzd_douyi = PlayerPrefs.GetInt(allTeamResolutions[i].name + n + "z2") == 1 ? true : false;
            allTeamResolutions[i].zzd_xiuzhenzhe = PlayerPrefs.GetInt(allTeamResolutions[i].name + n + "z3") == 1 ? true : false;
            allTeamResolutions[i].zzd_zhongzhoudui = PlayerPrefs.GetInt(allTeamResolutions[i].name + n + "z4") == 1 ? true : false;
            allTeamResolutions[i].zzd_zhushenxiachang = PlayerPrefs.GetInt(allTeamResolutions[i].name + n + "z5") == 1 ? true : false;
            allTeamResolutions[i].nyd_buff = PlayerPrefs.GetInt(allTeamResolutions[i].name + n + "n1") == 1 ? true : false;
            allTeamResolutions[i].nyd_heiminggui = PlayerPrefs.GetInt(allTeamResolutions[i].name + n + "n2") == 1 ? true : false;
            allTeamResolutions[i].nyd_tutengjili = PlayerPrefs.GetInt(allTeamResolutions[i].name + n + "n3") == 1 ? true : false;
            allTeamResolutions[i].nyd_zhuiliezhe = PlayerPrefs.GetInt(allTeamResolutions[i].name + n + "n4") == 1 ? true : false;
            allTeamResolutions[i].bbd_jixianhandong = PlayerPrefs.GetInt(allTeamResolutions[i].name + n + "b1") == 1 ? true : false;
            allTeamResolutions[i].bbd_xueren = PlayerPrefs.GetInt(allTeamResolutions[i].name + n + "b2") == 1 ? true : false;
            allTeamResolutions[i].bbd_zuihoudexingchen = PlayerPrefs.GetInt(allTeamResolutions[i].name + n + "b3") == 1 ? true : false;
            allTeamResolutions[i].szd_dahuo = PlayerPrefs.GetInt(allTeamResolutions[i].name + n + "s1") == 1 ? true : false;
            allTeamResolutions[i].szd_daishu = PlayerPrefs.GetInt(allTeamResolutions[i].name + n + "s2") == 1 ? true : false;
            allTeamResolutions[i].szd_shuxiong = PlayerPrefs.GetInt(allTeamResolutions[i].name + n + "s3") == 1 ? true : false;
            allTeamResolutions[i].szd_TMdeliliang = PlayerPrefs.GetInt(allTeamResolutions[i].name + n + "s4") == 1 ? true : false;
            allTeamResolutions[i].szd_TMxiong = PlayerPrefs.GetInt(allTeamResolutions[i].name + n + "s5") == 1 ? true : false;
            allTeamResolutions[i].yzd_jiufo = PlayerPrefs.GetInt(allTeamResolutions[i].name + n + "y1") == 1 ? true : false;
            allTeamResolutions[i].yzd_jixianshengyu = PlayerPrefs.GetInt(allTeamResolutions[i].name + n + "y2") == 1 ? true : false;
            allTeamResolutions[i].yzd_motuozhanshen = PlayerPrefs.GetInt(allTeamResolutions[i].name + n + "y3") == 1 ? true : false;
            allTeamResolutions[i].yzd_renzhenduo = PlayerPrefs.GetInt(allTeamResolutions[i].name + n + "y4") == 1 ? true : false;
            allTeamResolutions[i].yzd_wumingjiaopai = PlayerPrefs.GetInt(allTeamResolutions[i].name + n + "y5") == 1 ? true : false;
            allTeamResolutions[i].emd_yousifenlie = PlayerPrefs.GetInt(allTeamResolutions[i].name + n + "e1") == 1 ? true : false;
        }

        // These nine fixed entries are made available after the saved values are applied,
        // regardless of what the slot held. As a result they stay available after ReSetResolution
        // too, while their isOn keeps its loaded value. With fewer than 72 resolutions, these
        // lines throw ArgumentOutOfRangeException.
        allResolutions[0].isAble = true;
        allResolutions[18].isAble = true;
        allResolutions[24].isAble = true;
        allResolutions[25].isAble = true;
        allResolutions[43].isAble = true;
        allResolutions[50].isAble = true;
        allResolutions[55].isAble = true;
        allResolutions[56].isAble = true;
        allResolutions[71].isAble = true;
    }
    //只清除决议*****
    public void ReSetResolution(int n)
    {
        // Overwrites every key of slot n with 0 rather than deleting it, leaving other slots and
        // unrelated keys untouched. The slot then reads back the same as one that was never used.
        for (int i = 0; i < allResolutions.Count; i++)
        {
            PlayerPrefs.SetInt(allResolutions[i].ResolutionName + n + "able", 0);
            PlayerPrefs.SetInt(allResolutions[i].ResolutionName + n + "ok",0);
        }
        for (int i = 0; i < allTeamResolutions.Length; i++)
        {
            PlayerPrefs.SetFloat(allTeamResolutions[i].name + n + "Pow", 0);
            PlayerPrefs.SetFloat(allTeamResolutions[i].name + n + "GNL", 0);
            PlayerPrefs.SetFloat(allTeamResolutions[i].name + n + "Live", 0);
            PlayerPrefs.SetFloat(allTeamResolutions[i].name + n + "Gold", 0);
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "d1", 0);
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "d2", 0);
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "d3", 0);
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "d4", 0);
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "z1",0);
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "z2",0);
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "z3",0);
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "z4",0);
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "z5",0);
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "n1", 0);
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "n2", 0);
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "n3", 0);
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "n4", 0);
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "b1", 0);
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "b2", 0);
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "b3", 0);
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "s1", 0);
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "s2", 0);
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "s3", 0);
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "s4", 0);
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "s5", 0);
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "y1",0);
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "y2",0);
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "y3",0);
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "y4",0);
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "y5",0);
            PlayerPrefs.SetInt(allTeamResolutions[i].name + n + "e1",0);
        }
        // Reloads so the in-memory objects match the zeroed slot. This also re-applies the forced
        // isAble entries from Load.
        Load(n);
    }

    /// <summary>
    /// DeleteAll removes every PlayerPrefs key, covering all slots and any other data kept there,
    /// not only resolution data. Only allResolutions is reset in memory; allTeamResolutions keeps
    /// its current values until the next Load.
    /// </summary>
    public void PreClear()
    {
        PlayerPrefs.DeleteAll();
        // Unlike Load, this forces no entries to be available, so right after this call every
        // resolution has isAble false until Load runs.
        for (int i = 0; i < allResolutions.Count; i++)
        {
            allResolutions[i].isAble = false;
            allResolutions[i].isOn = false;
        }
    }
    public void DataSave()
    {
    }
}
