/*
 * Tests the wall-breaking story. StartStory switches the story on and finds a seed whose first
 * Random.Range(1, 3) gives the wanted line. It then starts with that seed, so the line is chosen
 * the same way on every run.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WallBreakenTests : GameTest
{
    static WallBreakenBasic StartStory(int line)
    {
        StartGame();
        Run("click Canvas/WallBreakenOn");
        // Random.Range(1, 3) on ints yields only 1 or 2, so seeds 1 to 50 give a match for either
        // line. First throws if no seed matches.
        int seed = Enumerable.Range(1, 50).First(s => { Random.InitState(s); return Random.Range(1, 3) == line; });
        Run("seed " + seed, "click Canvas/破壁");
        var wall = Get<WallBreakenBasic>("Canvas/WallBreaken");
        Assert.Equal(line, wall.wallNum);
        return wall;
    }

    [Fact]
    public void LineOnesFirstDialogueReadsThroughItsChoiceToTheEnd()
    {
        var wall = StartStory(1);
        Run("click Canvas/Next");
        Assert.Equal("...", TextOf("Canvas/Dialog/Panel/Text"));
        Assert.Equal(wall.pictures[1], Get<UnityEngine.UI.Image>("Canvas/Dialog/Portrait").sprite);
        // Eight panel clicks step through the opening lines, and the ninth closes the panel and
        // shows the single choice.
        for (int i = 0; i < 8; i++) Run("click Canvas/Dialog/Panel");
        Assert.StartsWith("我需要你的帮助", TextOf("Canvas/Dialog/Panel/Text"));
        Run("click Canvas/Dialog/Panel");
        Assert.Null(Host.Find("Canvas/Dialog/Panel"));
        Assert.Equal("如果你是所谓的智者，你应该自己想办法", TextOf("Canvas/Dialog/Options/Option1/Text"));
        Assert.Null(Host.Find("Canvas/Dialog/Options/Option2"));
        Run("click Canvas/Dialog/Options/Option1");
        Assert.Equal("明白了，不过无所谓的", TextOf("Canvas/Dialog/Panel/Text"));
        Run("click Canvas/Dialog/Panel", "click Canvas/Dialog/Panel", "click Canvas/Dialog/Panel");
        Assert.Equal("以上", wall.dialogText.text);
        Assert.Null(Host.Find("Canvas/Dialog"));
        // Setting td_fiveNum to 12 makes the next round open a later dialogue.
        wall.td_fiveNum = 12;
        Run("click Canvas/Next", "click Canvas/Dialog/Panel");
        Assert.Equal("非常感谢你的数据，但也正因此，我做了些不得了的事情。", TextOf("Canvas/Dialog/Panel/Text"));
    }

    [Fact]
    public void AStartOnLineTwoLeavesTheGameRunningWithoutDialogue()
    {
        StartStory(2);
        Run("click Canvas/Next", "frames 20");
        Assert.Null(Host.Find("Canvas/Dialog"));
        // Line two still plays the round, so the round count reaches 1.
        Assert.Equal(1, NextButton.Instance.roundNumber);
    }
}
