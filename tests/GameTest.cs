using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh engine, fresh script statics and a fresh persistent data folder,
/// and reads what the game logs.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "program-test-" + Guid.NewGuid().ToString("N"));
    readonly StringWriter log = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        Directory.CreateDirectory(dataPath);
        Console.SetOut(log);
        ResetScriptStatics();
        Engine.Reset(dataPath);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Environment.SetEnvironmentVariable(Application.PlatformVariable, null);
        Engine.Reset(dataPath);
        Directory.Delete(dataPath, true);
    }

    /// <summary>The scripts' static fields as a new process has them, read before any test runs (a type initializer runs only once).</summary>
    static readonly (FieldInfo field, object value)[] initialStatics = Game.Scripts.GetTypes()
        .Where(t => !t.ContainsGenericParameters)
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly)
        .Select(f => (f, f.GetValue(null))).ToArray();

    /// <summary>The scripts' static fields back at their initial values, as in a new process.</summary>
    static void ResetScriptStatics()
    {
        foreach (var (field, value) in initialStatics) field.SetValue(null, value);
    }

    protected string Log { get { return log.ToString(); } }

    /// <summary>SaveDataWriter's file in this test's data folder, and what it holds.</summary>
    protected string SaveFile { get { return Path.Combine(dataPath, "savedata.sav"); } }
    protected string Saved { get { return File.ReadAllText(SaveFile); } }

    /// <summary>The blob's nine pieces, Liquid 0 to Liquid 8, and their vertical speeds.</summary>
    protected static Rigidbody2D[] Pieces { get { return Enumerable.Range(0, 9).Select(i => Get<Rigidbody2D>("Liquid " + i)).ToArray(); } }
    protected static float[] Rise { get { return Pieces.Select(p => p.linearVelocity.y).ToArray(); } }

    /// <summary>Starts the game at scene, through the host's builders, and runs its first frame; addToScene makes objects that the loaded scene holds as well.</summary>
    protected void Start(string scene, Action addToScene = null)
    {
        Game.Start(scene, dataPath);
        if (addToScene != null) Engine.Build(addToScene);
        Engine.Frames(1);
    }

    /// <summary>Quits as the player does, then starts a second run on the same data.</summary>
    protected void Restart(string scene, Action addToScene = null)
    {
        Engine.Shutdown();
        ResetScriptStatics();
        Start(scene, addToScene);
    }

    protected static void Frames(int n) { Engine.Frames(n); }
    protected static void Run(string command) { Commands.Run(command); }
    protected static GameObject Find(string name) { return GameObject.Find(name); }
    protected static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
    protected static string SceneName { get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; } }

    /// <summary>No script threw.</summary>
    protected static void NoErrors() { Assert.Empty(Engine.errors.Select(e => e.ToString())); }
}
