// Scene 1: the character view prefab (NPCViewMain) with its equipment lists, note input and graph.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static GameObject NpcViewPrefab()
    {
        var go = Prefab("NPCView");
        var view = go.Add<NPCViewMain>();
        view.nameAndSex = Txt("Name", go.transform);
        view.introduce = Txt("Introduce", go.transform);
        view.record = Txt("Record", go.transform);
        view.story = Txt("Story", go.transform);
        view.ima = Img("Image", go.transform);
        view.pointText = Txt("Points", go.transform);
        view.maxPointText = Txt("MaxPoint", go.transform);

        var graph = Obj("Graph", go.transform);
        view.midPoint = Obj("Mid", graph.transform).transform;
        view.pointsGraph = Obj("Shape", graph.transform).Add<NPCPointsGraph>();
        view.pointsTransform = Enumerable.Range(0, 6).Select(i => Obj("Point" + i, view.pointsGraph.transform).transform).ToArray();
        view.maxPointTransform = Enumerable.Range(0, 6).Select(i =>
        {
            var t = Obj("Max" + i, graph.transform).transform;
            double a = i * System.Math.PI / 3;
            t.position = new Vector3((float)System.Math.Cos(a) * 100, (float)System.Math.Sin(a) * 100, 0);
            return t;
        }).ToArray();

        var slots = Obj("Equipments", go.transform);
        view.equipments = new GameObject[5];
        view.quipmentGiveButton = new Button[5];
        for (int i = 0; i < 5; i++)
        {
            var slot = view.equipments[i] = Obj("Slot" + i, slots.transform);
            slot.Add<Image>();
            slot.Add<Button>().onClick.AddPersistentListener(view, "ShowEquipment", i);
            view.quipmentGiveButton[i] = Btn("Give", slot.transform, view, "OpenEquipmentSelectPanel", i, "赋予").GetComponent<Button>();
            Img("Image", slot.transform);
            Txt("Name", slot.transform);
            Txt("Level", slot.transform);
        }

        view.equipmentPanel = Obj("EquipmentInfo", go.transform, false);
        view.equipmentImage = Img("Image", view.equipmentPanel.transform);
        view.equipmentLevel = Txt("Level", view.equipmentPanel.transform);
        view.equipmentIntroduce = Txt("Introduce", view.equipmentPanel.transform);
        view.equipmentEvaluation = Txt("Evaluation", view.equipmentPanel.transform);
        view.equipmentPoint = Txt("Point", view.equipmentPanel.transform);
        view.reSize = view.equipmentPanel.Add<ContentSizeFitter>();

        view.equipmentSelectPanel = Obj("EquipmentSelect", go.transform, false);
        var grades = Obj("Grades", view.equipmentSelectPanel.transform);
        view.equipmentLevelPanel = new GameObject[6];
        for (int level = 0; level < 5; level++)
        {
            var panel = view.equipmentLevelPanel[level] = Obj("DCBAS"[level].ToString(), grades.transform);
            Txt("Header", panel.transform, "DCBAS"[level] + "级");
            for (int j = 1; j <= 6; j++)
            {
                var item = Obj("Item" + j, panel.transform, false);
                item.Add<Image>();
                var point = item.Add<EquipmentSelectPoint>();
                point.image = Img("Image", item.transform);
                point.text = Txt("Text", item.transform);
                item.Add<Button>().onClick.AddPersistentListener(view, "OpenEquipmentGivePanel", point);
            }
        }
        view.equipmentLevelPanel[5] = Obj("Points", grades.transform);
        Txt("Text", view.equipmentLevelPanel[5].transform);

        view.equipmentGive = Obj("EquipmentGive", go.transform, false);
        view.equipmentGiveImage = Img("Image", view.equipmentGive.transform);
        view.equipmentGiveLevel = Txt("Level", view.equipmentGive.transform);
        view.equipmentGiveIntroduce = Txt("Introduce", view.equipmentGive.transform);
        view.equipmentGiveEvaluation = Txt("Evaluation", view.equipmentGive.transform);
        view.equipmentGivePoint = Txt("Point", view.equipmentGive.transform);
        view.reSizeGive = view.equipmentGive.Add<ContentSizeFitter>();
        Btn("Give", view.equipmentGive.transform, view, "EquipmentGive", null, "赋予");

        view.inputPanel = InputPanelPrefab();
        view.MessageBox = MessageBoxPrefab();
        view.killPanel = Obj("KillPanel", go.transform, false);
        Btn("Enter", view.killPanel.transform, view, "KillEnter", null, "确认抹杀");
        view.DieHide = new[]
        {
            Btn("Note", go.transform, view, "ChangeIntroduce", null, "修改备注"),
            Btn("Copy", go.transform, view, "Copy", null, "复制"),
            Btn("Kill", go.transform, view, "Kill", null, "抹杀"),
        };
        return go;
    }

    static GameObject InputPanelPrefab()
    {
        var go = Prefab("InputPanel");
        var panel = go.Add<InputPanel>();
        var field = Obj("InputField", go.transform).Add<InputField>();
        Txt("Placeholder", field.transform, "输入备注");
        field.textComponent = Txt("Text", field.transform);
        Btn("OK", go.transform, panel, "ChangeNpcIntroduce", null, "确定");
        return go;
    }
}
