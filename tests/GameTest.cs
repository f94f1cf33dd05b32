using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a new scene, as the example builds it, with nothing saved and the printed
/// output captured.
/// </summary>
public abstract class GameTest
{
    protected readonly StringWriter output = new StringWriter();
    protected readonly Scene scene;

    protected GameTest()
    {
        Engine.Reset();
        File.Delete(Engine.PrefsFile);
        Console.SetOut(output);
        scene = new Scene();
    }

    protected T Get<T>(string name) => scene[name].GetComponent<T>();

    protected float Stress => GameManager.Instance.playerStressLevel;

    protected int Count(string printed) => output.ToString().Split(printed).Length - 1;

    // Return on Play in the main menu, and the 1.9 s until the game starts.
    protected void Play()
    {
        Engine.Key(KeyCode.Return);
        Engine.Key(KeyCode.Return);
        Engine.Run(2);
    }
}
