// Scene 1, the game: managers, the teams, the round button and the panels the scripts look up.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    public static void BuildGame()
    {
        // This must come first, because every step below reads the static arrays that Create
        // fills. Repeat builds reuse the same assets.
        GameAssets.Create();
        var managers = Obj("Managers", null);
        var canvas = Obj("Canvas", null);
        canvas.tag = "MainCanvas";

        var ui = managers.Add<UIManager>();
        ui.mainCanvas = canvas.transform;
        ui.load = Obj("Load", canvas.transform, false);
        // The load overlay starts hidden. The tip is a prefab, not an object in the scene.
        ui.messageTip = MessageTipPrefab();

        var films = managers.Add<HorrorFilmList>();
        // Each field gets one row of three films, for difficulty levels 0 to 3.
        films.Level0 = GameAssets.films[0];
        films.Level1 = GameAssets.films[1];
        films.Level2 = GameAssets.films[2];
        films.Level3 = GameAssets.films[3];
        var icons = managers.Add<IconList>();
        icons.manima = GameAssets.men;
        icons.womanima = GameAssets.women;
        icons.spSprite = GameAssets.spSprites;
        var tags = managers.Add<NPCTagList>();
        tags.basicTag = GameAssets.basicTags;
        tags.specialTag = GameAssets.specialTags;
        tags.raceTag = GameAssets.raceTags;
        tags.superpowerTag = GameAssets.superpowerTags;
        var golds = managers.Add<GoldTypeList>();
        golds.allGoldType = GameAssets.allGoldTypes;
        golds.allsp_GoldType = GameAssets.spGoldTypes;
        // All six regional fields point at the same two-entry teamGoldTypes array, so a change
        // made through one is seen through all.
        golds.zhongzhou_GoldType = golds.yinzhou_GoldType = golds.nanyan_GoldType = golds.beibing_GoldType
            = golds.senzhou_GoldType = golds.donghai_GoldType = GameAssets.teamGoldTypes;
        var pools = GameAssets.equipmentPools;
        // Pools are laid out as pool × 5 + grade, where grades 0 to 4 are D to S. For example,
        // pools[7] is pool 1 (weapon34) at grade B.
        golds.weapon12D = pools[0]; golds.weapon12C = pools[1]; golds.weapon12B = pools[2]; golds.weapon12A = pools[3]; golds.weapon12S = pools[4];
        golds.weapon34D = pools[5]; golds.weapon34C = pools[6]; golds.weapon34B = pools[7]; golds.weapon34A = pools[8]; golds.weapon34S = pools[9];
        golds.weapon56D = pools[10]; golds.weapon56C = pools[11]; golds.weapon56B = pools[12]; golds.weapon56A = pools[13]; golds.weapon56S = pools[14];
        golds.armor12D = pools[15]; golds.armor12C = pools[16]; golds.armor12B = pools[17]; golds.armor12A = pools[18]; golds.armor12S = pools[19];
        golds.armor56D = pools[20]; golds.armor56C = pools[21]; golds.armor56B = pools[22]; golds.armor56A = pools[23]; golds.armor56S = pools[24];
        golds.propsD = pools[25]; golds.propsC = pools[26]; golds.propsB = pools[27]; golds.propsA = pools[28]; golds.propsS = pools[29];
        golds.allEquipments = GameAssets.allEquipment;
        // Fills whatever length the component's own EffectIntroduce array has, with 效果0, 效果1 and
        // so on.
        for (int i = 0; i < golds.EffectIntroduce.Length; i++) golds.EffectIntroduce[i] = "效果" + i;
        managers.Add<MindLightList>().normal = GameAssets.mindLights;
        managers.Add<BirthExperience>().birth = GameAssets.birth;
        var records = managers.Add<NPCRecordList>();
        records.goodness_f = new[] { "做了一件坏事" };
        records.goodness_0 = new[] { "平平无奇地活了下来" };
        records.goodness_z = new[] { "救下了一个新人" };
        records.BackGround = new[] { "一个普通人" };
        // POGMain is also passed to the settings and ladder builders, which wire reward toggles
        // and bonus buttons to its UpdatePoint.
        var pog = managers.Add<POGMain>();
        var rml = managers.Add<ResolutionMessageList>();
        // Copied into a new List, so adding to the list leaves GameAssets.resolutions unchanged.
        rml.allResolutions = GameAssets.resolutions.ToList();
        rml.allTeamResolutions = GameAssets.teamResolutions;

        // the round button and its readouts
        var nextGo = Obj("Next", canvas.transform);
        nextGo.Add<Image>();
        Txt("Text", nextGo.transform, "下一轮");
        var next = nextGo.Add<NextButton>();
        var strongest = Obj("Strongest", canvas.transform);
        // There are two readouts: index 0 for the team and index 1 for the NPC.
        next.powerfulGameObject = new[] { Txt("Team", strongest.transform), Txt("NPC", strongest.transform) };
        var gnl = Obj("GNL", canvas.transform);
        // Five readouts, GNL0 to GNL4, all starting at 0.
        next.GNLList = Enumerable.Range(0, 5).Select(i => Txt("GNL" + i, gnl.transform, "0")).ToArray();
        next.shadow = Img("Shadow", canvas.transform).transform;
        next.norGrave = Obj("NorGrave", canvas.transform, false);
        // The round button and CombatProcessor share this one GoldTypeList.
        next.npcGoldTypeList = golds;

        var data = managers.Add<DataSqlite>();
        // Gets the same DataSave that GameAssets built, so the save manager and the pickers work
        // on the same asset lists.
        data.dateOption = GameAssets.dataSave;
        data.MessageList = rml;
        data.maskPanel = Obj("Mask", canvas.transform);
        data.saveGameObject = Txt("Text", data.maskPanel.transform);
        data.saveImageNow = Img("SaveImage", data.maskPanel.transform).gameObject;
        next.dataSave = data;

        var combat = managers.Add<CombatProcessor>();
        next.combatProcessor = combat;
        BuildCombat(combat, canvas.transform);
        combat.tagList = tags;
        combat.npcGoldTypeList = golds;

        var npcPrefab = NpcPrefab();
        var teamsGo = Obj("Teams", canvas.transform);
        // Team i gets TeamResolution i, so the order of TeamNames decides which resolution each
        // team holds. The last team, 恶魔队 at index 6, becomes the demon team.
        var teams = GameAssets.TeamNames.Select((n, i) => Team(n, teamsGo.transform, i, npcPrefab)).ToList();
        teams[6].isGodOrDemon = true;
        teams[6].gameObject.tag = "DemonTeam";
        // The grave uses index 7, the eighth and last TeamResolution.
        var grave = Team("阴间", teamsGo.transform, 7, npcPrefab);
        grave.teamType = TeamMain.TeamType.阴间;
        grave.isGodOrDemon = true;
        grave.gameObject.tag = "Grave";
        // The round button sees only the seven named teams. DataSqlite also gets the grave as its
        // eighth and last entry.
        next.teams = teams.ToArray();
        data.teams = teams.Concat(new[] { grave }).ToArray();

        // Player-made characters get their own team, also built with index 7, so it shares the
        // grave's TeamResolution asset. It joins neither team array; BuildCreate stores it on the
        // form and on DataSqlite.
        BuildCreate(canvas.transform, data, next, npcPrefab, Team("自建角色", canvas.transform, 7, npcPrefab));
        BuildSettings(canvas.transform, next, pog);
        BuildSaves(canvas.transform, data);
        BuildResolutions(canvas.transform);
        BuildLadder(canvas.transform, next, pog);
        BuildWallBreaken(canvas.transform, nextGo);
        Obj("Back", canvas.transform).Add<BackMenu>();
        // Transform.Find returns the first canvas child named Back. That is the object just made,
        // as long as no earlier child has that name.
        Txt("Text", canvas.transform.Find("Back"), "返回菜单");
    }

    /// <summary>A toggle of a group, its script added before the Toggle so that its click comes first.</summary>
    static T Tgl<T>(string name, Transform group, bool on, string label) where T : MonoBehaviour
    {
        var go = Obj(name, group);
        go.Add<Image>();
        var script = go.Add<T>();
        var toggle = go.Add<Toggle>();
        // The group object needs a ToggleGroup already; without one, GetComponent returns null and
        // the toggle stands alone. isOn is set before the listener is added, so the starting value
        // does not call IsBeChanged.
        toggle.isOn = on;
        toggle.group = group.GetComponent<ToggleGroup>();
        toggle.onValueChanged.AddPersistentListener(script, "IsBeChanged");
        Txt("Label", go.transform, label);
        return script;
    }

    static void BuildSettings(Transform canvas, NextButton next, POGMain pog)
    {
        var speed = Obj("Speed", canvas);
        // Added before the toggles, because Tgl looks it up.
        speed.Add<ToggleGroup>();
        string[] speedNames = { "慢速", "中速", "快速" };
        for (int i = 0; i < 3; i++)
            Tgl<ToggleSelectSpeed>(new[] { "Slow", "Medium", "Fast" }[i], speed.transform, i == 0, speedNames[i])
                .GetComponent<Toggle>().onValueChanged.AddPersistentListener(next, "ChangeStopTime", i);

        var autoSave = Obj("AutoSave", canvas);
        autoSave.Add<ToggleGroup>();
        // There are three autosave intervals, and 20 rounds starts on. Each toggle stores its
        // interval and the round button.
        foreach (var rounds in new[] { 10, 20, 50 })
        {
            var dif = Tgl<ToggleSelectDif>("Save" + rounds, autoSave.transform, rounds == 20, rounds + "轮自动存档");
            dif.RoundNumSave = rounds;
            dif.GameManager = next;
        }

        var reward = Obj("Reward", canvas);
        reward.Add<ToggleGroup>();
        string[] rewardNames = { "Normal", "Gold", "GNL" };
        // Gold and GNL bonuses are paired by position: Normal adds nothing, Gold adds 0.5 to gold,
        // and GNL adds 0.1 to GNL.
        float[][] rewardPoints = { new[] { 0f, 0f }, new[] { 0.5f, 0f }, new[] { 0f, 0.1f } };
        for (int i = 0; i < 3; i++)
        {
            var gold = Tgl<ToggleSelectGold>(rewardNames[i], reward.transform, i == 0, new[] { "普通奖励", "奖励加成", "开锁加成" }[i]);
            gold.gold = rewardPoints[i][0];
            gold.GNL = rewardPoints[i][1];
            // Every change on these toggles calls UpdatePoint on POGMain.
            gold.GetComponent<Toggle>().onValueChanged.AddPersistentListener(pog, "UpdatePoint");
        }

        Obj("Info", canvas).Add<ClickInfo>().info = "点击下一轮开始新的一轮恐怖片。";
        Txt("Text", canvas.Find("Info"), "说明");
        var summary = Txt("Summary", canvas, "本轮概况：\n");
        // The Clear button sits inside the summary text and calls Clear on a MainRecordClear added
        // to that same text object.
        Btn("Clear", summary.transform, summary.gameObject.Add<MainRecordClear>(), "Clear", null, "清空");
        Obj("Decoration", canvas).Add<CameraRotation>();
    }

    /// <summary>Each team's tree of resolutions: the nine base nodes start chains over the 72 resolutions.</summary>
    static void BuildResolutions(Transform canvas)
    {
        var folder = Obj("Resolutions", canvas);
        folder.Add<GameObjectsFolder>();
        var panel = ResolutionPanelPrefab();
        // Roots are listed per team in TeamNames order. There are only seven trees, so
        // TeamResolution 7 gets no panel here.
        int[][] trees = { new[] { 0 }, new[] { 18 }, new[] { 24, 25 }, new[] { 43 }, new[] { 50 }, new[] { 55, 56 }, new[] { 71 } };
        // Lists every chain start plus 72 as an end mark; a chain runs from its root up to the
        // next larger entry. For example, root 25 ends before 43, so 南炎洲队's second chain is 25 to
        // 42.
        int[] bases = { 0, 18, 24, 25, 43, 50, 55, 56, 71, 72 };
        for (int t = 0; t < trees.Length; t++)
        {
            var main = Obj(GameAssets.TeamNames[t], folder.transform).Add<ResolutionMainPanel>();
            main.teamResolution = GameAssets.teamResolutions[t];
            Txt("Title", main.transform, GameAssets.TeamNames[t] + "的决议");
            var content = Obj("Content", Obj("Scroll", main.transform).transform);
            Obj("Left", main.transform);
            Obj("Right", main.transform);
            Txt("Points", main.transform).gameObject.Add<Animator>();
            foreach (int root in trees[t])
            {
                // A match is always found, since 72 is larger than every root. The chain lengths
                // are 18 for root 0, 6 for 18, 1 for 24, 18 for 25, 7 for 43, 5 for 50, 1 for 55,
                // 15 for 56 and 1 for 71, 72 in all.
                int end = bases.First(b => b > root);
                // Reset for each root, so chains never link across roots, even inside one team's
                // tree.
                ResolutionButton previous = null;
                for (int i = root; i < end; i++)
                {
                    var node = Obj("决议" + i, content.transform);
                    // Each node gets a fresh icon asset, from 决议图标0 to 决议图标71.
                    node.Add<Image>().sprite = GameAssets.Asset<Sprite>("决议图标" + i);
                    var button = node.Add<ResolutionButton>();
                    button.thisResolution = GameAssets.resolutions[i];
                    // All buttons share the one panel prefab made above.
                    button.ResolutionPanel = panel;
                    // Links each node to the next in its chain. The last node of a chain is never
                    // given a follower here.
                    if (previous != null) previous.nextResolutionButtons = new[] { button };
                    previous = button;
                }
            }
        }
    }

    static GameObject ResolutionPanelPrefab()
    {
        var go = Prefab("ResolutionPanel");
        go.Add<ResolutionPanel>();
        Img("Icon", go.transform);
        Txt("Name", go.transform);
        Txt("Cost", go.transform);
        Txt("Text", Obj("Introduce", go.transform).transform);
        var enter = Obj("Enter", go.transform);
        enter.Add<Image>();
        // The Enter button is given the shared DataSave that GameAssets built.
        enter.Add<ResolutionEnter>().dateOption = GameAssets.dataSave;
        Txt("Text", enter.transform, "完成觉悟");
        // The Done image starts hidden inside the Enter button.
        Img("Done", enter.transform, false);
        Obj("Exit", go.transform).Add<ResolutionExit>();
        return go;
    }

    /// <summary>The 破壁 side story: its button, the dialogue with its portrait, text and options.</summary>
    static void BuildWallBreaken(Transform canvas, GameObject next)
    {
        var wall = Obj("WallBreaken", canvas).Add<WallBreakenBasic>();
        // A Button on the round button object calls UpdateWallBreaken on every click.
        next.Add<Button>().onClick.AddPersistentListener(wall, "UpdateWallBreaken");
        Btn("WallBreakenOn", canvas, wall, "WallBreakenButtonOn", null, "开启破壁");
        wall.wallBreakenButton = Btn("破壁", canvas, wall, "WallBreakenStart", null, "破壁");
        // The 破壁 button starts hidden, while WallBreakenOn stays visible on the canvas.
        wall.wallBreakenButton.SetActive(false);
        wall.pictures = Enumerable.Range(0, 5).Select(i => GameAssets.Asset<Sprite>("立绘" + i)).ToArray();
        wall.dialog = Obj("Dialog", canvas, false);
        Img("Portrait", wall.dialog.transform);
        wall.dialogPanel = Btn("Panel", wall.dialog.transform, wall, "DialogClick", null, "");
        // Takes the panel button's first child as the dialogue text. This expects Btn to have made
        // the label there, even though the label is empty.
        wall.dialogText = wall.dialogPanel.transform.GetChild(0).GetComponent<Text>();
        wall.buttonList = Obj("Options", wall.dialog.transform, false);
        // Four option buttons call SelectButton with 0 to 3. They start hidden, inside an options
        // row that is hidden too.
        for (int i = 0; i < 4; i++) Btn("Option" + i, wall.buttonList.transform, wall, "SelectButton", i).SetActive(false);
    }

    static void BuildSaves(Transform canvas, DataSqlite data)
    {
        Btn("Save", canvas, data, "Save", null, "存档");
        Btn("ResetResolution", canvas, data, "ReSetResolution", null, "重置决议");
        // The load panel starts hidden. OpenLoad calls UpdatePanel on it rather than SetActive.
        var load = Obj("LoadPanel", canvas, false).Add<LoadPanel>();
        load.dataSave = data;
        Btn("OpenLoad", canvas, load, "UpdatePanel", null, "读档");
        // Slots are numbered from 1, so Slot1 calls SelectSave(1).
        load.Buttons = Enumerable.Range(1, 3).Select(n => Btn("Slot" + n, load.transform, load, "SelectSave", n, "存档" + n)).ToArray();
        Btn("Close", load.transform, load.gameObject, "SetActive", false, "关闭");
        // The question panel starts hidden, and its Cancel button hides it again.
        load.SaveSelect = Obj("Question", load.transform, false);
        Txt("Text", Obj("Panel", load.SaveSelect.transform).transform);
        Btn("Load", load.SaveSelect.transform, load, "SelectEnter", null, "读取");
        Btn("New", load.SaveSelect.transform, load, "SelectNewSave", null, "新存档");
        Btn("Cancel", load.SaveSelect.transform, load.SaveSelect, "SetActive", false, "取消");
    }

    static TeamMain Team(string name, Transform parent, int index, GameObject npcPrefab)
    {
        var go = Obj(name, parent);
        go.Add<Image>();
        var team = go.Add<TeamMain>();
        team.teamName = name;
        // index picks the TeamResolution asset, so two teams built with the same index share one
        // asset.
        team.myTeamResolution = GameAssets.teamResolutions[index];
        team.teamLadderAdd = GameAssets.ladderTotal;
        // Every team starts on the first level-0 film with a player evaluation of 1.
        team.nowHorrorFilm = GameAssets.films[0][0];
        team.newnpc = npcPrefab;
        team.playerEvaluation = 1;
        var head = Obj("Head", go.transform);
        Txt("Name", head.transform, name);
        Txt("Count", head.transform, "0");
        Txt("Film", head.transform);
        var images = Obj("ImageLIst", go.transform);
        var difficulty = Obj("Difficulty", images.transform);
        difficulty.Add<Image>();
        difficulty.Add<TeamDifficultChange>();
        Txt("Text", difficulty.transform, "难度:正常");
        var combat = Obj("Combat", images.transform);
        combat.Add<Image>();
        combat.Add<TeamCombatUI>();
        Txt("Text", combat.transform, "禁止团战");
        team.npcList = Obj("NPCList", go.transform);
        team.TeamPanel = Obj("Panel", go.transform);
        Txt("Information", team.TeamPanel.transform);
        var record = Obj("teamRecordPanel", team.TeamPanel.transform);
        Obj("Title", record.transform);
        Obj("Scrollbar", record.transform);
        Txt("Text", Obj("Viewport", record.transform).transform);
        return team;
    }

    static GameObject NpcPrefab()
    {
        var go = Prefab("NPC");
        var npc = go.Add<NPCMain>();
        // The prefab root's own Image serves as the NPC panel.
        npc.NPCPanel = go.Add<Image>();
        npc.NPC_image = Img("Image", go.transform);
        npc.NPC_intorduce = Txt("Introduce", go.transform);
        npc.NPC_property = Txt("Property", go.transform);
        npc.npc_LivePoint = Txt("LivePoint", go.transform);
        // Protect calls ChangeProtect on the prefab's own NPCMain.
        npc.protectGameObject = Btn("Protect", go.transform, npc, "ChangeProtect", null, "保护");
        npc.healthObject = Obj("Health", go.transform);
        npc.healthImage = Obj("Bar", npc.healthObject.transform);
        npc.healthColor = npc.healthImage.Add<Image>();
        npc.createGameObject = Btn("Add", go.transform, npc, "AddIntoButton", null, "加入队伍");
        npc.deleteGameObject = Btn("Delete", go.transform, npc, "DeleteIntoButton", null, "删除");
        // The Add and Delete buttons start hidden on this prefab.
        npc.createGameObject.SetActive(false);
        npc.deleteGameObject.SetActive(false);
        // NPCs start with the empty film from GameAssets.
        npc.normalFilm = GameAssets.emptyFilm;
        npc.m_NPCView = NpcViewPrefab();
        npc.messageBox = MessageBoxPrefab();
        npc.createNPCPanel = AddNpcPanelPrefab();
        npc.deleteNPCPanel = DeleteNpcPanelPrefab();
        return go;
    }

    static GameObject MessageTipPrefab()
    {
        var go = Prefab("MessageTip");
        var tip = go.Add<MessageTip>();
        tip.message = Txt("Text", go.transform);
        Btn("Exit", go.transform, tip, "Exit", null, "关闭");
        return go;
    }

    static GameObject MessageBoxPrefab()
    {
        var go = Prefab("MessageBox");
        go.Add<Image>();
        go.Add<MessageBox>().noSprite = GameAssets.Asset<Sprite>("noSprite");
        Txt("Text", go.transform);
        return go;
    }


    static void BuildCombat(CombatProcessor combat, Transform canvas)
    {
        var root = Obj("Combat", canvas, false);
        // There are nine slots by stage: 0 is the whole panel, 1 film choice, 2 settings, 3 other
        // choices, 4 team division, 5 the fight, 6 its records, 7 the end and 8 its results. Slots
        // 6 and 8 sit inside 5 and 7.
        combat.panels = new GameObject[9];
        combat.panels[0] = root;
        Btn("BugClose", root.transform, combat, "BugCloseCombatPanel", null, "强制关闭");
        // Film choice is the only stage made without the hidden flag, so it shows as soon as the
        // root is shown.
        var films = combat.panels[1] = Obj("FilmSelect", root.transform);
        // Four empty film slots, one per film button below; SetHorrorFilm receives the button's
        // index.
        combat.horrorFilms = new HorrorFilm[4];
        combat.horrorFilmsObject = Enumerable.Range(0, 4).Select(i =>
        {
            var b = Btn("Film" + i, films.transform, combat, "SetHorrorFilm", i);
            Txt("Type", b.transform);
            return b;
        }).ToArray();
        Btn("Next", films.transform, combat, "StartSetting", null, "下一步");
        var setting = combat.panels[2] = Obj("Setting", root.transform, false);
        // Three settings rows of four choices each; the next stage has rows of two.
        combat.dangerImages = Options(setting.transform, "Danger", 4, combat, "SetDanger");
        combat.tensionImages = Options(setting.transform, "Tension", 4, combat, "SetTension");
        combat.processLengthImages = Options(setting.transform, "Length", 4, combat, "SetProcessLength");
        Btn("Next", setting.transform, combat, "StartOther", null, "下一步");
        var other = combat.panels[3] = Obj("Other", root.transform, false);
        combat.happyNameObject = Options(other.transform, "HappyName", 2, combat, "SetHappyName");
        combat.happyRecordObject = Options(other.transform, "HappyRecord", 2, combat, "SetHappyRecord");
        Btn("Next", other.transform, combat, "StartDevide", null, "分队");
        var divide = combat.panels[4] = Obj("Divide", root.transform, false);
        combat.devideGroupPanel = Obj("Groups", divide.transform);
        // Division and fight each end with a Next button that calls StartCombat. The division
        // button starts hidden.
        combat.devideGroupNExtButton = Btn("Next", divide.transform, combat, "StartCombat", null, "开始团战");
        combat.devideGroupNExtButton.SetActive(false);
        var fight = combat.panels[5] = Obj("Fight", root.transform, false);
        combat.taskGroupNextButton = Btn("Next", fight.transform, combat, "StartCombat", null, "下一轮");
        combat.panels[6] = Obj("Records", fight.transform, false);
        var end = combat.panels[7] = Obj("End", root.transform, false);
        Btn("Close", end.transform, combat, "CloseCombatPanel", null, "关闭");
        combat.panels[8] = Obj("Results", end.transform, false);

        // Templates for combat entries: team lines, group and team-result boxes, and record cards
        // with a title and a text.
        combat.teamText = Prefab("TeamText");
        combat.teamText.Add<Text>();
        combat.groupText = Prefab("GroupText");
        combat.groupText.Add<Image>();
        Txt("Text", combat.groupText.transform);
        combat.teamResText = Prefab("TeamResult");
        combat.teamResText.Add<Image>();
        Txt("Text", combat.teamResText.transform);
        combat.recordPanel = Prefab("Record");
        combat.recordPanel.Add<Image>();
        Txt("Title", combat.recordPanel.transform);
        Txt("Text", combat.recordPanel.transform);

        combat.disaster_live = new[] { "洪水淹没了城市，" };
        combat.disaster_influence = new[] { "当地势力翻脸了，" };
        combat.disaster_favorability = new[] { "当地人开始敌视他们，" };
        combat.disaster_schedule = new[] { "任务目标被转移" };
        combat.disaster_tension = new[] { "有人挑起了冲突" };
        combat.meet_myself = new[] { "转了一圈，" };
        combat.meet_sameteam = new[] { "，一起行动。" };
        combat.meet_cooperate = new[] { "双方交换了情报。" };
        combat.meet_avoid = new[] { "双方互相回避。" };
        combat.meet_stalemate = new[] { "双方对峙良久，" };
        combat.meet_confrontation = new[] { "，刀光剑影。" };
        combat.meet_melee = new[] { "枪声四起。" };
        combat.find_favorability = new[] { "，帮助了当地人。" };
        combat.find_influence = new[] { "，结识了当地首领。" };
        combat.find_normal = new[] { "，找到了线索。" };
        combat.influence_influence = new[] { "对方提出了苛刻的条件。" };
        combat.adventure_adventure = new[] { "一座古老的宝库，" };
    }

    /// <summary>A row of option buttons bound to method(0..count-1); their images show the pick.</summary>
    static Image[] Options(Transform parent, string name, int count, Object target, string method)
    {
        var row = Obj(name, parent);
        // GetComponent<Image> expects each button made by Btn to carry an Image.
        return Enumerable.Range(0, count).Select(i => Btn(name + i, row.transform, target, method, i).GetComponent<Image>()).ToArray();
    }

}
