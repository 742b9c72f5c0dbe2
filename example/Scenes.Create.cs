// Scene 1: the create panel for player-made characters, its pickers, and the add and delete panels.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Builds an InputField whose text component is a child Text, then fills in the starting text.
    /// </summary>
    static InputField Field(string name, Transform parent, string text = "")
    {
        var field = Obj(name, parent).Add<InputField>();
        field.textComponent = Txt("Text", field.transform);
        field.text = text;
        return field;
    }

    /// <summary>
    /// Puts count fields under one row object. Each field is named after the group plus its index
    /// from 0, and all start with the same text.
    /// </summary>
    static InputField[] Fields(string name, Transform parent, int count, string text)
    {
        var row = Obj(name, parent);
        return Enumerable.Range(0, count).Select(i => Field(name + i, row.transform, text)).ToArray();
    }

    /// <summary>
    /// Builds a button that calls SetActive(true) on the panel. Callers place it outside the panel
    /// it opens, so it stays clickable while that panel is hidden.
    /// </summary>
    static GameObject Opener(string name, Transform parent, GameObject panel, string label)
    {
        return Btn(name, parent, panel, "SetActive", true, label);
    }

    static void BuildCreate(Transform canvas, DataSqlite data, NextButton next, GameObject npcPrefab, TeamMain createTeam)
    {
        // The form starts hidden. OpenCreate on the canvas shows it and Close hides it again.
        var go = Obj("CreatePanel", canvas, false);
        Opener("OpenCreate", canvas, go, "创建角色");
        Btn("Close", go.transform, go, "SetActive", false, "关闭");
        var create = go.Add<CreatePanel>();
        next.createPanel = create;
        create.nameText = Field("Name", go.transform);
        create.GenderText = Obj("Gender", go.transform).Add<Dropdown>();
        create.StoryText = Field("Story", go.transform);
        create.protect = Obj("Protect", go.transform).Add<Dropdown>();
        // The six main stats start at 10, their influence and growth start at 1, and the four
        // modifiers start at 0.1.
        create.point = Fields("Point", go.transform, 6, "10");
        create.pointInfluence = Fields("Influence", go.transform, 6, "1");
        create.pointAdd = Fields("Growth", go.transform, 6, "1");
        create.pointScroll = Fields("Modifier", go.transform, 4, "0.1");
        create.potentialText = Txt("PotentialText", go.transform, "潜力:0.10");
        var potential = Obj("Potential", go.transform);
        // Each of the six potential buttons calls SetPotential with its own index, 0 to 5.
        for (int i = 0; i < 6; i++) Btn("Potential" + i, potential.transform, create, "SetPotential", i);

        create.sprite = Img("Portrait", go.transform);
        var picker = Obj("ImagePicker", go.transform, false);
        Opener("PickPortrait", go.transform, picker, "选择头像");
        var images = picker.Add<ImageSelectPanel>();
        // This relies on GameAssets.Create having run, which BuildGame does first. One hidden
        // thumbnail is made per sprite, seven with the current assets.
        images.allSprite = GameAssets.dataSave.SpriteList;
        images.createImage = create.sprite;
        images.selectPanel = Obj("Content", Obj("Scroll", picker.transform).transform);
        for (int i = 0; i < images.allSprite.Length; i++)
        {
            var thumb = Obj("Thumb" + i, images.selectPanel.transform, false);
            thumb.Add<Image>();
            thumb.Add<ImageSelect>();
        }

        var tagPicker = Obj("TagPicker", go.transform, false);
        Opener("PickTags", go.transform, tagPicker, "选择标签");
        var tags = create.tags = tagPicker.Add<TagSelectPanel>();
        // The chosen-tags text sits on the form itself, not in the picker, so it stays visible
        // after the picker closes.
        tags.TagText = Txt("TagText", go.transform);
        tags.panel = Obj("List", tagPicker.transform).transform;
        Btn("Close", tagPicker.transform, tagPicker, "SetActive", false, "完成");
        // This is the template the tag panel is given for its entries. Its Info button is wired to
        // the template's own TagSelectButton.
        var tagButton = tags.tagSelectObj = Prefab("TagButton");
        tagButton.Add<Image>();
        tagButton.Add<Button>();
        var tagSelect = tagButton.Add<TagSelectButton>();
        tagSelect.info = Txt("Text", tagButton.transform);
        Btn("Info", tagButton.transform, tagSelect, "showInfo", null, "详情");

        // Held active, so that its Awake sets the default pick when the form first opens.
        var goldPicker = Obj("GoldPicker", go.transform);
        Opener("PickProfession", go.transform, goldPicker, "选择职业");
        var golds = create.goldType = goldPicker.Add<GoldTypeSelectPanel>();
        golds.GoldTypeText = Txt("GoldTypeText", go.transform);
        golds.ObjList = Obj("List", goldPicker.transform).transform;
        var goldButton = golds.selectObj = Prefab("GoldButton");
        goldButton.Add<Image>();
        var goldSelect = goldButton.Add<GoldTypeButtonSelect>();
        goldSelect.infoText = Txt("Text", goldButton.transform);
        Btn("Info", goldButton.transform, goldSelect, "ShowInfo", null, "详情");

        // There are two bars: index 0 is labelled for stats and index 1 for modifiers. Each bar's
        // value change calls change on its own label script only, and the label text starts as the
        // prefix plus basicValue.
        var bars = Obj("Scrollbars", go.transform);
        for (int i = 0; i < 2; i++)
        {
            var bar = Obj("Scroll" + i, bars.transform);
            var scrollbar = bar.Add<Scrollbar>();
            var label = bar.Add<ScrollbarTextChange>();
            label.m_string = new[] { "属性：", "修正：" }[i];
            label.type = i;
            scrollbar.onValueChanged.AddPersistentListener(label, "change");
            Obj("Handle", bar.transform);
            Txt("Text", bar.transform, label.m_string + label.basicValue);
        }

        Btn("Create", go.transform, create, "Create", null, "创建");
        // The list, team and NPC prefab are stored on both the form and DataSqlite, so both refer
        // to the same objects.
        create.npcList = data.createPanelnpcList = Obj("NPCList", go.transform);
        create.npcTeam = data.createTeam = createTeam;
        create.newnpc = data.createNPC = npcPrefab;
        create.dataSqlite = data;
    }

    static GameObject AddNpcPanelPrefab()
    {
        var go = Prefab("AddNPCPanel");
        var panel = go.Add<AddNPCPanel>();
        panel.team = Obj("Team", go.transform).Add<Dropdown>();
        Btn("Enter", go.transform, panel, "Enter", null, "加入");
        return go;
    }

    static GameObject DeleteNpcPanelPrefab()
    {
        var go = Prefab("DeleteNPCPanel");
        Btn("Delete", go.transform, go.Add<DeleteNPCPanel>(), "Delete", null, "确认删除");
        return go;
    }
}
