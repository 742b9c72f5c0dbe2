/*
 * Checks the game screen's settings controls: difficulty, countdown speed, autosave interval,
 * reward mode, the info popup, summary clearing and the turning decoration. Each test clicks a
 * control, then reads NextButton.Instance, POGMain.Instance or a team to see the value take
 * effect, often only after the next round.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SettingsTests : GameTest
{
    [Fact]
    public void DifficultyStepsAndTheNextRoundUsesIt()
    {
        StartGame(rounds: 1);
        Run("click Canvas/Teams/中州队/ImageLIst/Difficulty");
        var team = Team("中州队");
        // One click moves the difficulty from normal to the hard step, with evaluation 1.8 and GNL
        // point -0.2.
        Assert.Equal(1.8f, team.playerEvaluation);
        Assert.Equal(-0.2f, team.EvaluationGNLpoint);
        Assert.Equal("难度:困难", TextOf("Canvas/Teams/中州队/ImageLIst/Difficulty/Text"));
        // Actual difficulty is the film's difficulty plus a third of the average member power,
        // times 1.8. For example, difficulty 2 and power 30 over 5 members gives (2 + 2) * 1.8 =
        // 7.20.
        float expected = (team.nowHorrorFilm.difficulty + team.teamPower / team.npcCount / 3) * 1.8f;
        Run("click Canvas/Next");
        Assert.Contains("实际难度：" + expected.ToString("f2"), team.teamRecord);
        // Five more clicks cycle the steps back to normal.
        for (int i = 0; i < 5; i++) Run("click Canvas/Teams/中州队/ImageLIst/Difficulty");
        Assert.Equal("难度:正常", TextOf("Canvas/Teams/中州队/ImageLIst/Difficulty/Text"));
    }

    [Fact]
    public void AFasterSpeedEndsTheCountdownSooner()
    {
        StartGame();
        Run("click Canvas/Next", "frames 6", "click Canvas/Next");
        // At the default speed six frames do not end the countdown, so the second click starts
        // nothing.
        Assert.True(NextButton.Instance.stopTime < 1f, "a click during the slow countdown starts no round");
        Run("click Canvas/Speed/Fast");
        // Fast sets the countdown length to 0.5.
        Assert.Equal(0.5f, NextButton.Instance.stopTimeMax);
        Assert.Equal(Color.white, Get<Image>("Canvas/Speed/Fast").color);
        Run("frames 20", "click Canvas/Next", "frames 6", "click Canvas/Next");
        Assert.True(NextButton.Instance.stopTime > 0.3f, "the fast countdown is over and the click starts a round");
    }

    [Fact]
    public void TheAutosaveComesEveryChosenNumberOfRounds()
    {
        StartGame();
        Run("click Canvas/AutoSave/Save10");
        Assert.Equal(10, NextButton.Instance.autoRoundSave);
        // Nine rounds stay below the ten-round interval, so no slot file exists until the tenth.
        for (int i = 0; i < 9; i++) Run("click Canvas/Next", "frames 20");
        Assert.False(File.Exists("Assets/1.db"));
        Run("click Canvas/Next", "frames 20");
        Assert.True(File.Exists("Assets/1.db"));
    }

    [Fact]
    public void ARewardModeRaisesTheTeamsRewardFigures()
    {
        StartGame(rounds: 1);
        float before = Team("中州队").teamGoldPoint;
        Run("click Canvas/Reward/Gold");
        Assert.Equal(0.5f, POGMain.Instance.POG_goldPoint);
        Run("click Canvas/Next", "frames 20");
        // The sum is compared to three places because the bonus is added in floating point.
        Assert.Equal(before + 0.5f, Team("中州队").teamGoldPoint, 3);
    }

    [Fact]
    public void AnInfoPopupOpensAndCloses()
    {
        StartGame();
        Run("click Canvas/Info");
        Assert.Equal("点击下一轮开始新的一轮恐怖片。", TextOf("Canvas/MessageTip/Text"));
        Run("click Canvas/MessageTip/Exit");
        Assert.Null(Host.Find("Canvas/MessageTip"));
    }

    [Fact]
    public void TheSummaryClearsToItsHeading()
    {
        StartGame();
        Get<Text>("Canvas/Summary").text += "中州队全灭";
        Run("click Canvas/Summary/Clear");
        Assert.Equal("本轮概况：\n", TextOf("Canvas/Summary"));
    }

    [Fact]
    public void TheDecorationTurns()
    {
        StartGame();
        float before = Host.Find("Canvas/Decoration").transform.eulerAngles.y;
        Run("frames 10");
        // Ten frames are expected to add 0.6 degrees to the y angle.
        Assert.Equal(before + 0.6f, Host.Find("Canvas/Decoration").transform.eulerAngles.y, 4);
    }
}
