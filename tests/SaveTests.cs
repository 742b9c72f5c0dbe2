/*
 * Covers the save slots. Canvas/Save writes Assets/<slot>.db and PlayerPrefs keys for the slot in
 * DataSqlite.Instance.dateOption.n. The load panel lists the slots, and loading rebuilds the
 * teams, the round number and the resolution switches. Tests change state between saving and
 * loading, so only a real load can bring the checked values back.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SaveTests : GameTest
{
    [Fact]
    public void SaveWritesTheSlotWithItsRoundsAndResolutions()
    {
        StartGame(rounds: 3);
        GameAssets.resolutions[5].isOn = true;
        Run("click Canvas/Save", "frames 20");
        // Slot 1 is the default, so the file and keys carry the number 1.
        Assert.True(File.Exists("Assets/1.db"));
        Assert.Equal(3, PlayerPrefs.GetInt("saveRound1"));
        // The key holds resolution index 5 followed by slot number 1.
        Assert.Equal(1, PlayerPrefs.GetInt("决议51ok"));
        // Once the save has finished, the screen mask must be gone.
        Assert.Null(Host.Find("Canvas/Mask"));
    }

    [Fact]
    public void TheLoadPanelListsTheSlotsAndLoadsOne()
    {
        StartGame(rounds: 3);
        var team = Team("中州队");
        // Each member becomes one string of name, GNL, truncated first point, tags and non-null
        // equipment names. The sorted list can then be compared after loading regardless of member
        // order.
        var saved = team.NPC.Select(n => n.NPCName + n.npcGNL + (int)n.points[0] + string.Join(",", n.npcTag.Select(t => t.tagName))
            + string.Join(",", n.equipment.Where(e => e).Select(e => e.m_name))).OrderBy(x => x).ToList();
        int entrants = team.sumNPC;
        GameAssets.resolutions[5].isOn = true;
        GameAssets.teamResolutions[6].emd_yousifenlie = true;
        // Slot 1 is saved at round 3, then a round is played and slot 2 is saved at round 4, which
        // matches the panel texts below.
        Run("click Canvas/Save", "frames 20", "click Canvas/Next", "frames 20");
        DataSqlite.Instance.dateOption.n = 2;
        Run("click Canvas/Save", "frames 20");
        // The switches are cleared after saving, so only the load can set them again.
        GameAssets.resolutions[5].isOn = false;
        GameAssets.teamResolutions[6].emd_yousifenlie = false;

        Run("click Canvas/OpenLoad");
        Assert.Equal("存档1\n轮数：3", TextOf("Canvas/LoadPanel/Slot1/Text"));
        Assert.Equal("存档2\n轮数：4", TextOf("Canvas/LoadPanel/Slot2/Text"));
        // Red marks a slot that holds a save, and an empty slot shows only its name.
        Assert.Equal(Color.red, Get<Image>("Canvas/LoadPanel/Slot1").color);
        Assert.Equal("存档3", TextOf("Canvas/LoadPanel/Slot3/Text"));
        // The long wait lets the load finish before the team is read again.
        Run("click Canvas/LoadPanel/Slot1", "click Canvas/LoadPanel/Question/Load", "frames 300");

        // The team is looked up afresh so the checks read the loaded team.
        team = Team("中州队");
        Assert.Equal(saved, team.NPC.Select(n => n.NPCName + n.npcGNL + (int)n.points[0] + string.Join(",", n.npcTag.Select(t => t.tagName))
            + string.Join(",", n.equipment.Where(e => e).Select(e => e.m_name))).OrderBy(x => x));
        Assert.Equal(entrants, team.sumNPC);
        Assert.Equal(3, NextButton.Instance.roundNumber);
        Assert.True(GameAssets.resolutions[5].isOn);
        Assert.True(GameAssets.teamResolutions[6].emd_yousifenlie);
        // A slot whose file is gone fails to load, and the screen is freed again.
        File.Delete("Assets/1.db");
        Run("click Canvas/OpenLoad", "click Canvas/LoadPanel/Slot1", "click Canvas/LoadPanel/Question/Load", "frames 20");
        Assert.Null(Host.Find("Canvas/Mask"));
    }

    [Fact]
    public void TheGraveIsSavedAndLoaded()
    {
        StartGame(rounds: 1);
        var npc = Team("中州队").NPC[0];
        npc.NPCIntroduce = "老兵";
        npc.NPCDie();
        Run("click Canvas/Save", "frames 20", "click Canvas/OpenLoad", "click Canvas/LoadPanel/Slot1", "click Canvas/LoadPanel/Question/Load", "frames 100");
        // After loading, the dead member is the only one in the 阴间 team.
        Assert.Equal(new[] { npc.NPCName }, Team("阴间").NPC.Select(n => n.NPCName));
    }

    [Fact]
    public void ANewSaveReplacesTheSlot()
    {
        StartGame(rounds: 2);
        DataSqlite.Instance.dateOption.n = 2;
        Run("click Canvas/Save", "frames 20");
        Run("click Canvas/OpenLoad");
        Assert.Equal(Color.red, Get<Image>("Canvas/LoadPanel/Slot2").color);
        // New on a filled slot clears it: its round key becomes 0, and loading it gives an empty
        // team.
        Run("click Canvas/LoadPanel/Slot2", "click Canvas/LoadPanel/Question/New", "frames 40");
        Assert.Equal(0, PlayerPrefs.GetInt("saveRound2"));
        Run("click Canvas/OpenLoad", "click Canvas/LoadPanel/Slot2", "click Canvas/LoadPanel/Question/Load", "frames 40");
        Assert.Equal(0, Team("中州队").npcCount);
    }

    [Fact]
    public void ResetClearsTheSlotsResolutions()
    {
        StartGame();
        GameAssets.resolutions[5].isOn = true;
        // ResetResolution clears both the slot's adopted key and its able key.
        Run("click Canvas/Save", "frames 20", "click Canvas/ResetResolution", "frames 1");
        Assert.Equal(0, PlayerPrefs.GetInt("决议51ok"));
        Assert.Equal(0, PlayerPrefs.GetInt("决议01able"));
    }
}
