// A fresh player on a fresh save for each test, driven by the host's own commands. The engine is
// static like Unity's, so the tests run one at a time.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Play : IDisposable
{
    public readonly string SaveFile = Path.Combine(Path.GetTempPath(), "cat-" + Guid.NewGuid().ToString("N") + ".prefs");
    public Runner Host;

    public Play() { Host = new Runner(SaveFile) { Print = _ => { } }; }

    public string Do(params string[] lines)
    {
        string all = "";
        foreach (string line in lines) all += Host.Run(line);
        return all;
    }

    /// <summary>A new save with the first cat, picked on the menu, then the loading screen into the
    /// main game. Unless told otherwise the save is marked past the tutorial (step 50), as a
    /// returning player's is.</summary>
    public void NewGame(bool pastTutorial = true, params (string key, int value)[] saved)
    {
        Do("send Canvas start_game", "click Canvas/Select/Buy_e");
        if (pastTutorial) CryptoPrefs.SetInt("cat1_newplay_step", 50);
        foreach ((string key, int value) in saved) CryptoPrefs.SetInt(key, value);
        Do("wait 7");
        Assert.Equal(Scenes.Main, EngineLoop.ActiveScene);
    }

    /// <summary>The game's stamp (GameRoot.DateTimeToStamp): local-time seconds since 1970.</summary>
    public static int Stamp(DateTime t)
    {
        DateTime start = new DateTime(1970, 1, 1);
        return (int)(t - start - TimeZoneInfo.Local.GetUtcOffset(start)).TotalSeconds;
    }

    /// <summary>The soap or the shower ("zaojin", "huasa") over each of the cat's 60 foam bubbles.</summary>
    public static string[] Foam(string tool)
    {
        const string cat = "MainGame/AllGameObject/Cat";
        return Enumerable.Range(0, 20).Select(i => "trigger " + cat + "/cat_paomo/paomo" + i + " " + tool)
            .Concat(Enumerable.Range(0, 40).Select(i => "trigger " + cat + "/cat_papmo1/paomo" + i + " " + tool)).ToArray();
    }

    public string Saved(string key) { return CryptoPrefs.GetString(key, null); }
    public int SavedInt(string key) { return CryptoPrefs.GetInt(key, 0); }

    public void Dispose() { File.Delete(SaveFile); }
}
