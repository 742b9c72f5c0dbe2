/*
 * Tests the member view opened from the first 中州队 card. OpenView starts a three-round game, keeps
 * the card's NPCMain and clicks the card so the view is shown. Each test then works one of the
 * view's controls (note, equipment shop, copy, kill or protection). It checks both the member
 * object and the texts shown in the view and on the card.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ViewTests : GameTest
{
    const string Card = "Canvas/Teams/中州队/NPCList/NPC";

    static NPCMain OpenView()
    {
        StartGame(rounds: 3);
        var npc = Get<NPCMain>(Card);
        Run("click " + Card, "frames 5");
        return npc;
    }

    [Fact]
    public void ACardOpensItsViewWithFiguresAndGraph()
    {
        var npc = OpenView();
        Assert.StartsWith(npc.NPCName, TextOf("Canvas/NPCView/Name"));
        // The points text shows the truncated first point after an opening parenthesis.
        Assert.Contains("肌肉强度：(" + (int)npc.points[0], TextOf("Canvas/NPCView/Points"));
        Assert.Contains("基因锁等级：" + npc.npcGNL, TextOf("Canvas/NPCView/Introduce"));
        var mesh = Get<NPCPointsGraph>("Canvas/NPCView/Graph/Shape").mesh;
        // The graph mesh is expected to hold 6 vertices and 12 triangle entries.
        Assert.Equal(6, mesh.vertices.Count);
        Assert.Equal(12, mesh.triangles.Count);
    }

    [Fact]
    public void EachReadoutFollowsItsOwnLadderSwitch()
    {
        StartGame(rounds: 1);
        // Switch 23 alone turns on one readout line, and the other readouts stay hidden.
        GameAssets.ladderTotal.LPswitch[23] = true;
        Run("click " + Card, "frames 5");
        var introduce = TextOf("Canvas/NPCView/Introduce");
        Assert.Contains("综合奖励指数", introduce);
        Assert.DoesNotContain("综合战斗力指数", introduce);
        Assert.DoesNotContain("潜力：", introduce);
    }

    [Fact]
    public void ATypedNoteShowsAtOnceInTheViewAndOnTheCard()
    {
        var npc = OpenView();
        // The set command types into the input field before OK, and OK removes the input panel.
        Run("click Canvas/NPCView/Note", "set Canvas/InputPanel/InputField 队长候选", "click Canvas/InputPanel/OK");
        Assert.Equal("队长候选", npc.NPCIntroduce);
        Assert.EndsWith("\n队长候选", TextOf("Canvas/NPCView/Name"));
        Assert.EndsWith("\n队长候选", TextOf(Card + "/Introduce"));
        Assert.Null(Host.Find("Canvas/InputPanel"));
    }

    [Fact]
    public void AnItemBoughtGoesIntoItsSlotAndAnUnaffordableOneIsRefused()
    {
        var npc = OpenView();
        NextButton.Instance.allResolutionPoint = 100;
        // The 70-frame wait lets the selection list appear. The D item costs 40 of the 100 points,
        // which leaves 60.
        Run("click Canvas/NPCView/Equipments/Slot1/Give", "frames 70", "click Canvas/NPCView/EquipmentSelect/Grades/D/Item1", "click Canvas/NPCView/EquipmentGive/Give", "frames 5");
        Assert.Equal(60, NextButton.Instance.allResolutionPoint);
        // The item goes to index 1, which matches its equipment type of 1.
        Assert.Equal(1, npc.equipment[1].equipmentType);
        Assert.StartsWith(npc.equipment[1].m_name, TextOf("Canvas/NPCView/Equipments/Slot1/Name"));
        Run("click Canvas/NPCView/Equipments/Slot1");
        Assert.Equal("D", TextOf("Canvas/NPCView/EquipmentInfo/Level"));
        Run("click Canvas/NPCView/Equipments/Slot0/Give", "frames 70", "click Canvas/NPCView/EquipmentSelect/Grades/S/Item1", "click Canvas/NPCView/EquipmentGive/Give");
        // The S item costs more than the 60 left, so no points are spent and a message box
        // explains the refusal.
        Assert.Equal(60, NextButton.Instance.allResolutionPoint);
        Assert.Equal("赋予失败,决议点不足", TextOf("Canvas/MessageBox/Text"));
    }

    [Fact]
    public void ACopyJoinsTheDemonTeam()
    {
        var npc = OpenView();
        Run("click Canvas/NPCView/Copy");
        var demon = Team("恶魔队");
        Assert.Equal(1, demon.npcCount);
        Assert.Equal(npc.NPCName, demon.NPC[0].NPCName);
        Assert.True(npc.isCopy);
        // Once isCopy is set, a second copy is refused, and the demon team keeps one member.
        Run("click Canvas/NPCView/Copy");
        Assert.Equal(1, demon.npcCount);
    }

    [Fact]
    public void AnErasedMemberGoesToTheGrave()
    {
        var npc = OpenView();
        int members = Team("中州队").npcCount;
        Run("click Canvas/NPCView/Kill", "click Canvas/NPCView/KillPanel/Enter");
        Assert.True(npc.isDied);
        Assert.Equal(members - 1, Team("中州队").npcCount);
        // The erased member is reparented under norGrave, and the view closes.
        Assert.Equal(NextButton.Instance.norGrave.transform, npc.transform.parent);
        Assert.Null(Host.Find("Canvas/NPCView"));
    }

    [Fact]
    public void ADeadMembersSlotsTakeNoItem()
    {
        var npc = OpenView();
        npc.NPCIntroduce = "老兵";
        // The dead member's view is opened again from the 阴间 team's card.
        Run("click Canvas/NPCView/Kill", "click Canvas/NPCView/KillPanel/Enter", "click Canvas/Teams/阴间/NPCList/NPC", "frames 5");
        Run("click Canvas/NPCView/Equipments/Slot0/Give", "frames 5");
        // Give on a dead member's slot opens no selection list.
        Assert.Null(Host.Find("Canvas/NPCView/EquipmentSelect"));
    }

    [Fact]
    public void ProtectionTogglesAndStopsAtTheLimit()
    {
        StartGame(rounds: 1);
        var cards = Team("中州队").NPC;
        Run("click " + Card + "/Protect");
        Assert.True(cards[0].isProtect);
        Assert.Equal(Color.yellow, cards[0].protectGameObject.GetComponent<Image>().color);
        // With the first card protected, calling ChangeProtect on the second card hits the limit,
        // so it stays off and a message is shown.
        cards[1].ChangeProtect();
        Assert.False(cards[1].isProtect);
        Assert.Equal("保护人员达到上限", TextOf("Canvas/Teams/MessageBox/Text"));
        // Clicking the first card again removes its protection, and bh_now returns to 0.
        Run("click " + Card + "/Protect");
        Assert.False(cards[0].isProtect);
        Assert.Equal(0, GameAssets.ladderTotal.bh_now);
    }
}
