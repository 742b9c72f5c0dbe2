// Scene 1: the ladder plan: its tiles with their stages, the team picker, the stage panels, the
// plan's limits (POGSum) and the bonus pairs (LadderPlanButton).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void BuildLadder(Transform canvas, NextButton next, POGMain pog)
    {
        var ladder = Obj("Ladder", canvas);
        // POGSum reads the shared ladderTotal, the same asset held by each tile, the round prefab
        // and every team.
        var sum = Obj("Sum", ladder.transform).Add<POGSum>();
        sum.allTeamAdd = GameAssets.ladderTotal;
        sum.showText = Txt("Text", sum.transform);
        var tiles = Obj("Content", Obj("Scroll", ladder.transform).transform);
        // One team picker and one round prefab are shared by all three tiles.
        var picker = TeamPickerPrefab(next);
        var round = RoundPrefab();
        // A separate bonus asset, passed to every tile as lastallAdd alongside the shared total.
        var last = GameAssets.Asset<LadderPlanPointAdd>("阶梯计划上次加成");

        // Takes the first three basic tags. Tag 0 gates the 说服他们 option and each tile's select
        // list, tag 1 the attribute check and task list, and tag 2 the 引爆油罐 fight option and fight
        // list.
        var tags = GameAssets.basicTags.Take(3).ToList();
        var options = GameAssets.Asset<LadderEventOptionsList>("选项事件");
        options.introduce = "一群幸存者拦住了去路。";
        options.myImage = GameAssets.Asset<Sprite>("选项事件背景");
        // Options by position: help adds 0.1 power, ignore adds 0.1 gold, and persuade needs tag 0
        // and adds neither.
        options.Options = new[] { EventOption("帮助他们", 0.1f, 0, null), EventOption("无视他们", 0, 0.1f, null), EventOption("说服他们", 0, 0, tags[0]) };
        // Only the ignore option switches a ladder slot: index 21 of ladderTotal's 25.
        options.Options[1].LPsingleSwitch.Add(21);
        var check = GameAssets.Asset<LadderTaskAttributes>("战斗力挑战");
        // Checks stat type 5 against 100, gives 0.05 GNL and needs tag 1.
        check.pointType = 5;
        check.needPoint = 100;
        check.LGNLPoint = 0.05f;
        check.needTag = tags[1];
        var enemy = GameAssets.Asset<LadderFightEnemy>("丧尸群");
        enemy.enemyName = "丧尸群";
        enemy.enemyIntroduce = "成群的丧尸涌来。";
        enemy.enemyPow = 1;
        enemy.number = 2;
        enemy.LPowerPoint = 0.1f;
        // The enemy switches slots 0 and 14. Its three options add 0.05, 0.2 and 0.3 power, and
        // the last one needs tag 2.
        enemy.LPsingleSwitch.AddRange(new[] { 0, 14 });
        enemy.optionsList = new[] { FightOption("正面迎击", 0.05f, null), FightOption("设伏", 0.2f, null), FightOption("引爆油罐", 0.3f, tags[2]) };
        var impossible = GameAssets.Asset<LadderTaskAttributes>("不可能的挑战");
        impossible.pointType = 5;
        // Needs 1e12 on stat type 5, against 100 for the normal check.
        impossible.needPoint = 1e12f;

        // Each stage type lines up by position with a stage, in the same order as the round
        // prefab's creatPanel. Type 0 is the event options (select stage), 1 the attribute check
        // and 2 the enemy fight.
        var first = Tile("第一阶", tiles.transform, next, picker, round, last, sum, new[] { 0, 1, 2 }, new ScriptableObject[] { options, check, enemy }, tags);
        var second = Tile("第二阶", tiles.transform, next, picker, round, last, sum, new[] { 1 }, new ScriptableObject[] { check }, tags);
        // The trial tile gets no unlockCondition or ladder link here.
        var trial = Tile("试炼", tiles.transform, next, picker, round, last, sum, new[] { 1 }, new ScriptableObject[] { impossible }, tags);
        // The link is set on both sides: second requires first, and first names second as its next
        // step.
        second.unlockCondition = new[] { first };
        first.ladder = new[] { second };

        var bonus = Obj("Bonus", ladder.transform);
        var power = BonusButton("Power", bonus.transform, pog, "战斗力+20%");
        power.powerPoint = 0.2f;
        var gold = BonusButton("Gold", bonus.transform, pog, "奖励+20%");
        gold.goldPoint = 0.2f;
        // Power and gold are paired through swOther, as are SuperNPC and Fixture below. Each
        // button stores the other one of its pair.
        power.swOther = gold.gameObject;
        gold.swOther = power.gameObject;
        var super = BonusButton("SuperNPC", bonus.transform, pog, "传奇新人");
        super.is_superNPC = true;
        var fix = BonusButton("Fixture", bonus.transform, pog, "固定");
        fix.is_fixtrue = true;
        super.swOther = fix.gameObject;
        fix.swOther = super.gameObject;
    }

    static LadderEventOptions EventOption(string text, float power, float gold, NPCTag tag)
    {
        var o = GameAssets.Asset<LadderEventOptions>(text);
        o.introduce = text;
        o.LPowerPoint = power;
        o.LGoldPoint = gold;
        o.needTag = tag;
        return o;
    }

    static LadderFightOptions FightOption(string text, float power, NPCTag tag)
    {
        var o = GameAssets.Asset<LadderFightOptions>(text);
        o.introduce = text;
        o.result = "你们选择了" + text + "。";
        o.LPowerPoint = power;
        o.needTag = tag;
        return o;
    }

    static LadderPlanButton BonusButton(string name, Transform parent, POGMain pog, string label)
    {
        var go = Obj(name, parent);
        go.Add<Image>();
        var button = go.Add<LadderPlanButton>();
        // Every bonus button click calls UpdatePoint on the shared POGMain.
        go.Add<Button>().onClick.AddPersistentListener(pog, "UpdatePoint");
        Txt("Text", go.transform, label);
        return button;
    }

    static LadderPlanTask Tile(string name, Transform parent, NextButton next, GameObject picker, GameObject round,
        LadderPlanPointAdd last, POGSum sum, int[] types, ScriptableObject[] stages, List<NPCTag> tags)
    {
        var go = Obj(name, parent);
        var task = go.Add<LadderPlanTask>();
        task.title = Txt("Title", go.transform, name);
        task.introduce = Txt("Introduce", go.transform, name + "的挑战");
        // Challenge calls SelectTeam on this tile, which holds the shared team picker.
        task.nextButton = Btn("Challenge", go.transform, task, "SelectTeam", null, "挑战");
        task.lockImage = Img("Lock", go.transform).gameObject;
        task.textGameObject = Txt("Result", go.transform).gameObject;
        // The result text starts hidden.
        task.textGameObject.SetActive(false);
        task.gameManager = next;
        task.teamSelect = picker;
        task.taskRoundPanel = round;
        task.RoundType = types;
        task.RoundObject = stages;
        task.allAdd = GameAssets.ladderTotal;
        task.lastallAdd = last;
        // Makes one bonus asset per stage, named by tile and stage index. 第一阶 gets three, 第一阶第0层加成
        // to 第一阶第2层加成, and the other tiles get one each.
        task.roundAdd = stages.Select((s, i) => GameAssets.Asset<LadderPlanPointAdd>(name + "第" + i + "层加成")).ToArray();
        // Each tag list holds a single tag, and every tile gets the same three tags.
        task.selectTagList = new List<NPCTag> { tags[0] };
        task.taskTagList = new List<NPCTag> { tags[1] };
        task.fightTagList = new List<NPCTag> { tags[2] };
        task.pogSum = sum;
        return task;
    }

    static GameObject TeamPickerPrefab(NextButton next)
    {
        var go = Prefab("TeamPicker");
        var picker = go.Add<LadderPlanSelectTeam>();
        picker.backGround = Img("Background", go.transform);
        // One background per team name, seven in all, indexed from 0.
        picker.TeamBackground = GameAssets.TeamNames.Select(n => GameAssets.Asset<Sprite>(n + "背景")).ToArray();
        // Team buttons pass 1 to 7: Team1 passes 1 and shows TeamNames[0].
        for (int i = 1; i <= 7; i++) Btn("Team" + i, go.transform, picker, "SeleteTeam", i, GameAssets.TeamNames[i - 1]);
        Btn("Enter", go.transform, picker, "EnterSelect", null, "确认");
        // The confirmation template is kept on the picker. Its Tag template has an image, a name
        // text and an owner text.
        var confirm = picker.teamEnterPanel = Prefab("Confirm");
        var enter = confirm.Add<LadderPlanTeamEnter>();
        enter.info = Txt("Info", confirm.transform);
        enter.TagPanel = Obj("Tags", confirm.transform);
        Btn("Enter", confirm.transform, enter, "Enter", null, "开始挑战");
        var tag = enter.Tag = Prefab("Tag");
        tag.Add<Image>();
        Img("Image", tag.transform);
        Txt("Name", tag.transform);
        Txt("Owner", tag.transform);
        return go;
    }

    static GameObject RoundPrefab()
    {
        var go = Prefab("Round");
        var round = go.Add<LadderPlanRound>();
        round.allAdd = GameAssets.ladderTotal;
        round.roundText = Txt("Title", go.transform);
        round.RoundImagePanel = Obj("Progress", go.transform);
        round.RoundImage = Prefab("Stage");
        round.RoundImage.Add<Image>();
        round.MaskPanel = Obj("Mask", Obj("Frame", Obj("Stages", go.transform).transform).transform);
        // Stage templates by position: 0 is select, 1 attribute and 2 fight.
        round.creatPanel = new[] { SelectStagePrefab(), AttributeStagePrefab(), FightStagePrefab() };
        return go;
    }

    static GameObject SelectStagePrefab()
    {
        var go = Prefab("SelectStage");
        var panel = go.Add<RoundSelectPanel>();
        panel.backGroundImage = Img("Background", go.transform).gameObject;
        panel.selectPanel = Img("Options", go.transform, false).gameObject;
        panel.select = Prefab("Option");
        panel.select.Add<Image>();
        panel.select.Add<OptionSelectButton>();
        Txt("Text", panel.select.transform);
        panel.enterTextPanel = Obj("Intro", go.transform, false);
        panel.enterText = Txt("Text", panel.enterTextPanel.transform).gameObject;
        Btn("Next", panel.enterTextPanel.transform, panel, "EnterText", null, "继续");
        panel.whitePanel = Img("White", go.transform, false).gameObject;
        panel.infoPanel = Obj("Info", go.transform, false);
        panel.info = Txt("Text", panel.infoPanel.transform);
        Btn("Next", panel.infoPanel.transform, panel, "NextTask", null, "继续");
        return go;
    }

    static GameObject AttributeStagePrefab()
    {
        var go = Prefab("AttributeStage");
        var panel = go.Add<RoundAttributePanel>();
        panel.imageObject = Enumerable.Range(0, 4).Select(i => Img("Image" + i, go.transform).gameObject).ToArray();
        panel.taskNameText = Txt("TaskName", go.transform).gameObject;
        panel.selectPanel = Img("Board", go.transform, false).gameObject;
        panel.NPCPanel = Obj("NPC", go.transform);
        panel.npcImage = Img("Image", panel.NPCPanel.transform);
        panel.npcIntro = Txt("Intro", panel.NPCPanel.transform);
        panel.contributionText = Txt("Contribution", panel.NPCPanel.transform);
        panel.bar = Img("Bar", Obj("BarFrame", go.transform).transform).gameObject;
        // Index 0 holds the failure sprite and index 1 the success sprite.
        panel.resImage = new[] { GameAssets.Asset<Sprite>("失败"), GameAssets.Asset<Sprite>("成功") };
        panel.resObject = Img("Result", go.transform, false);
        panel.addText = Txt("Gain", go.transform);
        panel.addText.gameObject.SetActive(false);
        // The Next button starts hidden.
        panel.button = Obj("Next", go.transform, false);
        panel.button.Add<AttributeNextButton>();
        Txt("Text", panel.button.transform, "继续");
        panel.upAndDie = Prefab("TagHelp");
        Txt("Text", panel.upAndDie.transform);
        return go;
    }

    static GameObject FightStagePrefab()
    {
        var go = Prefab("FightStage");
        var panel = go.Add<RoundFightPanel>();
        panel.NPCObject = Img("Team", go.transform).gameObject;
        panel.NPCPowObject = Txt("TeamPower", go.transform).gameObject;
        // One sprite per party size, 1人 to 3人, at indices 0 to 2.
        panel.NPCimage = Enumerable.Range(1, 3).Select(i => GameAssets.Asset<Sprite>(i + "人")).ToArray();
        panel.MonsterObject = Img("Monster", go.transform).gameObject;
        panel.MonsterPowObject = Txt("MonsterPower", go.transform).gameObject;
        panel.introPanel = Obj("Intro", go.transform, false);
        var start = Obj("Start", panel.introPanel.transform);
        start.Add<LadderFightIntroButton>();
        // Start calls SwOpen(1) on the fight panel.
        start.Add<Button>().onClick.AddPersistentListener(panel, "SwOpen", 1);
        Txt("Text", panel.introPanel.transform);
        panel.whitePanel = Img("White", go.transform, false).gameObject;
        panel.SelectPanel = Obj("Options", go.transform);
        panel.FightSelectButton = Prefab("FightOption");
        panel.FightSelectButton.Add<Image>();
        panel.FightSelectButton.Add<LadderFightSelectButton>();
        Txt("Text", panel.FightSelectButton.transform);

        var record = panel.fightRecordPanel = Prefab("FightRecord");
        var recordPanel = record.Add<FightRecordPanel>();
        recordPanel.textPanel = Obj("Texts", record.transform);
        recordPanel.newText = Prefab("Line");
        recordPanel.newText.Add<Text>();
        // Index 0 is the loss and index 1 the win. The loop picks each text by comparing the entry
        // with the first one.
        recordPanel.resImage = new[] { Prefab("Lose"), Prefab("Win") };
        foreach (var r in recordPanel.resImage) Txt("Text", r.transform, r == recordPanel.resImage[0] ? "挑战失败" : "挑战成功");
        recordPanel.button = Obj("Next", record.transform, false);
        recordPanel.button.Add<FightRecordNextButton>();
        Txt("Text", recordPanel.button.transform, "继续");
        return go;
    }
}
