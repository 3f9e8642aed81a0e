/*
 * Base for the test classes: it captures console output, resets shared static state and
 * PlayerPrefs before each test, and wraps the host's load, command and lookup calls.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh in the scene it needs and plays it by the host's commands.
public abstract class play
{
    readonly StringWriter printed = new StringWriter();

    protected play()
    {
        // Each test gets its own writer, so output holds only this test's prints.
        Console.SetOut(printed);
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Screen.sleepTimeout = 0;
        AudioListener.pause = false;
        mainUI.is_music = false;
        mainUI.isNotShowAdd = false;
        Engine.quit_asked = false;
    }

    protected string output => printed.ToString();

    /// <summary>
    /// Counts occurrences: "a x a" split on "a" gives three parts, so 2.
    /// </summary>
    protected int count(string text) => output.Split(text).Length - 1;

    protected static void start(int scene, bool bus = false)
    {
        game.bus = bus;
        game.load(scene);
    }

    protected static void run(params string[] commands)
    {
        foreach (var c in commands) game.run(c);
    }

    protected static GameObject find(string name) => game.find(name);

    /// <summary>
    /// True only when every named object is active.
    /// </summary>
    protected static bool active(params string[] names) => names.All(n => find(n).activeSelf);
}
