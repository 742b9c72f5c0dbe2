/*
 * Covers the menu and the first rounds. Starting loads scene 1, marks the base resolutions as able
 * and fills DataSqlite's dictionaries, while Back and Exit leave the game. Next fills the teams,
 * readouts and records. Later tests reach into NPCTagList, GoldTypeList and single members to
 * check how tags, professions and equipment effects feed a member's figures. The last test checks
 * that Menu/Clear wipes saved data before the next start.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void StartMarksTheBaseResolutionsAndOpensTheGame()
    {
        StartGame();
        Assert.Equal(1, Engine.CurrentScene);
        var able = GameAssets.resolutions.Select((r, i) => r.isAble ? i : -1).Where(i => i >= 0);
        // Only these indices are able on a fresh start, listed in resolution array order.
        Assert.Equal(new[] { 0, 18, 24, 25, 43, 50, 55, 56, 71 }, able);
    }

    [Fact]
    public void ExitQuits()
    {
        Run("click Menu/Exit");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void BackReturnsToTheMenu()
    {
        StartGame();
        Run("click Canvas/Back");
        Assert.Equal(0, Engine.CurrentScene);
        Assert.NotNull(Host.Find("Menu/Start"));
    }

    [Fact]
    public void SceneStartFillsTheDictionariesAndHidesTheMask()
    {
        StartGame();
        var data = DataSqlite.Instance;
        Assert.True(data.isDicLoaded);
        // There is one dictionary entry per tag and one per equipment asset.
        Assert.Equal(GameAssets.dataSave.TagList.Length, data.TagsToInt.Count);
        Assert.Equal(GameAssets.allEquipment.Length, data.equipment.Count);
        Assert.Null(Host.Find("Canvas/Mask"));
    }

    [Fact]
    public void NextRoundFillsTheTeamsAndShowsTheNextFilm()
    {
        StartGame(rounds: 3);
        var team = Team("中州队");
        Assert.InRange(team.npcCount, 3, 20);
        // Names in 中州队 carry no middle dot, while names in 印洲队 do.
        Assert.All(team.NPC, n => Assert.DoesNotContain("·", n.NPCName));
        Assert.All(Team("印洲队").NPC, n => Assert.Contains("·", n.NPCName));
        Assert.StartsWith("下一场：", TextOf("Canvas/Teams/中州队/Head/Film"));
        Assert.Contains("存活率", team.teamRecord);
        // A member who has played more than one round has a record entry with its name after a
        // comma.
        Assert.All(team.NPC.Where(n => n.roundNum > 1), n => Assert.Contains("，" + n.GetNPCName(), n.NPCRecord));
        Assert.NotEqual("", TextOf("Canvas/Strongest/Team"));
        Assert.Equal(3, NextButton.Instance.roundNumber);
    }

    [Fact]
    public void TheReadoutsComeAfterTheRoundsRolls()
    {
        // The game is started by hand so the third round can be rigged before it runs.
        Run("click Menu/Start", "click Canvas/Next", "frames 20", "click Canvas/Next", "frames 20");
        var team = Team("中州队");
        var doomed = team.NPC.ToList();
        // With health 1 and zero win points, the next round kills at least one of these members,
        // as asserted below.
        foreach (var n in doomed) { n.health = 1; n.maxWinPoint = 0; }
        Run("click Canvas/Next", "frames 20");
        var played = NextButton.Instance.teams.SelectMany(t => t.NPC).Where(n => n.roundNum > 1).ToList();
        for (int level = 0; level < 5; level++)
            Assert.Equal(played.Count(n => System.Math.Min((int)n.npcGNL, 4) == level).ToString(), TextOf("Canvas/GNL/GNL" + level));
        Assert.Contains(played, n => n.npcGNL > GNLType.普通人);
        Assert.Contains(doomed, n => n.isDied);
        // Dead members leave the team list but are still named in the team record.
        Assert.All(doomed.Where(n => n.isDied), n => Assert.DoesNotContain(n, team.NPC));
        Assert.All(doomed.Where(n => n.isDied), n => Assert.Contains(n.GetNPCName() + "在", team.teamRecord));
    }

    [Fact]
    public void AMembersTagsAndProfessionFollowTheirSources()
    {
        StartGame(rounds: 1);
        // Three hundred draws make it near certain that the last basic tag appears at least once.
        var drawn = Enumerable.Range(0, 300).Select(i => NPCTagList.Instance.GetBasicTag());
        Assert.Contains(GameAssets.basicTags.Last(), drawn);
        var npc = Team("中州队").NPC[0];
        var cultivation = GoldTypeList.Instance.zhongzhou_GoldType[0];
        cultivation.typePowPoint = 0.3f;
        cultivation.typeGNLPoint = 0.2f;
        // The first 中州 gold type gets known bonuses, so once the member carries the 修真 tag,
        // GetProfession(1) must pick it and add its power and GNL points to the member's.
        cultivation.typeTeamGNLPoint = 5;
        var tag = GameAssets.Asset<NPCTag>("修真");
        tag.tagName = "修真";
        npc.npcTag.Add(tag);
        float power = npc.professionPowerPoint, gnl = npc.professionGNLPoint;
        npc.GetProfession(1);
        Assert.Equal(cultivation, npc.npcGoldType);
        Assert.Equal(power + 0.3f, npc.professionPowerPoint, 3);
        Assert.Equal(gnl + 0.2f, npc.professionGNLPoint, 3);
    }

    [Fact]
    public void EachEquipmentEffectGivesItsOwnBonus()
    {
        StartGame(rounds: 1);
        var npc = Team("中州队").NPC[0];
        // Only effect slot 13 is on, so AddGold must write that effect's record line and not
        // another's.
        npc.Effect[13] = true;
        npc.AddGold(0, npc.myTeam.nowHorrorFilm);
        Assert.Contains("精神爆发", npc.NPCRecord);
        Assert.DoesNotContain("元素觉醒", npc.NPCRecord);
    }

    [Fact]
    public void ClearDeletesTheSavedDataBeforeTheNextStart()
    {
        StartGame(rounds: 1);
        GameAssets.resolutions[5].isOn = true;
        // Clear runs from the menu after a save, and the next start must then show no adopted
        // resolution.
        Run("click Canvas/Save", "frames 20", "click Canvas/Back", "click Menu/Clear");
        Assert.Equal(0, PlayerPrefs.GetInt("saveRound1"));
        StartGame();
        Assert.False(GameAssets.resolutions[5].isOn);
    }
}
