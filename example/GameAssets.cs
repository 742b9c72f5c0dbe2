// The game's data assets in their plainest working form: placeholder names, blank sprites and as
// many entries as the scripts index. Made once; like Unity's assets they outlive scene loads.
using System.Linq;
using UnityEngine;

public static class GameAssets
{
    /// <summary>
    /// Create sets this last and uses it as the flag that the assets already exist. It also carries
    /// the combined tag, profession, mind, sprite and equipment lists.
    /// </summary>
    public static DataSave dataSave;
    public static NPCTag[] basicTags, specialTags, raceTags, superpowerTags;
    public static GoldType[] allGoldTypes, spGoldTypes, teamGoldTypes;
    /// <summary>
    /// The first index is the difficulty level, 0 to 3, and the second picks one of three films at
    /// that level. BuildGame hands each row to HorrorFilmList.
    /// </summary>
    public static HorrorFilm[][] films;
    public static HorrorFilm emptyFilm;
    public static Experience[] birth;
    public static MindLight[] mindLights;
    public static Sprite[] men, women, spSprites;
    public static Equipment[][] equipmentPools;
    public static Equipment[] allEquipment;
    public static Resolution[] resolutions;
    public static TeamResolution[] teamResolutions;
    public static LadderPlanPointAdd ladderTotal;

    /// <summary>
    /// A name's position here is its team index. Scenes uses that index to pick the team's
    /// TeamResolution, its ladder background and its resolution tree.
    /// </summary>
    public static readonly string[] TeamNames = { "中州队", "印洲队", "南炎洲队", "北冰洲队", "森洲队", "东海队", "恶魔队" };

    /// <summary>
    /// Makes the asset with new T(), passes it through Engine.InitSerialized and names it. Every
    /// asset in this class, and the ones Scenes makes directly, come from here.
    /// </summary>
    public static T Asset<T>(string name) where T : Object, new()
    {
        var asset = Engine.InitSerialized(new T());
        asset.name = name;
        return asset;
    }

    static T[] Many<T>(int count, System.Func<int, T> make) { return Enumerable.Range(0, count).Select(make).ToArray(); }

    /// <summary>
    /// Numbering starts at 1, so Lines("x", 3) gives x1, x2 and x3.
    /// </summary>
    static string[] Lines(string what, int count) { return Many(count, i => what + (i + 1)); }

    public static void Create()
    {
        // A repeat call returns at once, so BuildGame can call Create on every build and reuse the
        // same assets. Because dataSave is assigned last, a run that stops partway leaves it null,
        // and the next call rebuilds everything.
        if (dataSave != null) return;
        basicTags = Many(15, i => Tag("基础标签" + i));
        specialTags = Many(30, i => Tag("特殊标签" + i));
        raceTags = Many(4, i => Tag("种族标签" + i));
        superpowerTags = Many(4, i => Tag("超能力标签" + i));
        // Every basic and special tag gets the first five special tags as its next levels, so
        // special tags 0 to 4 also list themselves.
        foreach (var t in basicTags.Concat(specialTags))
            t.nextLevel = Many(5, i => specialTags[i]);

        allGoldTypes = Many(48, i => Gold("职业" + i, i));
        spGoldTypes = new[] { Gold("普通轮回者", 0), Gold("智商最大", 1) };
        teamGoldTypes = Many(2, i => Gold("队伍职业" + i, i));

        // Difficulty is 5 + level × 30 + i × 5. For example, level 2, film 1 gives 5 + 60 + 5 =
        // 70.
        films = Many(4, level => Many(3, i => Film("恐怖片" + level + "-" + i, level, 5 + level * 30 + i * 5)));
        emptyFilm = Film("空场次", 0, 5);

        // Youth and entry are made with empty follow-ups and linked afterwards: birth leads to
        // youth, youth leads to entry, and entry leads back to itself. Every nextExperience in
        // this chain is therefore non-empty.
        var youth = Many(3, i => Exp("青年经历" + i, null));
        var entry = Many(3, i => Exp("契机" + i, null));
        foreach (var e in youth) e.nextExperience = entry;
        foreach (var e in entry) e.nextExperience = entry;
        birth = Many(3, i => Exp("出身" + i, youth));

        mindLights = Many(3, i => { var m = Asset<MindLight>("心灵之光" + i); m.ML_name = "心灵之光" + i; return m; });
        men = Many(3, i => Asset<Sprite>("男头像" + i));
        women = Many(3, i => Asset<Sprite>("女头像" + i));
        spSprites = Many(1, i => Asset<Sprite>("特殊头像" + i));

        // 6 pools (weapon 12/34/56, armour 12 and 56, props) in 5 grades D..S
        equipmentPools = Many(30, p => Many(2, i => Equip("装备" + "DCBAS"[p % 5] + (p / 5) + "-" + i, p % 5, p / 5)));
        // Flattened in pool order into 60 items: pool 0 from grade D to S, then pool 1, and so on.
        allEquipment = equipmentPools.SelectMany(p => p).ToArray();

        // The cost rises by one per index: resolution 0 needs 10 and resolution 71 needs 81.
        resolutions = Many(72, i => { var r = Asset<Resolution>("决议" + i); r.ResolutionName = "决议" + i; r.needPoint = 10 + i; r.resolutionTeamPowPoint = 0.05f; return r; });
        teamResolutions = Many(8, i => Asset<TeamResolution>("TeamResolution" + i));

        ladderTotal = Asset<LadderPlanPointAdd>("阶梯计划总加成");
        // Twenty-five switches, all off. The ladder options in Scenes switch indices 0, 14 and 21.
        for (int i = 0; i < 25; i++) ladderTotal.LPswitch.Add(false);

        dataSave = Asset<DataSave>("DataSave");
        dataSave.n = 1;
        // The concatenation order fixes each asset's position in these lists: 15 + 30 + 4 + 4 = 53
        // tags, 2 + 48 + 2 = 52 professions and 3 + 3 + 1 = 7 sprites. Reordering the parts shifts
        // every later index.
        dataSave.TagList = basicTags.Concat(specialTags).Concat(raceTags).Concat(superpowerTags).ToArray();
        dataSave.GoldTypeList = spGoldTypes.Concat(allGoldTypes).Concat(teamGoldTypes).ToArray();
        dataSave.MindList = mindLights;
        dataSave.SpriteList = men.Concat(women).Concat(spSprites).ToArray();
        dataSave.EquipmentList = allEquipment;
    }

