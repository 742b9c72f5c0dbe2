/*
 * Drives the battle feature the way a player would, through path-based click, set, show and frames
 * commands, then checks the state of CombatProcessor.Instance and the records it writes.
 * OpenBattle and FightToTheEnd cover the usual path from picking teams to the End page. Other
 * tests instead call CombatProcessor methods directly on groups they build or change by hand, so
 * one rule at a time can be pinned down. Every test begins with StartGame before it reads
 * CombatProcessor.Instance, NextButton.Instance or a team.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class CombatTests : GameTest
{
    /// <summary>
    /// The prefix of every page of the battle panel; Panel + "End" is the results page, which
    /// FightToTheEnd waits for.
    /// </summary>
    const string Panel = "Canvas/Combat/";

    /// <summary>Plays two rounds, turns battle on for the given teams and goes to the groups.</summary>
    static CombatProcessor OpenBattle(params string[] teams)
    {
        StartGame(rounds: 2);
        // Clicking a team's Combat button marks it for battle; test 382 expects teamInfos to
        // follow the order in which the teams were clicked.
        foreach (var t in teams) Run("click Canvas/Teams/" + t + "/ImageLIst/Combat");
        // The three Next clicks pass the film, setting and other pages in that order, and the 30
        // frames let the groups form before Instance is read.
        Run("click Canvas/Next", "click " + Panel + "FilmSelect/Next", "click " + Panel + "Setting/Next", "click " + Panel + "Other/Next", "frames 30");
        return CombatProcessor.Instance;
    }

    static void FightToTheEnd()
    {
        Run("click " + Panel + "Divide/Next", "frames 60");
        // The loop stops at 40 fight rounds, so a battle that never reaches End fails the later
        // asserts instead of looping forever.
        for (int i = 0; i < 40 && Host.Find(Panel + "End") == null; i++)
            Run("click " + Panel + "Fight/Next", "frames 60");
    }

    [Fact]
    public void ABattleRunsToItsResultsAndCloses()
    {
        var combat = OpenBattle("中州队", "印洲队", "东海队");
        Assert.Equal(new[] { "中州队", "印洲队", "东海队" }, combat.teamInfos.Select(t => t.team.teamName));
        Assert.NotNull(Host.Find(Panel + "Divide/Groups/GroupText"));
        FightToTheEnd();
        Assert.Equal(3, combat.leaveTeamInfos.Count);
        Assert.Contains("剩余人员", Run("show " + Panel + "End/Results"));
        Run("click " + Panel + "End/Close", "frames 20");
        Assert.Null(Host.Find("Canvas/Combat"));
        // A second battle opened after Close must start again at film selection, with no text left
        // over from the previous results page.
        Run("click Canvas/Teams/中州队/ImageLIst/Combat", "click Canvas/Teams/印洲队/ImageLIst/Combat", "click Canvas/Next");
        string filmPick = Run("show Canvas/Combat");
        Assert.Contains("Film0", filmPick);
        Assert.DoesNotContain("剩余人员", filmPick);
        Assert.DoesNotContain("主线", filmPick);
    }

    [Fact]
    public void AOneMemberFarmTeamKeepsNoEmptyGroupAndTheBattleEnds()
    {
        StartGame(rounds: 2);
        var farm = Team("森洲队");
        farm.teamType = TeamMain.TeamType.养殖团队;
        // Moving every member but the first under norGrave leaves a one-member team; npcCount is
        // set to match.
        foreach (var n in farm.NPC.Skip(1)) n.transform.SetParent(NextButton.Instance.norGrave.transform);
        farm.npcCount = 1;
        Run("click Canvas/Teams/森洲队/ImageLIst/Combat", "click Canvas/Teams/中州队/ImageLIst/Combat",
            "click Canvas/Next", "click " + Panel + "FilmSelect/Next", "click " + Panel + "Setting/Next", "click " + Panel + "Other/Next", "frames 30");
        var combat = CombatProcessor.Instance;
        Assert.All(combat.teamInfos.SelectMany(t => t.groups), g => Assert.NotEmpty(g.npcs));
        FightToTheEnd();
        Assert.NotNull(Host.Find(Panel + "End"));
    }

    [Fact]
    public void ATeamsGroupsJoinItsOwnEntryAndAFarmTeamKeepsItsFixedTypes()
    {
        StartGame(rounds: 2);
        var empty = Team("北冰洲队");
        // The team is emptied both in the hierarchy and in its NPC list, and it is passed first so
        // that test 424 shows it is dropped rather than kept as an empty entry.
        foreach (var n in empty.NPC) n.transform.SetParent(NextButton.Instance.norGrave.transform);
        empty.NPC.Clear();
        var farm = Team("森洲队");
        farm.teamType = TeamMain.TeamType.养殖团队;
        var combat = CombatProcessor.Instance;
        combat.CombatTeamDecision(new List<TeamMain> { empty, farm, Team("中州队") });
        Run("click " + Panel + "FilmSelect/Next", "click " + Panel + "Setting/Next", "click " + Panel + "Other/Next", "frames 30");
        Assert.Equal(new[] { "森洲队", "中州队" }, combat.teamInfos.Select(t => t.team.teamName));
        Assert.All(combat.teamInfos, t => Assert.All(t.groups.SelectMany(g => g.npcs), n => Assert.Equal(t.team, n.myTeam)));
        // The farm team must end up with exactly two groups, of types 0 and 3, in that order.
        Assert.Equal(new[] { 0, 3 }, combat.teamInfos[0].groups.Select(g => g.myType));
    }

    [Fact]
    public void AGroupWipedAfterItActedLeavesTheGroupsStillToActInPlace()
    {
        var combat = OpenBattle("中州队", "印洲队", "东海队");
        // Worked example: with groups [g0, g1, g2] and g1 acting at groupi 1, removing g2 after it
        // leaves groupi at 1; removing g0 before it moves groupi to 0, which is still g1.
        combat.groupi = 1;
        combat.nowGroup = combat.groups[1];
        combat.GroupDie(combat.groups[2]);
        Assert.Equal(1, combat.groupi);
        combat.GroupDie(combat.groups[0]);
        Assert.Equal(0, combat.groupi);
    }

    [Fact]
    public void DangerAndTheEventFactorSetTheEventsDifficulty()
    {
        var combat = OpenBattle("中州队", "印洲队");
        var group = combat.groups[0];
        foreach (var n in group.npcs) n.maxWinPoint = 1;
        int members = group.npcs.Count;
        string record = "";
        // With danger 0 and a tiny second argument, no member of a group whose members have
        // maxWinPoint 1 may die; with danger 3 and a huge one, at most ten tries must kill
        // someone.
        combat.SetDanger(0);
        combat.FightNpc(0, 0.0001f, 1, 0, 0, 0, ref record);
        Assert.Equal(members, group.npcs.Count);
        combat.SetDanger(3);
        for (int i = 0; i < 10 && group.npcs.Count == members; i++)
            combat.FightNpc(0, 100000f, 1, 0, 0, 0, ref record);
        Assert.True(group.npcs.Count < members, "a deadly event kills");
    }

    [Fact]
    public void AMeleeCreditsItsKillsToTheOtherTeam()
    {
        var combat = OpenBattle("中州队", "印洲队");
        var own = combat.groups.Where(g => g.team.team.teamName == "中州队").ToList();
        var other = combat.groups.First(g => g.team.team.teamName == "印洲队");
        // Because the other team's single group has power 1 against 1,000,000, the pick of an
        // enemy group is checked twenty times to show it never falls on a friendly group.
        other.allPower = 1;
        foreach (var g in own) g.allPower = 1000000;
        var list = own.Concat(new[] { other }).ToList();
        for (int i = 0; i < 20; i++)
            Assert.Equal(other, combat.GetOtherUnFriendlyGroup(own[0].team, list));
        // With maxWinPoint 0 the own members lose the melee, so the kills go to the other team,
        // the own team's killNum stays the same, and its record names the killer.
        foreach (var n in own.SelectMany(g => g.npcs)) n.maxWinPoint = 0;
        float ownKills = own[0].team.killNum, otherKills = other.team.killNum;
        string record = "";
        combat.FightGroup(list, ref record);
        Assert.Equal(ownKills, own[0].team.killNum);
        Assert.True(other.team.killNum > otherKills);
        Assert.Contains("被印洲队团战击杀", own[0].team.team.teamRecord);
    }

    [Fact]
    public void MeetingAWipedTeammateDoesNotMoveTheActingGroup()
    {
        var combat = OpenBattle("中州队", "印洲队");
        var info = combat.teamInfos[0];
        bool met = false;
        // The meeting's outcome varies, so up to 40 tries are made with a fresh one-member weak
        // group and the rest as the acting group, until the weak one is wiped by the meeting.
        for (int i = 0; i < 40 && !met; i++)
        {
            var weak = new Group(info, false);
            weak.npcs.Add(info.team.NPC[0]);
            info.team.NPC[0].maxWinPoint = 0;
            var acting = new Group(info, false);
            acting.npcs.AddRange(info.team.NPC.Skip(1));
            combat.groups = new List<Group> { weak, acting };
            info.groups = new List<Group> { weak, acting };
            combat.nowGroup = acting;
            int schedule = info.schedule;
            string record = combat.Task(1, 1);
            met = record.Contains("同队的人") && !combat.groups.Contains(weak);
            // When the wiped group was the teammate met, the acting group's team still advances
            // its schedule by exactly 2.
            if (met) Assert.Equal(schedule + 2, info.schedule);
        }
        Assert.True(met, "the acting group met a teammate that the meeting wiped out");
    }

    [Fact]
    public void AFarmTeamsRebelDuelsItsFarmer()
    {
        StartGame(rounds: 2);
        var farm = Team("森洲队");
        farm.teamType = TeamMain.TeamType.养殖团队;
        var farmer = farm.NPC[0];
        var rebel = farm.NPC[1];
        // The special tag and points 100 times the farmer's on the first six figures make the
        // rebel rise and win on the next round.
        rebel.npcTag.Add(GameAssets.specialTags[0]);
        for (int i = 0; i < 6; i++) rebel.points[i] = farmer.points[i] * 100;
        Run("click Canvas/Next", "frames 10");
        Assert.Contains(rebel.GetNPCName() + "决定在这里反抗养殖者", farm.teamRecord);
        Assert.Contains(farmer.NPCName, CombatProcessor.Instance.record);
        Assert.Contains(rebel.GetNPCName() + "击败了养殖者", farm.teamRecord);
        // The result keeps the order of the arguments when the second one is the stronger.
        var weak = Team("中州队").NPC[1];
        var strong = Team("中州队").NPC[0];
        strong.npcPower = weak.npcPower * 100;
        Assert.Equal(new[] { 1, 0, 1 }, CombatProcessor.Instance.CombatDecision(weak, strong, farm.nowHorrorFilm));
    }

    [Fact]
    public void AMeleeNamesTheGroupsThatFight()
    {
        var combat = OpenBattle("中州队", "印洲队", "南炎洲队", "北冰洲队", "森洲队", "东海队");
        int checkedNames = 0;
        // The loop runs only while at least four groups remain; tension 30 makes a melee likely,
        // and rounds without one are skipped.
        for (int i = 0; i < 60 && combat.groups.Count >= 4; i++)
        {
            combat.tension = 30;
            combat.nowGroup = combat.groups[0];
            var groups = combat.groups.ToList();
            string record = combat.Task(0, 1);
            if (!record.Contains("大混战")) continue;
            // The text after the marker lists the groups drawn into the melee; each group named
            // there must have added to its team's roundPower.
            string listed = record.Substring(record.IndexOf("还有") + 2);
            foreach (var g in groups)
                if (listed.Contains(g.team.team.teamName + "的" + g.groupName + "队"))
                {
                    Assert.True(g.team.roundPower > 0, g.groupName + " is named but did not fight");
                    checkedNames++;
                }
        }
        Assert.True(checkedNames > 0);
    }
}
