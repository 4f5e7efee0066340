/*
 * Covers the rest of the game on fresh saves through Play: the tutorial from step 0 to 50, the
 * share, rate, video, offer and ad icons, the back-key prompt, the mini game and pausing. The
 * calls the game makes to the Android side come back in Do's output as "android: ..." lines, and
 * the tests answer them with callback messages sent to Canvas. The last tests call SaveLoad,
 * StringEncryption, PlayerPrefsExtend and TextController directly. The TextController test saves
 * the static config tables, clears them and restores them afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The tutorial, share/rate/video/ad icons, the back key, the mini game, pausing, and
// the library pieces no scene calls.
public class RestTests
{
    const string Cat = "MainGame/AllGameObject/Cat";
    /// <summary>
    /// Each Guide sends GuideButten to GameData, moving the tutorial on to its next action.
    /// </summary>
    const string Guide = "send GameData GuideButten";
    /// <summary>
    /// The back-key prompt. Its YES and NO messages are sent to this object.
    /// </summary>
    const string Prompt = "Canvas/ReturnTT/ReturnTT";

    [Fact]
    public void TutorialWalksANewSaveFromStepZeroToFifty()
    {
        using Play p = new Play();
        p.NewGame(pastTutorial: false);
        Assert.Equal(0, p.SavedInt("cat1_newplay_step"));
        // Touch the head; the step moves on when the animation is over and the cat is idle again.
        p.Do(Guide, "wait 6.5", "anim " + Cat + " idle0");
        Assert.Equal(2, p.SavedInt("cat1_newplay_step"));
        // Food: the eating room, the shop, the voucher buy, then the bowl.
        p.Do(Guide, Guide, Guide, Guide, Guide, "wait 3.5", "anim " + Cat + " idle0", "wait 15");
        Assert.Equal(5, p.SavedInt("cat1_newplay_step"));
        Assert.Equal(50, p.SavedInt("cat1_state_eat"));
        // Toilet, then the bath: soap on, rinse off.
        p.Do(Guide, "wait 0.5", Guide, "wait 25", Guide, "wait 0.5");
        Assert.Equal(100, p.SavedInt("cat1_state_shit"));
        Assert.Equal(8, p.SavedInt("cat1_newplay_step"));
        p.Do(Play.Foam("zaojin"));
        p.Do(Play.Foam("huasa"));
        p.Do(Guide, "wait 4", "anim " + Cat + " idle0");
        Assert.Equal(9, p.SavedInt("cat1_newplay_step"));
        Assert.Equal(100, p.SavedInt("cat1_state_bathe"));
        // Sleep and the potion; step 11 comes by itself.
        p.Do(Guide, "wait 1", Guide, "wait 8", "anim " + Cat + " sleepidle", "wait 1", Guide, "wait 16");
        Assert.Equal(11, p.SavedInt("cat1_newplay_step"));
        // The play room and the ball.
        p.Do(Guide, "wait 1", Guide, "wait 1.5", Guide, "wait 3");
        // Six rounds of tap, hit and wait, each hit sent as the cat's trigger with the ball.
        for (int i = 0; i < 6; i++) p.Do("tap ball", "wait 1", "trigger " + Cat + " ball", "wait 1.5");
        p.Do("wait 5", Guide, "wait 1", Guide, "wait 2");
        Assert.Equal(13, p.SavedInt("cat1_newplay_step"));
        // The gift box, and closing the reward ends the tutorial.
        p.Do("anim MainGame/AllGameObject/GiftBoxEffect/liwuhe giftboxidle", Guide, "wait 3");
        Assert.Contains("shown", p.Do("show Canvas/LevelUp"));
        p.Do("send GameData CloseEffect", "wait 1");
        Assert.Equal(50, p.SavedInt("cat1_newplay_step"));
        Assert.Contains("hidden", p.Do("show Canvas/Guides"));
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void ShareRewardPays150GoldOnceAndFacebookOnlyMarksTheRate()
    {
        using Play p = new Play();
        p.NewGame();
        int gold = p.SavedInt("cat1_coin_golds");
        Assert.Contains("android: share", p.Do("send GameData Share"));
        // The ok callback shows the reward after 1.5 seconds, and CloseEffect pays 150.
        p.Do("send Canvas ShareCallBack ok", "wait 1.5", "send GameData CloseEffect");
        Assert.Equal(gold + 150, p.SavedInt("cat1_coin_golds"));
        Assert.Equal(1, p.SavedInt("cat1_share_reward"));
        // A second ok finds share_reward already at 1: no panel and no gold.
        p.Do("send Canvas ShareCallBack ok", "wait 1.5");
        Assert.Contains("hidden", p.Do("show Canvas/LevelUp"));
        Assert.Equal(gold + 150, p.SavedInt("cat1_coin_golds"));

        Assert.Contains("android: comment", p.Do("send GameData Rate"));
        Assert.Contains("android: showfacebook", p.Do("send GameData FaceBook"));
        // The Facebook callback only sets rate_reward. After that, FaceBook makes no android call
        // and shows the NO Social Data hint, and gold is still only up by the 150 share.
        p.Do("send Canvas FaceBookCallBack ok", "wait 2.5");
        Assert.Equal(1, p.SavedInt("cat1_rate_reward"));
        Assert.DoesNotContain("android:", p.Do("send GameData FaceBook"));
        Assert.Contains("NO Social Data", p.Do("show Canvas/TextHint/TextHint/Text"));
        Assert.Equal(gold + 150, p.SavedInt("cat1_coin_golds"));
        Assert.Equal(0, p.SavedInt("Game_AD"));
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void FloatingAdIconsVideosAndOfferPayAsCodedAndNeverRemoveAds()
    {
        using Play p = new Play();
        p.NewGame();
        p.Do("send GameData CloseSignReward");
        Assert.Contains("hidden", p.Do("show Canvas/MainUI/SuspendAD/Icon1"));
        // After 121 seconds, past two minutes, Icon1 appears.
        p.Do("wait 121");
        Assert.Contains("shown", p.Do("show Canvas/MainUI/SuspendAD/Icon1"));
        Assert.Contains("android: More", p.Do("send GameData SuspendBtn1"));
        // A second press makes no android call.
        Assert.DoesNotContain("android:", p.Do("send GameData SuspendBtn1"));

        int gold = p.SavedInt("cat1_coin_golds");
        Assert.Contains("android: IsHaveVideo 2", p.Do("send GameData suspendCanPlayVideo"));
        // Answering 2 to IsHaveVideo opens the video box. Its button then asks for the rewarded
        // video.
        p.Do("send Canvas IsHaveVideoCallBack 2", "wait 2.5");
        Assert.Contains("shown", p.Do("show Canvas/PlayVideoBox"));
        Assert.Contains("android: playRewardVideo", p.Do("send GameData PlayVideoBoxBtn"));
        // The ok callback pays 10 once CloseEffect closes the panel.
        p.Do("send Canvas PlayVideoSuspendCallback ok", "wait 1.5", "send GameData CloseEffect");
        Assert.Equal(gold + 10, p.SavedInt("cat1_coin_golds"));

        Assert.Contains("android: showOffer", p.Do("send GameData SuspendBtn3"));
        // OfferCallback 30 pays 30, for gold + 40 in all. An offer of 0 pays nothing and shows no
        // panel.
        p.Do("send Canvas OfferCallback 30", "wait 0.5", "send GameData CloseEffect");
        Assert.Equal(gold + 40, p.SavedInt("cat1_coin_golds"));
        p.Do("send Canvas OfferCallback 0", "wait 0.5");
        Assert.Contains("hidden", p.Do("show Canvas/LevelUp"));

        // An answer of 0 to IsHaveVideo shows a hint instead of the box.
        p.Do("send Canvas IsHaveVideoCallBack 0");
        Assert.Contains("Reward Video is not available", p.Do("show Canvas/TextHint/TextHint/Text"));
        Assert.Equal(0, p.SavedInt("Game_AD"));
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void BackKeyPromptYesGoesBackToTheStartMenu()
    {
        using Play p = new Play();
        p.NewGame();
        Assert.Contains("android: IsNativeShow", p.Do("key Escape"));
        Assert.Contains("shown", p.Do("show Canvas/ReturnTT"));
        Assert.Contains("Are you sure", p.Do("show " + Prompt + "/CurText"));
        // YES from the main game loads a scene, which the host reports as "scene loading".
        string said = p.Do("send " + Prompt + " CloseLittleGameReturnYES");
        Assert.Contains("scene loading", said);
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void BackKeyNoClosesThePromptAndInTheJigsawYesClosesOnlyTheJigsaw()
    {
        using Play p = new Play();
        // The saved key is written before the 7-second load, so the gift box is taken and not in
        // the way.
        p.NewGame(saved: ("cat1_rewards_time", Play.Stamp(DateTime.Now)));
        p.Do("key Escape", "send " + Prompt + " CloseLittleGameReturnNO");
        Assert.Contains("hidden", p.Do("show Canvas/ReturnTT"));
        // NO also closes the prompt when the little game was opened behind it.
        p.Do("key Escape", "tap game_machines", "wait 1", "send " + Prompt + " CloseLittleGameReturnNO");
        Assert.Contains("shown", p.Do("show Canvas/LittleGame"));
        Assert.Contains("hidden", p.Do("show Canvas/ReturnTT"));
        p.Do("key Escape", "send GameData ShowJigsaw", "key Escape");
        Assert.Contains("shown", p.Do("show Canvas/ReturnTT"));
        // With the jigsaw open, YES closes only the jigsaw: no scene line is printed and Main
        // stays active.
        string said = p.Do("send " + Prompt + " CloseLittleGameReturnYES");
        Assert.DoesNotContain("scene", said);
        Assert.Contains("hidden", p.Do("show Canvas/Jigsaw"));
        Assert.Contains("hidden", p.Do("show Canvas/ReturnTT"));
        Assert.Equal(Scenes.Main, EngineLoop.ActiveScene);
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void MiniGameButtonLoadsLoadingMini()
    {
        using Play p = new Play();
        p.NewGame();
        p.Do("tap game_machines", "wait 1");
        Assert.Contains("shown", p.Do("show Canvas/LittleGame"));
        // GoToMiNiGame reports the load of LoadingMini, and that becomes the active scene.
        string said = p.Do("send GameData GoToMiNiGame");
        Assert.Contains("scene LoadingMini", said);
        Assert.Equal("LoadingMini", EngineLoop.ActiveScene);
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void PauseLowersEachNeedByTheOfflineRatePerMinute()
    {
        using Play p = new Play();
        p.NewGame();
        string[] needs = { "play", "eat", "bathe", "shit", "sleep" };
        Dictionary<string, int> before = needs.ToDictionary(n => n, n => p.SavedInt("cat1_state_" + n));
        // Each need is expected to move by one row-1 rate, cast to int, which drops any fraction.
        // Because the rate is subtracted, a negative rate makes its need rise.
        p.Do("pause 31");
        StateInfo rate = Res.StateInfos[1];
        Assert.Equal(before["play"] - (int)rate.Play, p.SavedInt("cat1_state_play"));
        Assert.Equal(before["eat"] - (int)rate.Eat, p.SavedInt("cat1_state_eat"));
        Assert.Equal(before["bathe"] - (int)rate.Bathe, p.SavedInt("cat1_state_bathe"));
        Assert.Equal(before["shit"] - (int)rate.Shit, p.SavedInt("cat1_state_shit"));
        Assert.Equal(before["sleep"] - (int)rate.Sleep, p.SavedInt("cat1_state_sleep"));
        Assert.Empty(EngineLoop.Errors);
    }

    /// <summary>
    /// Public fields of four types, so the round trip covers string, int, float and long.
    /// </summary>
    public class Pet { public string Name; public int Age; public float Weight; public long Born; }

    [Fact]
    public void DesRoundTripsAndSaveLoadAndPlayerPrefsExtendReadBackWhatTheySaved()
    {
        using Play p = new Play();
        // The ciphertext differs from the text, and DecryptDES gives it back.
        string secret = StringEncryption.EncryptDES("cat 42");
        Assert.NotEqual("cat 42", secret);
        Assert.Equal("cat 42", StringEncryption.DecryptDES(secret));

        SaveLoad saves = new GameObject("saves").AddComponent<SaveLoad>();
        saves.SaveString("name", "Luna");
        saves.SaveInt("age", 3);
        // The raw PlayerPrefs value is not the plain text, yet LoadString and LoadInt read back
        // what was saved.
        Assert.NotEqual("Luna", PlayerPrefs.GetString("name"));
        Assert.Equal("Luna", saves.LoadString("name"));
        Assert.Equal(3, saves.LoadInt("age"));
        // LoadInt of a key never saved throws FormatException.
        Assert.Throws<FormatException>(() => saves.LoadInt("nobody"));

        // Each field is stored under key.Field, so the name is at "pet.Name".
        PlayerPrefsExtend.Save("pet", new Pet { Name = "Luna", Age = 3, Weight = 4.5f, Born = 2019 });
        Assert.Equal("Luna", p.Saved("pet.Name"));
        Pet back = PlayerPrefsExtend.GetValue<Pet>("pet");
        Assert.Equal("Luna", back.Name);
        Assert.Equal(3, back.Age);
        Assert.Equal(4.5f, back.Weight);
        Assert.Equal(2019, back.Born);
        // A missing key still gives a Pet, with an empty-string Name rather than null.
        Assert.Equal(string.Empty, PlayerPrefsExtend.GetValue<Pet>("nobody").Name);
        // Only Age is set here. The null Name does not stop Age from reading back as 2.
        PlayerPrefsExtend.Save("stray", new Pet { Age = 2 });
        Assert.Equal(2, PlayerPrefsExtend.GetValue<Pet>("stray").Age);
    }

    [Fact]
    public void TextControllerReadsItemsStatesAndPropertys()
    {
        using Play p = new Play();
        // The tables are static and GameRoot fills them once; TextController fills the same three.
        var items = new Dictionary<int, ItemInfo>(Res.ItemInfos);
        // The copies let the finally block put GameRoot's entries back for later tests.
        var states = new Dictionary<int, StateInfo>(Res.StateInfos);
        var propertys = new Dictionary<int, PropertyInfo>(Res.PropertyInfos);
        // Cleared so the values asserted below can only come from TextController.
        Res.ItemInfos.Clear();
        Res.StateInfos.Clear();
        Res.PropertyInfos.Clear();
        try
        {
            GameObject g = new GameObject("Texts");
            // The object is inactive while the component is added, so ConfigAsset is set before
            // activation runs its startup.
            g.SetActive(false);
            g.AddComponent<TextController>().ConfigAsset = Resources.Load<TextAsset>("Config");
            g.SetActive(true);
            Assert.Empty(EngineLoop.Errors);
            Assert.Equal("Gold", Res.ItemInfos[1].Name);
            Assert.Equal(-3f, Res.StateInfos[2].Sleep);
            Assert.Equal(150, Res.PropertyInfos[2].Exp);
        }
        finally
        {
            // Clearing first drops any keys TextController added that were not in the copies.
            // Refilling then restores the static tables shared by the later tests.
            Res.ItemInfos.Clear(); Res.StateInfos.Clear(); Res.PropertyInfos.Clear();
            foreach (var kv in items) Res.ItemInfos[kv.Key] = kv.Value;
            foreach (var kv in states) Res.StateInfos[kv.Key] = kv.Value;
            foreach (var kv in propertys) Res.PropertyInfos[kv.Key] = kv.Value;
        }
    }
}
