using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts with no objects, a new save in a data folder of its own run, an empty server,
/// a fixed random seed, and the example's scenes and prefabs registered.
/// </summary>
public abstract class GameTest
{
    /// <summary>The run's own folder under the system's temp folder, removed when the run ends.</summary>
    static readonly string runDir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid());

    static GameTest()
    {
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(runDir, "savedata"));
        AppDomain.CurrentDomain.ProcessExit += (sender, e) =>
        {
            if (Directory.Exists(runDir))
            {
                Directory.Delete(runDir, true);
            }
        };
        Scenes.Register();
    }

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("GAME_SERVER_DIR", Path.Combine(runDir, "server-" + Guid.NewGuid()));
        Host.Reset();
        SavableSingleton<SaveData>.Instance.Reset();
        UnityEngine.Random.InitState(1);
    }

    protected static SaveData Save => SavableSingleton<SaveData>.Instance;

    /// <summary>Makes the monster of that table row the one being raised, as a hatch does.</summary>
    protected static Model.MonsterData Raise(int row, string name = "小火")
    {
        Save.successData.MonsterData = new Model.MonsterData(row) { Name = name };
        Save.isTraining = true;
        Save.Save();
        return Save.successData.MonsterData;
    }

    /// <summary>A seed whose first draw of Random.Range(0, max) is value.</summary>
    protected static void SeedFor(int value, int max)
    {
        int seed = 0;
        while (new System.Random(seed).Next(0, max) != value)
        {
            seed++;
        }
        UnityEngine.Random.InitState(seed);
    }

    protected static bool Pressable(string name)
    {
        return GameObject.Find(name).GetComponent<Button>().interactable;
    }

    protected static void Load(string scene)
    {
        Host.Load(scene);
        Host.Frame();
    }

    /// <summary>Taps the newest window until none is left or the limit is reached.</summary>
    protected static void TapWindows(int limit = 50)
    {
        for (int i = 0; i < limit && GameObject.Find("Window(Clone)") != null; i++)
        {
            Host.Tap("Window");
        }
    }

    /// <summary>
    /// Runs frames and taps windows, keeping their pages and speakers, while that scene lasts or
    /// until a page holds stopAt.
    /// </summary>
    protected static List<string> Play(string scene, string stopAt = null)
    {
        List<string> pages = new List<string>();
        for (int i = 0; i < 5000 && Host.ActiveScene == scene; i++)
        {
            GameObject window = GameObject.Find("Window(Clone)");
            if (window == null)
            {
                Host.Frame();
                continue;
            }
            string name = window.transform.Find("Name").GetComponent<Text>().text;
            pages.Add((name == string.Empty ? string.Empty : name + ": ") + window.transform.Find("Message").GetComponent<Text>().text);
            if (stopAt != null && pages[pages.Count - 1].Contains(stopAt))
            {
                break;
            }
            Host.Tap("Window");
        }
        return pages;
    }

    protected static string Shown => Host.Screen();

    protected static void NoErrors()
    {
        Assert.True(Host.Errors.Count == 0, string.Join("\n", Host.Errors.Select(e => e.ToString())));
    }
}
