using System.Linq;
using UnityEngine;
using Xunit;

public class StartMenuTests
{
    [Fact]
    public void StartMenuOpensWithStartPanelAndAsksForAds()
    {
        using Play p = new Play();
        Assert.Contains("Canvas/Start: shown", p.Do("show Canvas/Start"));
        Assert.Contains("hidden", p.Do("show Canvas/Select"));
        Assert.Contains("hidden", p.Do("show Canvas/Loading"));
        Assert.Equal("1", p.Saved("GameLanguage"));
        Assert.NotNull(p.Saved("MoreIconAD"));
        Assert.Contains("android: showBannerAD", AndroidJavaObject.Calls);
        Assert.Empty(EngineLoop.Errors);
    }
}
