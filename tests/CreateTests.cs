/*
 * Exercises the member-creation panel from the form to the save: CreateMember fills it by
 * commands, picks a portrait, a tag and a profession, presses Create and returns the newest entry
 * of the panel's NPCList. The tests then check the made member's figures and picks, its reuse from
 * the grave, what survives a restart or a scene reload, rejection of an empty number field,
 * joining a team and the pickers' info text.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CreateTests : GameTest
{
    const string Form = "Canvas/CreatePanel/";

    /// <summary>
    /// portrait, tagButton and profession are child indices: Thumb plus the portrait number, and
    /// positions in the tag and gold picker lists.
    /// </summary>
    static NPCMain CreateMember(string name, int portrait, int tagButton, int profession)
    {
        // The values typed here (Point0 50, Modifier0 0.5, Modifier3 2) are what the first test
        // expects to read back on the made member.
        Run("click Canvas/OpenCreate", "set " + Form + "Name " + name, "set " + Form + "Gender 0",
            "set " + Form + "Point/Point0 50", "set " + Form + "Modifier/Modifier0 0.5", "set " + Form + "Modifier/Modifier3 2",
            "click " + Form + "Potential/Potential3",
            "click " + Form + "PickPortrait", "click " + Form + "ImagePicker/Scroll/Content/Thumb" + portrait,
            "click " + Form + "PickTags", "frames 60");
        // Picker buttons share one name (TagButton, GoldButton), and a path finds only the first
        // child of a name, so the wanted one is clicked by its index.
        Engine.Click(Host.Find(Form + "TagPicker/List").transform.GetChild(tagButton).gameObject);
        Run("click " + Form + "TagPicker/Close", "click " + Form + "PickProfession", "frames 60");
        Engine.Click(Host.Find(Form + "GoldPicker/List").transform.GetChild(profession).gameObject);
        Run("click " + Form + "Create");
        // The last child of NPCList is the member just made.
        return Host.Find(Form + "NPCList").transform.Cast<Transform>().Last().GetComponent<NPCMain>();
    }

    [Fact]
    public void AMadeMemberHasTheTypedFiguresAndIsSaved()
    {
        StartGame();
        var npc = CreateMember("林小雨", 4, 0, 1);
        Assert.Equal("林小雨", npc.NPCName);
        Assert.Equal(50, npc.points[0]);
        // The two modifiers the form leaves alone must read 0.1.
        Assert.Equal(new[] { 0.5f, 0.1f, 0.1f, 2f }, new[] { npc.npcPowerPoint, npc.npcLivePoint, npc.npcGoldPoint, npc.npcGNLPoint });
        Assert.Equal(GameAssets.dataSave.SpriteList[4], npc.NPC_image.sprite);
        Assert.Contains(GameAssets.basicTags[0], npc.npcTag);
        Assert.Equal(GameAssets.spGoldTypes[1], npc.npcGoldType);
        Assert.True(System.IO.File.Exists("Assets/98.db"));
        var label = Get<ScrollbarTextChange>(Form + "Scrollbars/Scroll1");
        // With basicValue 0 and maxScrollbarValue 1, setting the scrollbar to 0.25 must show as
        // 25%.
        label.type = 2;
        label.basicValue = 0;
        label.maxScrollbarValue = 1;
        Run("click Canvas/OpenCreate", "set " + Form + "Scrollbars/Scroll1 0.25");
        Assert.Equal("修正：25%", TextOf(Form + "Scrollbars/Scroll1/Text"));
    }

    [Fact]
    public void AMemberReusedFromTheGraveStartsWithoutItsEquipment()
    {
        StartGame(rounds: 1);
        var dead = Team("中州队").NPC[0];
        dead.AddEquipment(GameAssets.allEquipment[0], 0);
        dead.AddEquipment(GameAssets.allEquipment[30], 1);
        dead.NPCDie();
        var npc = CreateMember("新人小白", 0, 0, 0);
        // The grave's dead member is reused as the same object, and both equipment slots and their
        // points must start empty.
        Assert.Same(dead, npc);
        Assert.All(npc.equipment, e => Assert.Null(e));
        Assert.All(npc.equipmentPoints, p => Assert.Equal(0, p));
    }

    [Fact]
    public void CreateWithoutOpeningTheProfessionPickerTakesTheDefault()
    {
        StartGame();
        Run("click Canvas/OpenCreate", "set " + Form + "Name 新人小白", "click " + Form + "Create");
        var npc = Host.Find(Form + "NPCList/NPC").GetComponent<NPCMain>();
        Assert.Equal(GameAssets.spGoldTypes[0], npc.npcGoldType);
    }

    [Fact]
    public void MadeMembersComeBackAfterARestart()
    {
        StartGame();
        CreateMember("林小雨", 4, 0, 1);
        CreateMember("赵大山", 1, 2, 3);
        // A save that fails on an item missing from the lists keeps the last one.
        DataSqlite.Instance.createPanelnpcList.transform.GetChild(0).GetComponent<NPCMain>().equipment[0] = GameAssets.Asset<Equipment>("未登记的装备");
        CreateMember("王小明", 0, 0, 0);
        // Clearing dataSave and calling Host.Start rebuilds everything from the saved data, so
        // only the two members saved before the failing save may come back.
        GameAssets.dataSave = null;
        Host.Start();
        StartGame();
        var list = DataSqlite.Instance.createPanelnpcList.transform.Cast<Transform>().Select(t => t.GetComponent<NPCMain>()).ToList();
        Assert.Equal(new[] { "林小雨", "赵大山" }, list.Select(n => n.NPCName));
        Assert.Equal(50, list[1].points[0]);
        Assert.Equal(2f, list[1].npcGNLPoint);
        Assert.Equal(GameAssets.dataSave.SpriteList[1], list[1].NPC_image.sprite);
        Assert.Equal(new[] { GameAssets.basicTags[0], GameAssets.basicTags[2] }, list[1].npcTag);
        // The loaded profession is compared with allGoldTypes, while a freshly made one is
        // compared with spGoldTypes.
        Assert.Equal(GameAssets.allGoldTypes[1], list[1].npcGoldType);
    }

    [Fact]
    public void AnEmptyNumberFieldMakesNobody()
    {
        StartGame();
        // An empty Point2 field must stop Create from making anyone, while Next still moves the
        // game on to round 1.
        Run("click Canvas/OpenCreate", "set " + Form + "Point/Point2 ", "click " + Form + "PickProfession", "frames 60", "click " + Form + "Create");
        Assert.Equal(0, Host.Find(Form + "NPCList").transform.childCount);
        Run("click Canvas/Next", "frames 20");
        Assert.Equal(1, NextButton.Instance.roundNumber);
    }

    [Fact]
    public void AMadeMemberJoinsATeamAndPlaysThere()
    {
        StartGame(rounds: 1);
        CreateMember("林小雨", 4, 0, 1);
        // Dropdown value 2 is expected to pick 南炎洲队, and Enter must close the add panel.
        Run("click " + Form + "NPCList/NPC/Add", "set Canvas/AddNPCPanel/Team 2", "click Canvas/AddNPCPanel/Enter", "frames 2");
        var team = Team("南炎洲队");
        var joined = team.npcList.transform.Cast<Transform>().Select(t => t.GetComponent<NPCMain>()).Single(n => n.NPCName == "林小雨");
        Assert.Equal(team, joined.myTeam);
        Assert.False(joined.isDied);
        Assert.Null(Host.Find("Canvas/AddNPCPanel"));
        // Two more rounds must count for the member on its new team.
        Run("click Canvas/Next", "frames 20", "click Canvas/Next", "frames 20");
        Assert.Equal(2, joined.roundNum);
    }

    [Fact]
    public void ADeletedMemberStaysDeleted()
    {
        StartGame();
        CreateMember("林小雨", 4, 0, 1);
        Run("click " + Form + "NPCList/NPC/Delete", "click Canvas/DeleteNPCPanel/Delete", "frames 3");
        Assert.Equal(0, Host.Find(Form + "NPCList").transform.childCount);
        // Reloading scene 1 reads the list back from the save, which must not bring the deleted
        // member back.
        Engine.LoadScene(1);
        Run("frames 10");
        Assert.Equal(0, DataSqlite.Instance.createPanelnpcList.transform.childCount);
    }

    [Fact]
    public void ThePickersInfoShowsEachFigureUnderItsName()
    {
        StartGame();
        // The info text shows each figure as a percentage under its name: the third tag figure 0.3
        // as 30% and the fourth 0.4 as 40%, while a profession's growth 0.75 is shown as a plain
        // number.
        GameAssets.basicTags[0].Point = new[] { 0.1f, 0.2f, 0.3f, 0.4f };
        GameAssets.spGoldTypes[0].pointsGrowing[0] = 0.75f;
        Run("click Canvas/OpenCreate", "click " + Form + "PickTags", "frames 60", "click " + Form + "TagPicker/List/TagButton/Info");
        var info = TextOf("Canvas/MessageTip/Text");
        Assert.Contains("生存加成：30%", info);
        Assert.Contains("奖励加成：40%", info);
        Run("click Canvas/MessageTip/Exit", "click " + Form + "TagPicker/Close", "click " + Form + "PickProfession", "frames 60", "click " + Form + "GoldPicker/List/GoldButton/Info");
        Assert.Contains("成长值+0.75", TextOf("Canvas/MessageTip/Text"));
    }
}
