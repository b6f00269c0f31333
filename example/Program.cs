// The start: does the engine's part, loading "Title Screen" and playing frames while it reads typed commands.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        // The preferences file is opened before any scene exists, so every script run afterwards
        // reads and writes the same store.
        PlayerPrefs.Open("PlayerPrefs.txt");
        // Scenes must be registered before the first load, because Engine.Load looks the name up
        // in its dictionary and an unknown name throws.
        Scenes.Register();
        Application.LoadLevel("Title Screen");
        // One frame is played before any command is read; a load queued in nextScene is carried
        // out at the end of that frame.
        Engine.Step();
        string line;
        while (!Engine.QuitAsked && (line = Console.ReadLine()) != null) Run(line);
    }

    /// <summary>
    /// tap NAME, click NAME METHOD, key NAME, wait SECONDS or show.
    /// </summary>
    public static void Run(string line)
    {
        // Empty entries are dropped, so "tap   Play" gives ["tap", "Play"]; name rejoins the rest
        // with single spaces, so runs of spaces inside a name collapse to one.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string name = string.Join(" ", words.Skip(1));
        GameObject g;
        // Checked after name is built; Skip(1) on an empty array just gives "".
        if (words.Length == 0) return;
        if (words[0] == "tap" && words.Length > 1)
        {
            if ((g = Find(name)) == null) return;
            // Camera.main needs an object tagged MainCamera, which each scene in Scenes creates.
            // The touch stays down for 0.1 seconds, which is six steps at 60 per second.
            Input.Hold(Camera.main.WorldToScreenPoint(g.transform.position));
            Engine.Play(0.1f);
            Input.Release();
        }
        else if (words[0] == "click" && words.Length > 2)
        {
            // Every word between the command and the last one is the object name, and the last
            // word is the method: "click QuitDialogue No" finds QuitDialogue and sends it "No".
            if ((g = Find(string.Join(" ", words.Skip(1).SkipLast(1)))) != null) g.SendMessage(words[^1]);
        }
        else if (words[0] == "key" && words.Length == 2 && Enum.TryParse(name, out KeyCode key))
        {
            // Exactly one word may follow, and it must parse to a KeyCode. The single Step lets
            // scripts see the press in that frame's Update.
            Input.Press(key);
            Engine.Step();
        }
        else if (words[0] == "wait" && words.Length == 2 && float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        {
            // The invariant culture makes "0.5" parse the same in every locale; Engine.Play turns
            // 0.5 seconds into 30 steps.
            Engine.Play(seconds);
        }
        else if (line.Trim() == "show")
        {
            // Trim lets "show" match with spaces around it, unlike the other commands, which are
            // matched word by word.
            foreach (GameObject root in Engine.Roots) Show(root, "");
        }
        else
        {
            // Also reached by a known command with the wrong number of words, or a key or seconds
            // value that does not parse.
            Console.WriteLine("Unknown command: " + line + " (tap NAME, click NAME METHOD, key NAME, wait SECONDS, show)");
        }
    }

    static GameObject Find(string name)
    {
        GameObject g = GameObject.Find(name);
        // A miss is printed here, and the callers simply return.
        if (g == null) Console.WriteLine("No active object named " + name);
        return g;
    }

    static void Show(GameObject g, string indent)
    {
        // An inactive object is skipped together with all of its children.
        if (!g.activeSelf) return;
        string shown = indent + g.name + " " + g.transform.position;
        if (g.GetComponent<UILabel>() != null) shown += " text \"" + g.GetComponent<UILabel>().text + "\"";
        if (g.GetComponent<UISprite>() != null) shown += " sprite " + g.GetComponent<UISprite>().spriteName;
        // The ?. covers objects without a SpriteRenderer, where GetComponent gives null.
        if (g.GetComponent<SpriteRenderer>()?.sprite != null) shown += " sprite " + g.GetComponent<SpriteRenderer>().sprite.name;
        if (g.renderer != null && !g.renderer.enabled) shown += " renderer off";
        if (g.collider2D != null && !g.collider2D.enabled) shown += " collider off";
        if (g.audio != null && g.audio.mute) shown += " muted";
        Console.WriteLine(shown);
        // Each level of children is indented two more spaces than its parent.
        for (int i = 0; i < g.transform.childCount; i++) Show(g.transform.GetChild(i).gameObject, indent + "  ");
    }
}
