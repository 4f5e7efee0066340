/*
 * Runs the start menu scene through the host's commands and checks which panels show, what is
 * saved, and which calls go to the Android side. A Play with no save opens on the loading scene.
 * From there, start_game opens the cat picker. Buy_e on the picker writes a new save and loads
 * StartLoading, which counts to 100% and then opens Main.
 */
using UnityEngine;
using Xunit;

// The start menu ("loading"), the cat picker and the loading screen.
public class StartMenuTests
{
    /// <summary>
    /// Quoted because the path contains a space; the picker's scroll commands are sent to this
    /// object.
    /// </summary>
    const string View = "\"Canvas/Select/Scroll View\"";

    [Fact]
    public void StartMenuOpensWithStartPanelAndAsksForAds()
    {
        using Play p = new Play();
        Assert.Contains("Canvas/Start: shown", p.Do("show Canvas/Start"));
        Assert.Contains("hidden", p.Do("show Canvas/Select"));
        Assert.Contains("hidden", p.Do("show Canvas/Loading"));
        // A first start saves GameLanguage 1, MoreIconAD 1 and Game_AD 0, and asks for a banner.
        Assert.Equal("1", p.Saved("GameLanguage"));
        Assert.Equal("1", p.Saved("MoreIconAD"));
        Assert.Equal("0", p.Saved("Game_AD"));
        Assert.Contains("android: showBannerAD", AndroidJavaObject.Calls);
        Assert.Contains("android: HasMore", AndroidJavaObject.Calls);
        // On the host's 1280x720 screen: the icon ad in the corner, the backgrounds 980 * 16/9 high.
        Assert.Contains("android: showOptAD 1174 614 106 106", AndroidJavaObject.Calls);
        // 980 * 16/9 is 1742.2 to one decimal place.
        Assert.Equal(1742.2, Runner.Object("Canvas/Start/Bg").GetComponent<RectTransform>().sizeDelta.y, 1);
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void StartWithoutSaveOpensThePickerAndTheSecondTapDoesNothing()
    {
        using Play p = new Play();
        // Without a save, start_game opens the picker instead of loading.
        p.Do("send Canvas start_game");
        Assert.Contains("shown", p.Do("show Canvas/Select"));
        Assert.Contains("hidden", p.Do("show Canvas/Start"));
        Assert.Null(p.Saved("player_cat1"));
        // A second start_game leaves the scene on loading.
        p.Do("send Canvas start_game", "wait 1");
        Assert.Equal("loading", EngineLoop.ActiveScene);
    }

    [Fact]
    public void PickingTheSecondCatStartsANewSaveAndLoads()
    {
        using Play p = new Play();
        // OnBtnRightClick moves the choice from cat 0 to cat 1.
        p.Do("send Canvas start_game", "wait 1", "send " + View + " OnBtnRightClick", "wait 1");
        Assert.Equal(1, Runner.Object("Canvas").GetComponent<loading>().cat_id);
        // Buy_e saves cat 1 as the player's cat with the new-game values (eat 20, level 1, two
        // free draws) and loads StartLoading.
        string said = p.Do("click Canvas/Select/Buy_e");
        Assert.Contains("scene StartLoading", said);
        Assert.Equal(1, p.SavedInt("player_cat1_catid"));
        Assert.Equal(20, p.SavedInt("cat1_state_eat"));
        Assert.Equal(1, p.SavedInt("cat1_property_level"));
        Assert.Equal(2, p.SavedInt("cat1_magic_count"));
    }

    [Fact]
    public void PickerFollowsClicksDragsAndWrapsAround()
    {
        using Play p = new Play();
        p.Do("send Canvas start_game", "wait 1");
        loading menu = Runner.Object("Canvas").GetComponent<loading>();
        // Left from cat 0 wraps around to cat 2, the last of three.
        p.Do("send " + View + " OnBtnLeftClick", "wait 1");
        Assert.Equal(2, menu.cat_id);
        p.Do("click Canvas/Select/Scroll View/cat_0", "wait 1");
        Assert.Equal(0, menu.cat_id);
        // Dragging cat_1 200 units to the left selects it.
        p.Do("drag \"Canvas/Select/Scroll View/cat_1\" -200 0", "wait 1");
        Assert.Equal(1, menu.cat_id);
    }

    [Fact]
    public void MusicButtonFlipsTheMenuMusicAndSavesIt()
    {
        using Play p = new Play();
        // Each SetMusic flips the menu AudioSource and the Music/Musicc buttons, saving 1 for off
        // and 0 for on.
        p.Do("send Canvas SetMusic");
        Assert.False(Runner.Object("Canvas").GetComponent<AudioSource>().enabled);
        Assert.Contains("hidden", p.Do("show Canvas/Start/Music"));
        Assert.Contains("shown", p.Do("show Canvas/Start/Musicc"));
        Assert.Equal(1, p.SavedInt("cat1_setting_music"));
        p.Do("send Canvas SetMusic");
        Assert.True(Runner.Object("Canvas").GetComponent<AudioSource>().enabled);
        Assert.Equal(0, p.SavedInt("cat1_setting_music"));
    }

    [Fact]
    public void LoadingScreenCountsToFullThenOpensTheGameAndASaveGoesStraightThere()
    {
        using Play p = new Play();
        p.Do("send Canvas start_game", "wait 1", "click Canvas/Select/Buy_e", "wait 1");
        string last = "";
        int shown = 0;
        // Samples the percent text every 0.05 s, up to 200 times, while StartLoading is active.
        // The value must never fall and must end at 100 with the image filled.
        for (int frame = 0; frame < 200 && EngineLoop.ActiveScene == "StartLoading"; frame++)
        {
            last = p.Do("show Canvas/LoadingText", "show Canvas/LoadingImage");
            int percent = int.Parse(System.Text.RegularExpressions.Regex.Match(last, "text=\"(\\d+)%").Groups[1].Value);
            Assert.True(percent >= shown);
            shown = percent;
            p.Do("wait 0.05");
        }
        Assert.Equal(100, shown);
        Assert.Contains("fill=1", last);
        Assert.Equal(Scenes.Main, EngineLoop.ActiveScene);

        // A restart on the same save with output silenced: start_game goes straight to
        // StartLoading, skipping the picker.
        p.Host = new Runner(p.SaveFile) { Print = _ => { } };
        Assert.Contains("scene StartLoading", p.Do("send Canvas start_game"));
    }

    [Fact]
    public void BackKeyMoreGamesOfferAndTheMoreAnswerGoToTheActivity()
    {
        using Play p = new Play();
        // The back key, MoreGame and ShowOffer are each passed to the Android side.
        Assert.Contains("android: onBackPressed", p.Do("key Escape"));
        Assert.Contains("android: More", p.Do("send Canvas MoreGame"));
        Assert.Contains("android: showOffer", p.Do("send Canvas ShowOffer"));
        // ShowOrCloseMore false hides the icon and saves MoreIconAD 0; true shows it again.
        p.Do("send Canvas ShowOrCloseMore false");
        Assert.Contains("hidden", p.Do("show Canvas/Start/more"));
        Assert.Equal(0, p.SavedInt("MoreIconAD"));
        p.Do("send Canvas ShowOrCloseMore true");
        Assert.Contains("shown", p.Do("show Canvas/Start/more"));
    }

    [Fact]
    public void OfflineStartHidesTheMoreIcon()
    {
        // Reachability is a static setting, so finally restores it for the tests that follow.
        Application.internetReachability = NetworkReachability.NotReachable;
        try
        {
            using Play p = new Play();
            Assert.Contains("hidden", p.Do("show Canvas/Start/more"));
            Assert.Equal(0, p.SavedInt("MoreIconAD"));
        }
        finally { Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork; }
    }
}
