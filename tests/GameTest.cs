using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a clean engine and clean prefs, loads the example's scenes and plays them
/// with the example's commands.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        Engine.Reset();
        Billing.Paid = false;
        Scenes.Register();
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Engine.Reset();
    }

    /// <summary>The game starts on the title; another scene is loaded from there. Its scripts have started.</summary>
    protected static void Open(string scene)
    {
        foreach (string name in new[] { "Title Screen", scene }.Distinct())
        {
            Application.LoadLevel(name);
            Engine.Step();
        }
        Engine.Step();
    }

    /// <summary>Plays frames until done, for a minute at most.</summary>
    protected static void Until(Func<bool> done)
    {
        for (int i = 0; i < 3600 && !done(); i++) Engine.Step();
        Assert.True(done());
    }

    protected static void Run(params string[] lines) => Array.ForEach(lines, Program.Run);

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected string Output => output.ToString();

    /// <summary>The printed lines that start with this text.</summary>
    protected int Count(string start) => Regex.Matches(Output, "^" + Regex.Escape(start), RegexOptions.Multiline).Count;

    protected static int Objects(string prefix) => Engine.Roots.Count(g => g.activeSelf && g.name.StartsWith(prefix));
}
