/*
 * Drives the ladder screen through scripted UI commands. Each test starts a game, clicks paths
 * under the ladder canvas and then checks shared state in GameAssets.ladderTotal,
 * NextButton.Instance and POGMain.Instance. Challenge opens a tile's round with Team1, so the
 * stage tests all begin from the same point.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LadderTests : GameTest
{
    const string Ladder = "Canvas/Ladder/";
    /// <summary>
    /// Stage buttons sit under the round's masked frame, so every stage path is built relative to
    /// it.
    /// </summary>
    const string Stage = Ladder + "Round/Stages/Frame/Mask/";

    /// <summary>
    /// Starts a two-round game, challenges the tile, picks Team1, enters and confirms, then waits
    /// ten frames so the round view exists before callers click into it.
    /// </summary>
    static void Challenge(string tile)
    {
        StartGame(rounds: 2);
        Run("click " + Ladder + "Scroll/Content/" + tile + "/Challenge", "click " + Ladder + "TeamPicker/Team1",
            "click " + Ladder + "TeamPicker/Enter", "click " + Ladder + "TeamPicker/Confirm/Enter", "frames 10");
    }

    [Fact]
    public void ClearingATileThroughEveryStageGivesItsRewards()
    {
        Challenge("第一阶");
        Assert.Equal("第一阶", TextOf(Ladder + "Round/Title"));
        // The frame waits between clicks give each stage time to appear before its button is
        // clicked.
        Run("click " + Stage + "SelectStage/Intro/Next", "frames 10", "click " + Stage + "SelectStage/Options/Option", "frames 15",
            "click " + Stage + "SelectStage/Info/Next", "frames 200", "click " + Stage + "AttributeStage/Next", "frames 10",
            "click " + Stage + "FightStage/Intro/Start", "frames 25", "click " + Stage + "FightStage/Options/FightOption#2", "frames 80");
        Assert.Contains("挑战成功", Run("show " + Ladder + "Round/Stages/FightRecord"));
        Run("click " + Ladder + "Round/Stages/FightRecord/Next");
        // Clearing the tile adds its rewards to the ladder totals, marks it solved, unlocks the
        // next tile and removes the round view.
        Assert.Equal(0.4f, GameAssets.ladderTotal.LPowerPoint, 4);
        Assert.Equal(0.05f, GameAssets.ladderTotal.LGNLPoint, 4);
        Assert.True(Get<LadderPlanTask>(Ladder + "Scroll/Content/第一阶").isSoveled);
        Assert.False(Get<LadderPlanTask>(Ladder + "Scroll/Content/第二阶").isBeLocked);
        Assert.StartsWith("抹杀上限：四阶心魔", TextOf(Ladder + "Sum/Text"));
        Assert.Equal(0.01f, NextButton.Instance.GNL[3]);
        Assert.Null(Host.Find(Ladder + "Round"));
    }

    [Fact]
    public void AFailedStageEndsTheAttemptWithoutReward()
    {
        Challenge("试炼");
        // Three hundred frames with no clicks let the attribute stage end, and it is expected to
        // end in failure.
        Run("frames 300");
        Assert.Equal("失败", Get<Image>(Stage + "AttributeStage/Result").sprite.name);
        Run("click " + Stage + "AttributeStage/Next", "frames 2");
        Assert.Null(Host.Find(Ladder + "Round"));
        Assert.False(Get<LadderPlanTask>(Ladder + "Scroll/Content/试炼").isSoveled);
        Assert.Equal(0f, GameAssets.ladderTotal.LGNLPoint);
        // The failed attempt leaves GNL[0] at 0.15.
        Assert.Equal(0.15f, NextButton.Instance.GNL[0]);
    }

    [Fact]
    public void ABonusPickRaisesTheTeamsAndLocksItsPartner()
    {
        StartGame(rounds: 1);
        // The bonus reaches the team only when the next round is played, so power is read here and
        // compared after Canvas/Next.
        float before = Team("中州队").teamPowerPoint;
        Run("click " + Ladder + "Bonus/Power");
        Assert.Equal(0.2f, POGMain.Instance.POG_powerPoint);
        // Picking Power greys out Gold, and the Gold click that follows leaves the gold bonus at
        // zero.
        Assert.Equal(Color.gray, Get<Image>(Ladder + "Bonus/Gold").color);
        Run("click " + Ladder + "Bonus/Gold");
        Assert.Equal(0f, POGMain.Instance.LadderPlan_goldPoint);
        Run("click Canvas/Next", "frames 20");
        Assert.Equal(before + 0.2f, Team("中州队").teamPowerPoint, 4);
        // After SuperNPC is picked, fixtrue is expected to stay false.
        Run("click " + Ladder + "Bonus/SuperNPC");
        Assert.True(POGMain.Instance.LadderPlan_is_superNPC);
        Assert.False(POGMain.Instance.LadderPlan_is_fixtrue);
    }
}
