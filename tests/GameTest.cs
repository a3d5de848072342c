using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the example's scenes afresh for each test and drives them with the example's commands.
/// </summary>
public abstract class GameTest
{
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
        GameController.FromReturn = false;
        Counter.IsCameraAnimated = Counter.Complete = false;
        Time.timeScale = 1;
        Application.platform = RuntimePlatform.WindowsPlayer;
        Console.SetOut(output);
        Scenes.Register();
    }

    protected string Printed => output.ToString();

    protected static void Load(int level)
    {
        Player.Load(level);
        Player.Step(1f / 30);
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Command(command);
        }
    }

    protected static GameObject Find(string name) => Player.objects.First(g => g.name == name);

    protected static bool Active(string name) => Find(name).activeSelf;

    protected static string Sprite(string name) => Find(name).GetComponent<Image>().sprite.name;
}
