/*
 * Tests adopting resolutions in the 中州队 tree. Clicking a node opens a single shared panel, and
 * Enter spends points from NextButton.Instance. The team's bonus appears on the team only after
 * the next round. A locked or unaffordable node must leave the points and its state unchanged.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ResolutionTests : GameTest
{
    const string Tree = "Canvas/Resolutions/中州队/";
    const string Node = Tree + "Scroll/Content/决议";

    [Fact]
    public void AdoptingABaseResolutionPaysUnlocksAndRaisesTheTeam()
    {
        StartGame(rounds: 2);
        var next = NextButton.Instance;
        int points = next.allResolutionPoint;
        // At least ten points are needed so node 0, which costs ten, can be afforded.
        Assert.True(points >= 10);
        // Grey marks a node that can be adopted but is not yet. White marks an adopted node and
        // black a locked one, as the later asserts show.
        Assert.Equal(new Color(0.4f, 0.4f, 0.4f), Get<Image>(Node + "0").color);
        Run("click " + Node + "0");
        Assert.Equal("决议0", TextOf(Tree + "ResolutionPanel/Name"));
        Run("click " + Node + "1");
        // Clicking a second node while a panel is open must still leave only one ResolutionPanel
        // under the tree.
        Assert.Equal(1, Host.Find(Tree.TrimEnd('/')).transform.Cast<Transform>().Count(t => t.name == "ResolutionPanel"));
        Run("click " + Tree + "ResolutionPanel/Enter");
        Assert.Equal(points - 10, next.allResolutionPoint);
        Assert.Equal((points - 10).ToString(), TextOf(Tree + "Points"));
        Assert.Equal(Color.white, Get<Image>(Node + "0").color);
        Assert.Equal(new Color(0.4f, 0.4f, 0.4f), Get<Image>(Node + "1").color);
        Assert.Equal(0.05f, GameAssets.teamResolutions[0].resolutionTeamPowPoint);
        // The Done marker appears after adoption and is gone within 60 frames.
        Assert.NotNull(Host.Find(Tree + "ResolutionPanel/Enter/Done"));
        Run("frames 60");
        Assert.Null(Host.Find(Tree + "ResolutionPanel/Enter/Done"));
        Run("click " + Tree + "ResolutionPanel/Exit", "click Canvas/Next", "frames 20");
        Assert.Equal(0.05f, Team("中州队").teamPowerPoint, 4);
    }

    [Fact]
    public void ALockedOrUnaffordableResolutionIsRefused()
    {
        StartGame(rounds: 1);
        var next = NextButton.Instance;
        int points = next.allResolutionPoint;
        Run("click " + Node + "2", "click " + Tree + "ResolutionPanel/Enter");
        Assert.Equal(points, next.allResolutionPoint);
        Assert.False(GameAssets.resolutions[2].isOn);
        Assert.Equal(Color.black, Get<Image>(Node + "2").color);
        // The Points animator records its triggers, and a refused purchase fires isNot exactly
        // once.
        Assert.Equal(new[] { "isNot" }, Get<Animator>(Tree + "Points").triggers);
        Run("click " + Tree + "ResolutionPanel/Exit");
        // Five points is below node 0's cost of ten, so this purchase must be refused.
        next.allResolutionPoint = 5;
        Run("click " + Node + "0", "click " + Tree + "ResolutionPanel/Enter");
        Assert.Equal(5, next.allResolutionPoint);
        Assert.False(GameAssets.resolutions[0].isOn);
    }
}
