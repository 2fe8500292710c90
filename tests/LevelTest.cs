using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the level of example/ afresh, with new saved values, runs its first frame and keeps what
/// the game writes. Contacts are made by moving one object onto another.
/// </summary>
public abstract class LevelTest
{
    protected const float Step = 1 / 60f;
    readonly StringWriter output = new StringWriter();

    protected LevelTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "cup-runner-tests.txt"));
        PlayerPrefs.DeleteAll();
        Console.SetOut(output);
        Engine.Load(Level.Build);
        Engine.Frame(Step);
    }

    protected string Log => output.ToString();
    protected static playerCtr Line => playerCtr._playerCtr;
    protected static UiManager Ui => UiManager.instance;
    protected static GameObject Find(string name) => GameObject.Find(name);
    protected static GameObject Tagged(string tag) => GameObject.FindWithTag(tag);
    protected static GameObject Child(int index) => Line.transform.GetChild(index).gameObject;

    protected static void Run(float seconds, Vector3? pointer = null)
    {
        for (float t = 0; t < seconds; t += Step) Engine.Frame(Step, pointer);
    }

    /// <summary>Moves thing onto target; they touch in the frame that follows.</summary>
    protected static void Touch(GameObject thing, GameObject target)
    {
        thing.transform.position = target.transform.position;
        Engine.Frame(Step);
    }

    protected static void Leave(GameObject thing)
    {
        thing.transform.position = new Vector3(0, 0, -50);
        Engine.Frame(Step);
    }

    /// <summary>The free cups join one by one at the front of the line: the lead is child 0.</summary>
    protected static void Collect(int count)
    {
        for (int i = 1; i <= count; i++) Touch(Find("FreeCup" + i), Child(Line.transform.childCount - 1));
    }
}
