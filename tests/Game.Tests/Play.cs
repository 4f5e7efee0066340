// A fresh player on a fresh save for each test, driven by the host's own commands. The engine is
// static like Unity's, so the tests run one at a time.
using System;
using System.IO;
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

    public string Saved(string key) { return CryptoPrefs.GetString(key, null); }
    public int SavedInt(string key) { return CryptoPrefs.GetInt(key, 0); }

    public void Dispose() { File.Delete(SaveFile); }
}
