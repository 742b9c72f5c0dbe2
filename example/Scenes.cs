// The game's two scenes, built in code as the editor's scene files would hold them: objects,
// components, the names and child positions the scripts look up, tags, inspector fields, and each
// button's binding to the public method the scene calls.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    // ---- building helpers ----

    public static GameObject Obj(string name, Transform parent, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent);
        go.SetActive(active);
        return go;
    }

    public static T Add<T>(this GameObject go) where T : Component { return go.AddComponentInternal<T>(); }

    public static Text Txt(string name, Transform parent, string text = "")
    {
        var t = Obj(name, parent).Add<Text>();
        t.text = text;
        return t;
    }

    public static Image Img(string name, Transform parent, bool active = true) { return Obj(name, parent, active).Add<Image>(); }

    /// <summary>A button bound to target.method() or target.method(argument), with its label at child 0.</summary>
    public static GameObject Btn(string name, Transform parent, UnityEngine.Object target, string method, int? argument = null, string label = null)
    {
        var button = LabelledButton(name, parent, label ?? name);
        button.onClick.AddPersistentListener(target, method, argument);
        return button.gameObject;
    }

    /// <summary>A button bound to target.method(argument), as GameObject.SetActive(true).</summary>
    public static GameObject Btn(string name, Transform parent, UnityEngine.Object target, string method, bool argument, string label)
    {
        var button = LabelledButton(name, parent, label);
        button.onClick.AddPersistentListener(target, method, argument);
        return button.gameObject;
    }

    static Button LabelledButton(string name, Transform parent, string label)
    {
        var go = Obj(name, parent);
        go.Add<Image>();
        var button = go.Add<Button>();
        Txt("Text", go.transform, label);
        return button;
    }

    public static GameObject Prefab(string name) { return Engine.MakePrefab(Obj(name, null)); }

    // ---- scene 0: the menu ----

    public static void BuildMenu()
    {
        GameAssets.Create();
        var menu = Obj("Menu", null);
        Txt("Title", menu.transform, "主神空间");
        Obj("Start", menu.transform).Add<MenuStart>();
        Txt("Text", menu.transform.Find("Start"), "开始游戏");
        Obj("Exit", menu.transform).Add<MenuExit>();
        Txt("Text", menu.transform.Find("Exit"), "退出游戏");
        var list = Obj("ResolutionMessageList", null);
        list.tag = "ResolutionMessagerList";
        var rml = list.Add<ResolutionMessageList>();
        rml.allResolutions = GameAssets.resolutions.ToList();
        rml.allTeamResolutions = GameAssets.teamResolutions;
        Btn("Clear", menu.transform, rml, "PreClear", null, "清空数据");
    }
}
