/*
 * Drives a game through the host's text commands (send, click, tap, key, wait, show) and checks
 * saved values and visible UI text after each step. Each test builds its own Play in a using block
 * and starts a game. Most do so through NewGame, which saves a current cat1_rewards_time so the
 * time gift is not due, and may pass earlier saved values. Expected balances are written as
 * differences from 88888888. Every test ends by asserting that EngineLoop.Errors is empty, so any
 * engine error logged during the run fails it.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The shops, the magic draw, daily tasks, sign-in, the time gift, the
// discount and special offers, and the settings, played from the host's commands.
public class ShopTests
{
    /// <summary>
    /// Scene paths are wrapped in double quotes because they contain spaces and must reach the host
    /// as one argument. Task leaves its closing quote off so a child path can be appended, as in
    /// Task + "/task_count\"".
    /// </summary>
    const string Gold = "\"Canvas/Shopping/Gold/Scroll View/Viewport/Content/shop_gold_(Clone)\"";
    const string Gems = "\"Canvas/Shopping/Money/Scroll View/Viewport/Content/shop_money_(Clone)\"";
    const string Card = "\"Canvas/MagicCat/rewards/prop_item_(Clone)\"";
    const string Task = "\"Canvas/Task/Scroll View/Viewport/Content/task_item_(Clone)";

    /// <summary>As Play.NewGame, with saved values as a save from earlier would hold them, written
    /// before the main scene loads. The time gift is not due unless a test says so.</summary>
    static void NewGame(Play p, params (string key, int value)[] saved)
    {
        // Prepend puts the fresh stamp first, so a caller's own cat1_rewards_time comes later in
        // the array. The time-gift test relies on that later value taking effect.
        p.NewGame(true, saved.Prepend(("cat1_rewards_time", Play.Stamp(DateTime.Now))).ToArray());
    }

    [Fact]
    public void FoodShopSellsForGoldAndGemsAndALockedToyUnlocksForGems()
    {
        using Play p = new Play();
        NewGame(p);
        // PayFood on food_1 buys one of item 10 for 20 gold. The one-second wait comes before the
        // saved values are read.
        p.Do("send GameData GoToFoodShop", "send Canvas/Shopping/Food/food_1 PayFood", "wait 1");
        Assert.Equal(1, p.SavedInt("cat1_items_10"));
        Assert.Equal(88888888 - 20, p.SavedInt("cat1_coin_golds"));
        // food_2 is priced in gems: one of item 12 for 2.
        p.Do("send Canvas/Shopping/Food/food_2 PayFood", "wait 1");
        Assert.Equal(1, p.SavedInt("cat1_items_12"));
        Assert.Equal(88888888 - 2, p.SavedInt("cat1_coin_money"));

        // ShopToyRight pages the toy shop to a toy still locked by level. Paying for it shows the
        // unlock hint with its gem price of 15 instead of buying.
        p.Do("send GameData GoToToyShop", "send GameData ShopToyRight");
        Assert.Contains("text=\"Unlock at level 10\"", p.Do("show Canvas/Shopping/Toy/food_1/LockText"));
        p.Do("send Canvas/Shopping/Toy/food_1 PayFood");
        Assert.Contains("text=\"15\"", p.Do("show Canvas/UnlockHint/Text"));
        // BuyUnLock charges the 15 gems and grants item 59. Gold stays at 88888888 - 20, so the
        // unlock cost only gems.
        p.Do("send GameData BuyUnLock", "send GameData CloseEffect");
        Assert.Equal(88888888 - 2 - 15, p.SavedInt("cat1_coin_money"));
        Assert.Equal(1, p.SavedInt("cat1_items_59"));
        Assert.Equal(88888888 - 20, p.SavedInt("cat1_coin_golds"));
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void GoldShopTradesGemsForGold()
    {
        using Play p = new Play();
        p.NewGame();
        // GotGoldPay on the first gold pack opens a confirmation hint rather than buying at once.
        p.Do("send GameData GoToGoldShop", "send " + Gold + " GotGoldPay");
        Assert.Contains("1000 coins", p.Do("show Canvas/BuyItemHint/Text"));
        // Confirming trades 10 gems for 1000 gold and hides the hint.
        p.Do("send Canvas/BuyItemHint BuyGoldsBtnInShop");
        Assert.Equal(88888888 + 1000, p.SavedInt("cat1_coin_golds"));
        Assert.Equal(88888888 - 10, p.SavedInt("cat1_coin_money"));
        Assert.Contains("hidden", p.Do("show Canvas/BuyItemHint"));
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void GemPacksAndRemoveAdsGoToBillingAndGrantNothing()
    {
        using Play p = new Play();
        p.NewGame();
        // Pressing a gem pack sends a pay call to the Android side, and the test checks the text
        // of that call.
        string said = p.Do("send GameData GoToStoneShop", "send " + Gems + " GotMoneyPay", "wait 2");
        Assert.Contains("android: PayGoogle com.fenrelin.virtualcat.free.item1", said);
        // Remove-ads is the sixth pack; all packs share one name, so its button is pressed directly.
        Runner.Object("Canvas/Shopping/Money/Scroll View/Viewport/Content").transform.GetChild(5).GetComponent<Shop_Money>().GotMoneyPay();
        p.Do("wait 2");
        // Calls collects every call sent to the Android side, so the pressed button's call is
        // looked up there rather than in a host reply.
        Assert.Contains("android: PayGoogle com.fenrelin.virtualcat.free.item6", AndroidJavaObject.Calls);
        // Neither press grants gems or sets Game_AD.
        Assert.Equal(88888888, p.SavedInt("cat1_coin_money"));
        Assert.Equal(0, p.SavedInt("Game_AD"));
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void MagicDrawPaysTheCardAndAfterTwoFreeDrawsCosts100Gold()
    {
        using Play p = new Play();
        NewGame(p);
        p.Do("send GameData Show_Magic");
        // A new save starts with two free draws.
        Assert.Contains("Free prize drawing 2 times", p.Do("show Canvas/MagicCat/CountText"));
        // The first free draw lowers cat1_magic_count from 2 to 1.
        p.Do("click " + Card, "wait 4");
        Assert.Equal(1, p.SavedInt("cat1_magic_count"));
        // The other two cards are turned over too, showing the two prizes not drawn.
        Transform cards = Runner.Object("Canvas/MagicCat/rewards").transform;
        // The three saved prize counts, prefixed with X as on the cards, are sorted along with the
        // card texts. That way the check does not depend on which card shows which prize.
        string[] counts = { "X" + p.SavedInt("cat1_magic_reward0_count"), "X" + p.SavedInt("cat1_magic_reward1_count"), "X" + p.SavedInt("cat1_magic_reward2_count") };
        Assert.Equal(counts.OrderBy(c => c), Enumerable.Range(0, 3).Select(i => cards.GetChild(i).Find("Reward_Count").GetComponent<Text>().text).OrderBy(c => c));
        // Got_Prop_Buffer[0] holds the drawn prize as item id and amount joined by '&', so "10&3"
        // would be three of item 10. MagicOneReward adds the amount to cat1_items_<id>.
        string[] prize = Runner.Object("GameData").GetComponent<GameRoot>().Got_Prop_Buffer[0].ToString().Split('&');
        int before = p.SavedInt("cat1_items_" + prize[0]);
        p.Do("send GameData MagicOneReward", "wait 1");
        Assert.Equal(before + int.Parse(prize[1]), p.SavedInt("cat1_items_" + prize[0]));

        // The second free draw is claimed the same way, leaving 0 free draws.
        p.Do("click " + Card, "wait 4", "send GameData MagicOneReward", "wait 1");
        Assert.Equal(0, p.SavedInt("cat1_magic_count"));
        int gold = p.SavedInt("cat1_coin_golds");
        // With no free draws left, a draw charges 100 gold.
        p.Do("click " + Card, "wait 4");
        Assert.Equal(gold - 100, p.SavedInt("cat1_coin_golds"));
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void PettingTaskReachesItsCountAndPaysOnce()
    {
        using Play p = new Play();
        NewGame(p);
        int need = Res.TaskInfos[p.SavedInt("cat1_task_id5")].Count; // slot 5 is the type 6 task, petting
        // BrowBox is tapped once per needed count, with the Cat set back to idle0 after each tap,
        // so the type 6 count should land exactly on its target.
        for (int i = 0; i < need; i++) p.Do("tap BrowBox", "anim Cat idle0");
        Assert.Equal(need, p.SavedInt("cat1_task_type6_count"));
        // Reaching the count sets the finish value to 1; claiming the task below moves it to 2.
        Assert.Equal(1, p.SavedInt("cat1_task_finish6_count"));

        p.Do("send GameData ShowTaskBtn");
        // The list shows the count as need/need, for example 5/5 for a five-pet task.
        Assert.Contains("text=\"" + need + "/" + need + "\"", p.Do("show " + Task + "/task_count\""));
        int gold = p.SavedInt("cat1_coin_golds");
        // Task ends in an open quote, so the quote is closed here after the button name.
        p.Do("click " + Task + "/taskgot_btn_e\"");
        // Claiming pays the gold amount stored in cat1_task_reward5_No.
        Assert.Equal(gold + p.SavedInt("cat1_task_reward5_No"), p.SavedInt("cat1_coin_golds"));
        Assert.Equal(2, p.SavedInt("cat1_task_finish6_count"));
        // The claimed task goes to the end of the list; nothing more is paid for it.
        foreach (Transform item in Runner.Object("Canvas/Task/Scroll View/Viewport/Content").transform)
            item.GetComponent<TaskItem>().taskgot_btn_e.GetComponent<Button>().onClick.Invoke();
        // Further petting after the claim neither raises the count past need nor pays more gold.
        p.Do("tap BrowBox", "anim Cat idle0");
        Assert.Equal(gold + p.SavedInt("cat1_task_reward5_No"), p.SavedInt("cat1_coin_golds"));
        Assert.Equal(need, p.SavedInt("cat1_task_type6_count"));
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void SignInPaysOncePerDay()
    {
        using Play p = new Play();
        NewGame(p);
        // A new game opens the sign-in panel at once.
        Assert.Contains("Canvas/SignReward: shown", p.Do("show Canvas/SignReward"));
        p.Do("click Canvas/SignReward/en/GotBtn_e", "wait 3");
        // Day 1 pays 100 gold and records 1 in cat1_signreward_got.
        Assert.Equal(88888888 + 100, p.SavedInt("cat1_coin_golds"));
        Assert.Equal(1, p.SavedInt("cat1_signreward_got"));
        // A second press on the same day changes nothing.
        p.Do("click Canvas/SignReward/en/GotBtn_e");
        Assert.Equal(88888888 + 100, p.SavedInt("cat1_coin_golds"));
        Assert.Equal(1, p.SavedInt("cat1_signreward_got"));
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void SignInTheNextDayPaysDayTwo()
    {
        using Play p = new Play();
        // A save that claimed day 1 yesterday: the day table as SignReward writes it.
        NewGame(p, ("cat1_signreward_day1", 0), ("cat1_signreward_day2", 1), ("cat1_signreward_day3", 2), ("cat1_signreward_day4", 3),
            ("cat1_signreward_day5", 4), ("cat1_signreward_day6", 5), ("cat1_signreward_day7", 6),
            ("cat1_signreward_got", 1), ("cat1_signreward_gottime", Play.Stamp(DateTime.Now.AddDays(-1))));
        // Day 1 shows as claimed, and day 2 offers a count of 3.
        Assert.Contains("shown", p.Do("show Canvas/SignReward/Day1/Got"));
        Assert.Contains("text=\"X3\"", p.Do("show Canvas/SignReward/Day2/Text"));
        p.Do("click Canvas/SignReward/en/GotBtn_e", "wait 3");
        // Claiming day 2 sets the got value to 2 and adds three of item 10.
        Assert.Equal(2, p.SavedInt("cat1_signreward_got"));
        Assert.Equal(3, p.SavedInt("cat1_items_10"));
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void TimeGiftComesAfterFourHoursAndPaysItsOwnRewardAfterTheIceBoxPaidIts()
    {
        using Play p = new Play();
        // A rewards stamp five hours old is past the four hours the gift waits, so the gift is
        // due.
        NewGame(p, ("cat1_rewards_time", Play.Stamp(DateTime.Now.AddHours(-5))), ("cat1_state_shit", 100));
        // The gift waits in the kitchen; the ice box pays its fish there first.
        p.Do("click Canvas/MainUI/eat", "send GameData CloseSignReward", "tap IceDownDoor",
            "send MainGame/AllGameObject/Cat Action71Get", "send GameData CloseEffect");
        // The ice box has paid its fish into item 11 before the gift is looked at.
        int fish = p.SavedInt("cat1_items_11");
        Assert.NotEqual(0, fish);
        // Going back to the living room shows the gift box with its appear animation.
        p.Do("send MainGame/AllGameObject/Cat PlayIdle1", "send GameData GoToLivingRoom", "wait 1");
        Assert.Contains("shown animator=giftboxappear", p.Do("show GiftBoxEffect/liwuhe"));
        // The gift is read from the same '&'-joined buffer as a draw. It must not be item 11, so
        // its payment can be told apart from the fish.
        string[] gift = Runner.Object("GameData").GetComponent<GameRoot>().Got_Prop_Buffer[0].Split('&');
        Assert.NotEqual("11", gift[0]);
        // The box is set to its idle animation before it is tapped.
        p.Do("anim GiftBoxEffect/liwuhe giftboxidle", "tap GiftBox", "wait 2");
        Assert.Contains("shown", p.Do("show Canvas/LevelUp/gotitem_bg"));
        Assert.Contains("text=\"x" + gift[1] + "\"", p.Do("show GameData/rewardcount"));
        p.Do("send GameData CloseEffect", "wait 1");
        // The gift pays its own amount into its item, and the fish count stays as the ice box left
        // it.
        Assert.Equal(int.Parse(gift[1]), p.SavedInt("cat1_items_" + gift[0]));
        Assert.Equal(fish, p.SavedInt("cat1_items_11"));
        Assert.Contains("hidden", p.Do("show GiftBoxEffect/liwuhe"));
        // Claiming restamps cat1_rewards_time to within the last minute, so the next gift waits
        // its full time again.
        Assert.InRange(DateTime.Now - Runner.Object("GameData").GetComponent<GameRoot>().StampToDateTime(p.Saved("cat1_rewards_time")), TimeSpan.Zero, TimeSpan.FromMinutes(1));
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void DiscountGemOfferSellsOnceAndTheMoneyOfferGoesToBilling()
    {
        using Play p = new Play();
        NewGame(p);
        // A new save starts with discount offer 1.
        Assert.Equal(1, p.SavedInt("cat1_discount_one"));
        p.Do("send GameData CloseSignReward", "send GameData OpenDiscount", "wait 2");
        Assert.Contains("Canvas/Discount: shown", p.Do("show Canvas/Discount"));
        // The offer countdown starts just under a day, for example 23:59:58.
        Assert.StartsWith("23:59:", Runner.Object("GameData/Time").GetComponent<Text>().text);
        // OneBtn is pressed twice, but only one purchase goes through: 20 gems for five of item
        // 17. onepay records it, and OneZhao is shown over the bought offer.
        p.Do("click GameData/OneBtn", "click GameData/OneBtn");
        Assert.Equal(88888888 - 20, p.SavedInt("cat1_coin_money"));
        Assert.Equal(5, p.SavedInt("cat1_items_17"));
        Assert.Equal(1, p.SavedInt("cat1_discount_onepay"));
        Assert.Contains("shown", p.Do("show GameData/OneZhao"));
        // The second offer goes to billing, is not marked paid and costs no gems.
        Assert.Contains("android: PayGoogle com.fenrelin.virtualcat.free.item7", p.Do("click GameData/TwoBtn"));
        Assert.Equal(0, p.SavedInt("cat1_discount_twopay"));
        Assert.Equal(88888888 - 20, p.SavedInt("cat1_coin_money"));
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void SpecialOfferOpensAfter180SecondsGoesToBillingAndCloses()
    {
        using Play p = new Play();
        NewGame(p, ("cat1_state_shit", 100));
        p.Do("send GameData CloseSignReward");
        // A touch every 10 s, so the idle cat does not wander off.
        for (int i = 0; i < 17; i++) p.Do("wait 10", "key Space");
        // Seventeen rounds of 10 seconds, 170 in all, leave the offer hidden.
        Assert.Contains("hidden", p.Do("show Canvas/SpecialOffer"));
        // One more round passes 180 seconds, and the offer panel shows.
        p.Do("wait 10", "key Space", "wait 1");
        Assert.Contains("shown", p.Do("show Canvas/SpecialOffer/SpecialOffer"));
        // Buying goes to billing and saves no cat1_special_gift.
        Assert.Contains("android: PayGoogle com.fenrelin.virtualcat.free.item8", p.Do("send Canvas/SpecialOffer/SpecialOffer SpecialBuy"));
        Assert.Null(p.Saved("cat1_special_gift"));
        // Closing hides the panel and, after three seconds, the inner SpecialOffer object is gone,
        // so looking it up throws ArgumentException.
        p.Do("send Canvas/SpecialOffer/SpecialOffer CloseSpecialOff", "wait 3");
        Assert.Contains("hidden", p.Do("show Canvas/SpecialOffer"));
        Assert.Throws<ArgumentException>(() => Runner.Object("Canvas/SpecialOffer/SpecialOffer"));
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void SettingsKeepTheSavedMusicChoice()
    {
        using Play p = new Play();
        NewGame(p);
        // Music off on the menu, then two restarts on the same save: the menu, then the game.
        p.Host = new Runner(p.SaveFile);
        p.Do("send Canvas SetMusic");
        p.Host = new Runner(p.SaveFile);
        // The restarted menu reads the saved choice: its music is off and the Musicc button is
        // shown.
        Assert.False(Runner.Object("Canvas").GetComponent<AudioSource>().enabled);
        Assert.Contains("shown", p.Do("show Canvas/Start/Musicc"));
        // Seven seconds is enough for the start to pass through loading into Main.
        p.Do("send Canvas start_game", "wait 7");
        Assert.Equal(Scenes.Main, EngineLoop.ActiveScene);
        AudioSource music = Runner.Object("GameMusic").GetComponent<AudioSource>();
        Assert.False(music.enabled);
        // The settings panel opens with the game music still off and cat1_setting_music still 1.
        p.Do("send GameData ManagerUI 6", "send GameData SetMusic");
        Assert.Contains("Canvas/Setting: shown", p.Do("show Canvas/Setting"));
        Assert.False(music.enabled);
        Assert.Equal(1, p.SavedInt("cat1_setting_music"));
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void NotEnoughGoldOrGemsIsRefusedWithItsHint()
    {
        using Play p = new Play();
        DateTime today = DateTime.Today;
        // 10 gold and 5 gems are below every price tried here. A magic_count of 0 stamped today
        // leaves no free draw.
        NewGame(p, ("cat1_coin_golds", 10), ("cat1_coin_money", 5), ("cat1_magic_count", 0), ("cat1_magic_time", Play.Stamp(today)));
        p.Do("send GameData GoToFoodShop", "send Canvas/Shopping/Food/food_1 PayFood");
        Assert.Contains("Not enough coins", p.Do("show Canvas/TextHint/TextHint/Text"));
        // Buy on the hint closes it and opens the gold shop.
        p.Do("click Canvas/TextHint/TextHint/Buy");
        Assert.Contains("Canvas/TextHint: hidden", p.Do("show Canvas/TextHint"));
        Assert.Contains("Canvas/Shopping/Gold: shown", p.Do("show Canvas/Shopping/Gold"));

        // The 10-gem gold pack gets the not-enough-gems hint, and confirming it opens the gem shop
        // instead.
        p.Do("send " + Gold + " GotGoldPay");
        Assert.Contains("Not enough gems", p.Do("show Canvas/BuyItemHint/Text"));
        p.Do("send Canvas/BuyItemHint BuyGoldsBtnInShop");
        Assert.Contains("Canvas/Shopping/Money: shown", p.Do("show Canvas/Shopping/Money"));

        // The toy unlock costs 15 gems against 5 held, so it is refused.
        p.Do("send GameData GoToToyShop", "send GameData ShopToyRight", "send Canvas/Shopping/Toy/food_1 PayFood", "send GameData BuyUnLock");
        Assert.Contains("Not enough stones", p.Do("show Canvas/TextHint/TextHint/Text"));
        p.Do("click Canvas/TextHint/TextHint/Cancel");

        // With no free draw, the 100-gold draw is refused.
        p.Do("send GameData Show_Magic", "click " + Card, "wait 4");
        Assert.Contains("Not enough coins", p.Do("show Canvas/TextHint/TextHint/Text"));
        // The 20-gem discount offer sends the player to the gem shop.
        p.Do("send GameData Close_Magic", "send GameData OpenDiscount", "click GameData/OneBtn");
        Assert.Contains("Canvas/Shopping/Money: shown", p.Do("show Canvas/Shopping/Money"));

        // No refusal spent anything or granted an item.
        Assert.Equal(10, p.SavedInt("cat1_coin_golds"));
        Assert.Equal(5, p.SavedInt("cat1_coin_money"));
        Assert.Equal(0, p.SavedInt("cat1_items_10"));
        Assert.Equal(0, p.SavedInt("cat1_items_59"));
        Assert.Equal(0, p.SavedInt("cat1_discount_onepay"));
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void ANewDayRestoresFreeDrawsAndRotatesTheDiscountsButTheGiftWaitsFourHours()
    {
        using Play p = new Play();
        // A magic stamp two days back and a discount stamp 50 hours back are both more than a day
        // old.
        NewGame(p, ("cat1_magic_count", 0), ("cat1_magic_time", Play.Stamp(DateTime.Today.AddDays(-2))), ("cat1_state_shit", 100),
            ("cat1_discount_one", 1), ("cat1_discount_two", 2), ("cat1_discount_onepay", 1), ("cat1_discount_twopay", 1),
            ("cat1_discount_time", Play.Stamp(DateTime.Now.AddHours(-50))));
        // The new day restores two free draws.
        Assert.Equal(2, p.SavedInt("cat1_magic_count"));
        // The discounts are redrawn as two different offers from 3 to 8, and both paid flags are
        // cleared.
        int one = p.SavedInt("cat1_discount_one"), two = p.SavedInt("cat1_discount_two");
        Assert.NotEqual(one, two);
        Assert.InRange(one, 3, 8);
        Assert.InRange(two, 3, 8);
        Assert.Equal(0, p.SavedInt("cat1_discount_onepay"));
        Assert.Equal(0, p.SavedInt("cat1_discount_twopay"));
        // The discount timer restarts within the last 24 hours.
        TimeSpan started = DateTime.Now - Runner.Object("GameData").GetComponent<GameRoot>().StampToDateTime(p.Saved("cat1_discount_time"));
        Assert.InRange(started, TimeSpan.Zero, TimeSpan.FromHours(24));

        // The gift was given just now: the box stays away, the cat free.
        p.Do("send GameData CloseSignReward", "wait 2");
        Assert.Contains("hidden", p.Do("show GiftBoxEffect/liwuhe"));
        // CatStateAnima stays 0.
        Assert.Equal(0, Runner.Object("GameData").GetComponent<CatController>().CatStateAnima);
        Assert.Empty(EngineLoop.Errors);
    }
}
