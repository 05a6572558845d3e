using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a new run at Home, built and driven as the example does, and reads back what
// the scripts left: the scene, the objects, their texts and the PlayerPrefs.
public abstract class GameTest
{
    protected const string Shot = "KillerWhale(Clone) DecreaseHealth";
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(output);
        Game.Boot();
    }

    protected string Output => output.ToString();

    protected static void Do(params string[] commands)
    {
        foreach (var command in commands) Game.Run(command);
    }

    protected static bool Active(string name) => GameObject.Find(name);

    protected static string Text(string name) => GameObject.Find(name).GetComponentInChildren<Text>().text;

    // The first active health bar: the player's, since the player is built before any shark.
    protected static float Health => GameObject.Find("HealthBar").transform.localScale.x;

    protected static int Sharks => GameObject.Find("Sharks").transform.Cast<Transform>().Count();

    protected static void Hunt() => Do("MainMenu PlayButton_OnClickListener", "ModeSelection ModeSelection_Btn sharkHunting", "wait 0.4",
        "GunSelection Play_Btn_Selection", "LevelSelection myBtnUpFunctions 1", "wait 0.02");

    protected static void Dive() => Do("MainMenu PlayButton_OnClickListener", "ModeSelection ModeSelection_Btn scuba", "wait 0.4",
        "LevelSelection myBtnUpFunctions 1", "wait 0.02");

    // What the menus save for a level, then the level itself.
    protected static void Play(string mode, int level, string gun = "M1911")
    {
        PlayerPrefs.SetString("Mode", mode);
        PlayerPrefs.SetInt(mode == "scuba" ? "Level_scuba" : "Level_fps", level);
        PlayerPrefs.SetString("SelectedCArs", gun);
        Host.Load("GamePlay");
        Host.Frame();
    }
}