    static NPCTag Tag(string name)
    {
        var t = Asset<NPCTag>(name);
        t.tagName = name;
        t.tagIntroduce = name + "的介绍";
        return t;
    }

    static GoldType Gold(string name, int i)
    {
        var g = Asset<GoldType>(name);
        g.typeName = new[] { name + "(0-3阶)", name + "(4阶)", name + "(灵位)" };
        g.typeIntroduce = name + "的介绍";
        // The main point cycles through six values by index: index 7 gives 1 and index 47 gives 5.
        g.mainPointSelect = (GoldType.POINT)(i % 6);
        g.mainPoint = i % 6;
        g.terrainParameters = new float[5];
        // Writes into the asset's existing points array, which needs at least six entries.
        for (int p = 0; p < 6; p++) g.points[p] = 1;
        return g;
    }

    static HorrorFilm Film(string name, int level, float difficulty)
    {
        var f = Asset<HorrorFilm>(name);
        f.HorrorFilmname = name;
        f.introduce = name + "的介绍";
        f.difficultyLevel = level;
        f.difficulty = difficulty;
        // Levels only run from 0 to 3, so the type equals the level. Films at levels 0 and 2 are
        // combat films.
        f.horrorType = (HorrorFilm.horrorFilmType)(level % 5);
        f.isCombat = level % 2 == 0;
        f.NoobIntroduce1 = Lines("[ME]在新人阶段的经历", 3);
        f.NoobIntroduce2 = Lines("[ME]在新人阶段的转折", 1);
        f.NoobIntroduce3 = Lines("[ME]在新人阶段的结局", 1);
        f.Introduce1 = Lines("[ME]的经历", 2);
        f.Introduce2 = Lines("[ME]的转折", 2);
        f.Introduce3 = Lines("[ME]的结局", 1);
        f.PowIntroduce1 = Lines("[ME]的强者经历", 1);
        f.PowIntroduce2 = Lines("[ME]的强者转折", 2);
        f.PowIntroduce3 = Lines("[ME]的强者结局", 1);
        f.AloneIntroduce1 = Lines("[ME]独自的经历", 1);
        f.AloneIntroduce2 = Lines("[ME]独自的转折", 1);
        f.AloneIntroduce3 = Lines("[ME]独自的结局", 1);
        return f;
    }

    static Experience Exp(string name, Experience[] next)
    {
        var e = Asset<Experience>(name);
        e.ExpIntroduce = "有一段" + name;
        e.nextExperience = next ?? new Experience[0];
        return e;
    }

    static Equipment Equip(string name, int level, int pool)
    {
        var e = Asset<Equipment>(name);
        e.m_name = name;
        e.introduce = name + "的介绍";
        e.level = level;
        // Pools 0 to 2 give type 0, pools 3 and 4 give type 1, and pool 5 gives type 2.
        e.equipmentType = pool < 3 ? 0 : pool < 5 ? 1 : 2;
        e.Effect = new int[0];
        e.sprite = Asset<Sprite>(name);
        // Stats scale with grade: D (level 0) gives 10 per point and S (level 4) gives 50.
        for (int p = 0; p < 6; p++) e.points[p] = (level + 1) * 10;
        return e;
    }
}
