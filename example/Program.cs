// The host: builds the game's scenes as the editor would hold them, then reads the player's
// commands from standard input, one a line, and runs a step of 0.1 s after each.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    public static void Main()
    {
        Console.OutputEncoding = new System.Text.UTF8Encoding(false);
        Start();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
            Console.Write(Run(line));
    }

    /// <summary>Registers the two scenes and loads the menu.</summary>
    public static void Start()
    {
        Engine.RegisterScene(0, Scenes.BuildMenu);
        Engine.RegisterScene(1, Scenes.BuildGame);
        Engine.LoadScene(0);
        Step();
    }

    /// <summary>0.1 s of game time, run as engine frames of Unity's usual length (1/60 s).</summary>
    public static void Step()
    {
        for (int i = 0; i < 6; i++) Engine.RunFrame();
    }

    /// <summary>Runs one command, then one step; returns what the command prints.</summary>
    public static string Run(string line)
    {
        var words = line.Trim().Split(new[] { ' ' }, 3);
        string output = "";
        switch (words[0])
        {
            case "click":
                var target = Find(words[1]);
                if (target == null) output = "no object " + words[1] + "\n";
                else if (!Engine.Click(target)) output = words[1] + " takes no click\n";
                break;
            case "set":
                output = Set(words[1], words.Length > 2 ? words[2].Trim() : "");
                break;
            case "frames":
                for (int i = 1; i < int.Parse(words[1]); i++) Step();
                break;
            case "show":
                var root = Find(words[1]);
                output = root == null ? "no object " + words[1] + "\n" : Show(root, words[1]);
                break;
            case "seed":
                UnityEngine.Random.InitState(int.Parse(words[1]));
                break;
            case "":
                return "";
            default:
                return "commands: click PATH, set PATH VALUE, frames N, show PATH, seed N\n";
        }
        Step();
        return output;
    }

    /// <summary>The active object at PATH: object names from a scene root, joined by /; a name
    /// ending in #N is the N-th active object of that name there (from 1).</summary>
    public static GameObject Find(string path)
    {
        var names = path.Split('/');
        var at = Engine.Roots().FirstOrDefault(g => g.name == names[0] && g.activeInHierarchy);
        for (int i = 1; at != null && i < names.Length; i++)
        {
            var parts = names[i].Split('#');
            int nth = parts.Length > 1 ? int.Parse(parts[1]) : 1;
            var next = at.transform.Cast<Transform>().Where(t => t.name == parts[0] && t.gameObject.activeSelf).Skip(nth - 1).FirstOrDefault();
            at = next == null ? null : next.gameObject;
        }
        return at;
    }

    static string Set(string path, string value)
    {
        var go = Find(path);
        if (go == null) return "no object " + path + "\n";
        if (go.GetComponent<InputField>() != null) go.GetComponent<InputField>().text = value;
        else if (go.GetComponent<Dropdown>() != null) go.GetComponent<Dropdown>().value = int.Parse(value);
        else if (go.GetComponent<Scrollbar>() != null) go.GetComponent<Scrollbar>().value = float.Parse(value);
        else if (go.GetComponent<Toggle>() != null) go.GetComponent<Toggle>().isOn = bool.Parse(value);
        else return path + " takes no value\n";
        return "";
    }

    static string Show(GameObject go, string path)
    {
        var text = go.GetComponent<Text>();
        string output = text != null && text.text != "" ? path + ": " + text.text.Replace("\n", "\n    ") + "\n" : "";
        foreach (Transform child in go.transform)
            if (child.gameObject.activeSelf) output += Show(child.gameObject, path + "/" + child.name);
        return output;
    }
}
