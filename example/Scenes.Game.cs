// Scene 1, the game: managers, the teams, the round button and the panels the scripts look up.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    public static void BuildGame()
    {
        GameAssets.Create();
        var managers = Obj("Managers", null);
        var canvas = Obj("Canvas", null);
        canvas.tag = "MainCanvas";

        var ui = managers.Add<UIManager>();
        ui.mainCanvas = canvas.transform;
        ui.load = Obj("Load", canvas.transform, false);
        ui.messageTip = MessageTipPrefab();

        var films = managers.Add<HorrorFilmList>();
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
        golds.zhongzhou_GoldType = golds.yinzhou_GoldType = golds.nanyan_GoldType = golds.beibing_GoldType
            = golds.senzhou_GoldType = golds.donghai_GoldType = GameAssets.teamGoldTypes;
        var pools = GameAssets.equipmentPools;
        golds.weapon12D = pools[0]; golds.weapon12C = pools[1]; golds.weapon12B = pools[2]; golds.weapon12A = pools[3]; golds.weapon12S = pools[4];
        golds.weapon34D = pools[5]; golds.weapon34C = pools[6]; golds.weapon34B = pools[7]; golds.weapon34A = pools[8]; golds.weapon34S = pools[9];
        golds.weapon56D = pools[10]; golds.weapon56C = pools[11]; golds.weapon56B = pools[12]; golds.weapon56A = pools[13]; golds.weapon56S = pools[14];
        golds.armor12D = pools[15]; golds.armor12C = pools[16]; golds.armor12B = pools[17]; golds.armor12A = pools[18]; golds.armor12S = pools[19];
        golds.armor56D = pools[20]; golds.armor56C = pools[21]; golds.armor56B = pools[22]; golds.armor56A = pools[23]; golds.armor56S = pools[24];
        golds.propsD = pools[25]; golds.propsC = pools[26]; golds.propsB = pools[27]; golds.propsA = pools[28]; golds.propsS = pools[29];
        golds.allEquipments = GameAssets.allEquipment;
        for (int i = 0; i < golds.EffectIntroduce.Length; i++) golds.EffectIntroduce[i] = "效果" + i;
        managers.Add<MindLightList>().normal = GameAssets.mindLights;
        managers.Add<BirthExperience>().birth = GameAssets.birth;
        var records = managers.Add<NPCRecordList>();
        records.goodness_f = new[] { "做了一件坏事" };
        records.goodness_0 = new[] { "平平无奇地活了下来" };
        records.goodness_z = new[] { "救下了一个新人" };
        records.BackGround = new[] { "一个普通人" };
        var pog = managers.Add<POGMain>();
        var rml = managers.Add<ResolutionMessageList>();
        rml.allResolutions = GameAssets.resolutions.ToList();
        rml.allTeamResolutions = GameAssets.teamResolutions;

        // the round button and its readouts
        var nextGo = Obj("Next", canvas.transform);
        nextGo.Add<Image>();
        Txt("Text", nextGo.transform, "下一轮");
        var next = nextGo.Add<NextButton>();
        var strongest = Obj("Strongest", canvas.transform);
        next.powerfulGameObject = new[] { Txt("Team", strongest.transform), Txt("NPC", strongest.transform) };
        var gnl = Obj("GNL", canvas.transform);
        next.GNLList = Enumerable.Range(0, 5).Select(i => Txt("GNL" + i, gnl.transform, "0")).ToArray();
        next.shadow = Img("Shadow", canvas.transform).transform;
        next.norGrave = Obj("NorGrave", canvas.transform, false);
        next.npcGoldTypeList = golds;

        var data = managers.Add<DataSqlite>();
        data.dateOption = GameAssets.dataSave;
        data.MessageList = rml;
        data.maskPanel = Obj("Mask", canvas.transform);
        data.saveGameObject = Txt("Text", data.maskPanel.transform);
        data.saveImageNow = Img("SaveImage", data.maskPanel.transform).gameObject;
        next.dataSave = data;

        var combat = managers.Add<CombatProcessor>();
        next.combatProcessor = combat;
        BuildCombat(combat, canvas.transform);

        var npcPrefab = NpcPrefab();
        var teamsGo = Obj("Teams", canvas.transform);
        var teams = GameAssets.TeamNames.Select((n, i) => Team(n, teamsGo.transform, i, npcPrefab)).ToList();
        teams[6].isGodOrDemon = true;
        teams[6].gameObject.tag = "DemonTeam";
        var grave = Team("阴间", teamsGo.transform, 7, npcPrefab);
        grave.teamType = TeamMain.TeamType.阴间;
        grave.isGodOrDemon = true;
        grave.gameObject.tag = "Grave";
        next.teams = teams.ToArray();
        data.teams = teams.Concat(new[] { grave }).ToArray();

        BuildCreate(canvas.transform, data, next, npcPrefab, grave);
        BuildSettings(canvas.transform, next, pog);
        Obj("Back", canvas.transform).Add<BackMenu>();
        Txt("Text", canvas.transform.Find("Back"), "返回菜单");
    }

    /// <summary>A toggle of a group, its script added before the Toggle so that its click comes first.</summary>
    static T Tgl<T>(string name, Transform group, bool on, string label) where T : MonoBehaviour
    {
        var go = Obj(name, group);
        go.Add<Image>();
        var script = go.Add<T>();
        var toggle = go.Add<Toggle>();
        toggle.isOn = on;
        toggle.group = group.GetComponent<ToggleGroup>();
        toggle.onValueChanged.AddPersistentListener(script, "IsBeChanged");
        Txt("Label", go.transform, label);
        return script;
    }

    static void BuildSettings(Transform canvas, NextButton next, POGMain pog)
    {
        var speed = Obj("Speed", canvas);
        speed.Add<ToggleGroup>();
        string[] speedNames = { "慢速", "中速", "快速" };
        for (int i = 0; i < 3; i++)
            Tgl<ToggleSelectSpeed>(new[] { "Slow", "Medium", "Fast" }[i], speed.transform, i == 0, speedNames[i])
                .GetComponent<Toggle>().onValueChanged.AddPersistentListener(next, "ChangeStopTime", i);

        var autoSave = Obj("AutoSave", canvas);
        autoSave.Add<ToggleGroup>();
        foreach (var rounds in new[] { 10, 20, 50 })
        {
            var dif = Tgl<ToggleSelectDif>("Save" + rounds, autoSave.transform, rounds == 20, rounds + "轮自动存档");
            dif.RoundNumSave = rounds;
            dif.GameManager = next;
        }

        var reward = Obj("Reward", canvas);
        reward.Add<ToggleGroup>();
        string[] rewardNames = { "Normal", "Gold", "GNL" };
        float[][] rewardPoints = { new[] { 0f, 0f }, new[] { 0.5f, 0f }, new[] { 0f, 0.1f } };
        for (int i = 0; i < 3; i++)
        {
            var gold = Tgl<ToggleSelectGold>(rewardNames[i], reward.transform, i == 0, new[] { "普通奖励", "奖励加成", "开锁加成" }[i]);
            gold.gold = rewardPoints[i][0];
            gold.GNL = rewardPoints[i][1];
            gold.GetComponent<Toggle>().onValueChanged.AddPersistentListener(pog, "UpdatePoint");
        }

        Obj("Info", canvas).Add<ClickInfo>().info = "点击下一轮开始新的一轮恐怖片。";
        Txt("Text", canvas.Find("Info"), "说明");
        var summary = Txt("Summary", canvas, "本轮概况：\n");
        Btn("Clear", summary.transform, summary.gameObject.Add<MainRecordClear>(), "Clear", null, "清空");
        Obj("Decoration", canvas).Add<CameraRotation>();
    }

    static TeamMain Team(string name, Transform parent, int index, GameObject npcPrefab)
    {
        var go = Obj(name, parent);
        go.Add<Image>();
        var team = go.Add<TeamMain>();
        team.teamName = name;
        team.myTeamResolution = GameAssets.teamResolutions[index];
        team.teamLadderAdd = GameAssets.ladderTotal;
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
        npc.NPCPanel = go.Add<Image>();
        npc.NPC_image = Img("Image", go.transform);
        npc.NPC_intorduce = Txt("Introduce", go.transform);
        npc.NPC_property = Txt("Property", go.transform);
        npc.npc_LivePoint = Txt("LivePoint", go.transform);
        npc.protectGameObject = Btn("Protect", go.transform, npc, "ChangeProtect", null, "保护");
        npc.healthObject = Obj("Health", go.transform);
        npc.healthImage = Obj("Bar", npc.healthObject.transform);
        npc.healthColor = npc.healthImage.Add<Image>();
        npc.createGameObject = Btn("Add", go.transform, npc, "AddIntoButton", null, "加入队伍");
        npc.deleteGameObject = Btn("Delete", go.transform, npc, "DeleteIntoButton", null, "删除");
        npc.createGameObject.SetActive(false);
        npc.deleteGameObject.SetActive(false);
        npc.normalFilm = GameAssets.emptyFilm;
        npc.m_NPCView = NpcViewPrefab();
        npc.messageBox = MessageBoxPrefab();
        npc.createNPCPanel = AddNpcPanelPrefab();
        npc.deleteNPCPanel = DeleteNpcPanelPrefab();
        return Engine.MakePrefab(go);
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

    static GameObject NpcViewPrefab() { return Prefab("NPCView"); }
    static GameObject AddNpcPanelPrefab() { return Prefab("AddNPCPanel"); }
    static GameObject DeleteNpcPanelPrefab() { return Prefab("DeleteNPCPanel"); }

    static void BuildCombat(CombatProcessor combat, Transform canvas)
    {
        var films = Obj("CombatFilms", canvas, false);
        combat.horrorFilms = new HorrorFilm[4];
        combat.horrorFilmsObject = Enumerable.Range(0, 4).Select(i =>
        {
            var b = Btn("Film" + i, films.transform, combat, "SetHorrorFilm", i);
            Txt("Type", b.transform);
            return b;
        }).ToArray();
    }

    static void BuildCreate(Transform canvas, DataSqlite data, NextButton next, GameObject npcPrefab, TeamMain grave)
    {
        var panel = Obj("CreatePanel", canvas, false);
        var list = Obj("NPCList", panel.transform);
        data.createPanelnpcList = list;
        data.createNPC = npcPrefab;
        data.createTeam = grave;
    }
}
