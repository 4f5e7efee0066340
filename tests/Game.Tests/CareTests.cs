/*
 * Drives the main game through the host's text commands and checks the cat's needs, rooms and
 * rewards in the saved prefs and on screen. Each test gets a fresh Play from Start, which marks
 * the four-hour gift as just taken, runs an optional setup and then NewGame, so every need starts
 * at 20 and gold and gems at 88888888. Play.Do runs the commands in order: click and tap press
 * things, send delivers a message to an object, anim sets an animator state, wait lets game time
 * pass and show prints an object's state for the asserts. Most tests end by checking that
 * EngineLoop.Errors stayed empty.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The cat's care in the main game - the save loaded, needs and wants, the room
// buttons, feeding, the litter box, the bath, sleep and potions, petting and the room objects.
public class CareTests
{
    /// <summary>
    /// The cat's path in the main scene. The tests read its animator state from show's output, as
    /// in "animator=gotowc".
    /// </summary>
    const string Cat = "MainGame/AllGameObject/Cat";
    const string Keting = "MainGame/AllGameObject/living_room/keting";

    // A stamp as the game saves it, minutes ago.
    static int Stamp(double minutesAgo)
    {
        // Subtracting the minutes puts the stamp in the past, so Stamp(10) is ten minutes before
        // now and Stamp(0) is now, in the local seconds the game writes.
        return Play.Stamp(DateTime.Now.AddMinutes(-minutesAgo));
    }

    // A new game whose four-hour gift was just taken (as a save from earlier has it), so the gift box
    // does not hold the cat while the care is played.
    static Play Start(Action setup = null)
    {
        Play p = new Play();
        // This key is written before NewGame so the load reads it. Setup runs after this line, so
        // it can add keys or overwrite this one.
        CryptoPrefs.SetInt("cat1_rewards_time", Stamp(0));
        setup?.Invoke();
        p.NewGame();
        return p;
    }

    // The whole bath: the soap over each of the 60 foam bubbles, then the shower over each.
    static string[] SoapAndRinse()
    {
        // Each Foam call gives 60 trigger commands, so the array holds 120, with every soap line
        // ahead of every shower line.
        return Play.Foam("zaojin").Concat(Play.Foam("huasa")).ToArray();
    }

    [Fact]
    public void LoadingTheSaveShowsItAndTakesOffTheTimeAway()
    {
        using Play p = Start(() => CryptoPrefs.SetInt("cat1_offline_time", Stamp(10)));
        // Ten minutes away at the offline rates: play, eat and shit -1 a minute, bathe held, sleep +1.
        Assert.Equal(10, p.SavedInt("cat1_state_play"));
        Assert.Equal(10, p.SavedInt("cat1_state_eat"));
        Assert.Equal(10, p.SavedInt("cat1_state_shit"));
        // Worked from the start of 20: play, eat and shit 20 - 10 = 10, bathe stays at 20, sleep
        // 20 + 10 = 30.
        Assert.Equal(20, p.SavedInt("cat1_state_bathe"));
        Assert.Equal(30, p.SavedInt("cat1_state_sleep"));
        Assert.Contains("text=\"10%\"", p.Do("show Canvas/MainUI/eat/value"));
        Assert.Contains("text=\"30%\"", p.Do("show Canvas/MainUI/sleep/value"));
        Assert.Contains("text=\"1\"", p.Do("show Canvas/MainUI/head/lv"));
        Assert.Contains("fill=0.1", p.Do("show Canvas/MainUI/head/exp"));
        Assert.Contains("text=\"88888888\"", p.Do("show Canvas/MainUI/gold/Text"));
        Assert.Contains("text=\"88888888\"", p.Do("show Canvas/MainUI/money/Text"));
        // Loading also fills the toy bar, so its content holds at least one slot once the game is
        // up.
        Assert.True(Runner.Object("Canvas/toolbar/plays/Viewport/Content").transform.childCount > 0);
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void NeedsFallEachMinuteAndTheWantBubbleLeadsToItsRoom()
    {
        using Play p = Start();
        // Sixty-one seconds take one minute's fall, 20 to 19 for each need. The want bubble is
        // read only after PlayIdle1 has been sent to the cat.
        p.Do("wait 61", "send " + Cat + " PlayIdle1");
        foreach (string need in new[] { "play", "eat", "sleep", "bathe", "shit" })
            Assert.Equal(19, p.SavedInt("cat1_state_" + need));
        // All are below 20; the toilet comes first.
        Assert.Contains("shown", p.Do("show " + Cat + "/catwant/state2"));
        Assert.Contains("hidden", p.Do("show " + Cat + "/catwant/state1"));
        // Tapping the toilet icon switches to bath_room, and a second later the cat is walking
        // there.
        p.Do("tap state2", "wait 1");
        Assert.Contains("shown", p.Do("show MainGame/AllGameObject/bath_room"));
        Assert.Contains("animator=gotowc", p.Do("show " + Cat));
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void AsleepTheSleepNeedRisesWhilePlayAndBatheHold()
    {
        using Play p = Start();
        // The sleep button opens the bedroom and tapping sleep_lighting puts the cat to bed before
        // the minute starts.
        p.Do("click Canvas/MainUI/sleep", "tap sleep_lighting", "wait 61");
        // Asleep for one minute: sleep goes 20 + 3 = 23, play and bathe stay at 20, and eat and
        // shit still fall by one to 19.
        Assert.Equal(23, p.SavedInt("cat1_state_sleep"));
        Assert.Equal(20, p.SavedInt("cat1_state_play"));
        Assert.Equal(20, p.SavedInt("cat1_state_bathe"));
        Assert.Equal(19, p.SavedInt("cat1_state_eat"));
        Assert.Equal(19, p.SavedInt("cat1_state_shit"));
    }

    [Fact]
    public void ExpPastTheLevelsMarkLevelsUpOncePerRiseAndPaysTheLevelReward()
    {
        using Play p = Start();
        // Four needs rise by 80 each: 100 exp makes level 2, then 150 more level 3; 150 left is short of 210.
        p.Do("send GameData FuYuanPotion", "wait 0.1");
        Assert.Equal(3, p.SavedInt("cat1_property_level"));
        Assert.Equal(150, p.SavedInt("cat1_property_exp"));
        Assert.Contains("text=\"3\"", p.Do("show Canvas/MainUI/head/lv"));
        Assert.Contains("animator=Action41", p.Do("show " + Cat));
        int gold = p.SavedInt("cat1_coin_golds");
        // The level panel shows only after Action41 and Action41a are sent to the cat.
        p.Do("send " + Cat + " Action41", "send " + Cat + " Action41a");
        Assert.Contains("shown", p.Do("show Canvas/LevelUp/level_bg"));
        // The level reward is paid on closing, not on showing: gold read before CloseEffect must
        // rise by exactly 50.
        p.Do("send GameData CloseEffect");
        Assert.Equal(gold + 50, p.SavedInt("cat1_coin_golds"));
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void RoomButtonsSwitchRoomsAndBelow20TakeTheCatToTheTubAndTheLitterBox()
    {
        using Play p = Start();
        (string button, string room, string arrow)[] rooms = {
            ("eat", "eat_room", "eat"), ("sleep", "sleep_room", "sleep"), ("bathe", "bath_room", "bathe"),
            ("shit", "bath_room", "shit"), ("play", "living_room", "play") };
        // The bath and the litter box share bath_room, so the shit button shows that room and
        // lights its own arrow. Play comes last, so the loop ends in the living room.
        foreach (var (button, room, arrow) in rooms)
        {
            p.Do("click Canvas/MainUI/" + button);
            Assert.Contains("shown", p.Do("show MainGame/AllGameObject/" + room));
            Assert.Contains("shown", p.Do("show Canvas/MainUI/" + arrow + "/select"));
            // Each bar still shows 20% because no minute has passed.
            Assert.Contains("text=\"20%\"", p.Do("show Canvas/MainUI/" + button + "/value"));
        }
        // At exactly 20 the bathe button only changes the room, and the tub panel stays shut.
        Assert.Contains("hidden", p.Do("show Canvas/batheroom"));

        // After the minute bathe is 19, below 20, so the same button now opens the tub panel.
        p.Do("wait 61", "send " + Cat + " PlayIdle1", "click Canvas/MainUI/bathe");
        Assert.Contains("shown", p.Do("show Canvas/batheroom"));
        // BatheToWC and 3.5 seconds leave the tub. With shit also at 19, the shit button sends the
        // cat to the litter box.
        p.Do("send GameData BatheToWC", "wait 3.5", "click Canvas/MainUI/shit", "wait 0.1");
        Assert.Contains("animator=gotowc", p.Do("show " + Cat));
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void FeedingSpendsOneFoodAndRaisesEatByItsHunger()
    {
        using Play p = Start();
        // PayFood on the food shop's first item buys one cat food, kept as item 10.
        p.Do("send GameData GoToFoodShop", "send Canvas/Shopping/Food/food_1 PayFood", "send GameData CloseSignReward");
        Assert.Equal(1, p.SavedInt("cat1_items_10"));
        // The first clone in the food bar is the bought food. Choosing it spends the food at once,
        // before the cat eats.
        p.Do("click Canvas/MainUI/eat", "send \"Canvas/toolbar/foods/Viewport/Content/food_item_(Clone)\" SelectFood");
        Assert.Equal(0, p.SavedInt("cat1_items_10"));
        // The first 3.5 seconds bring the cat into eatting. The next 3.5 finish the meal: eat goes
        // 20 + 20 = 40 and task type 1 counts.
        p.Do("wait 3.5");
        Assert.Contains("animator=eatting", p.Do("show " + Cat));
        p.Do("wait 3.5");
        Assert.Equal(40, p.SavedInt("cat1_state_eat")); // cat food: hunger 20
        Assert.True(p.SavedInt("cat1_task_type1_count") > 0);

        // A full cat refuses, then goes back to the want it had (here the bath).
        GameRoot root = Runner.Object("GameData").GetComponent<GameRoot>();
        // Setting GameRoot's fields directly makes the cat full and leaves bathe as its only need
        // below 20, without waiting for minutes to pass.
        root.Cat_Eat_Value = 100;
        root.Cat_Bathe_Value = 10;
        // A second food is bought so the refusal comes from fullness and not from an empty bar.
        // Ten seconds pass before the animator is read.
        p.Do("send GameData GoToFoodShop", "send Canvas/Shopping/Food/food_1 PayFood", "send GameData CloseSignReward", "wait 10");
        Assert.Contains("animator=wantbatch", p.Do("show " + Cat));
        p.Do("click Canvas/MainUI/eat", "send \"Canvas/toolbar/foods/Viewport/Content/food_item_(Clone)\" SelectFood");
        Assert.Contains("animator=nottoeat", p.Do("show " + Cat));
        p.Do("wait 5");
        Assert.Contains("animator=wantbatch", p.Do("show " + Cat));
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void TheLitterBoxTakesShitTo100AndRefusesANearlyFullCat()
    {
        using Play p = Start();
        // The shit button opens bath_room and wc_door starts the visit. Thirteen seconds later it
        // is over.
        p.Do("click Canvas/MainUI/shit", "tap wc_door", "wait 13");
        // The visit lifts shit to 100 and gives 80 exp, the same as the rise from 20 to 100.
        Assert.Equal(100, p.SavedInt("cat1_state_shit"));
        Assert.Equal(80, p.SavedInt("cat1_property_exp"));
        // Twelve more seconds stay inside the first minute, so shit is still 100 and tapping
        // maoshapen gets the refusal.
        p.Do("wait 12", "tap maoshapen");
        Assert.Contains("animator=nottoeat", p.Do("show " + Cat));
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void AFullSoapAndRinseTakesBatheTo100AndPaysTheBatheReward()
    {
        using Play p = Start();
        int gold = p.SavedInt("cat1_coin_golds");
        // At 20 the bathe button only changes the room, so tapping yupen is what opens the tub
        // panel here.
        p.Do("click Canvas/MainUI/bathe", "tap yupen");
        Assert.Contains("shown", p.Do("show Canvas/batheroom"));
        p.Do(SoapAndRinse());
        // Five seconds after the last rinse the bath is scored. Bathe reaches 100, task type 3
        // counts once, gold rises by 3 to 7 and the bath time is stamped.
        p.Do("wait 5");
        Assert.Equal(100, p.SavedInt("cat1_state_bathe"));
        Assert.Equal(1, p.SavedInt("cat1_task_type3_count"));
        Assert.InRange(p.SavedInt("cat1_coin_golds") - gold, 3, 7);
        Assert.NotEqual(0, p.SavedInt("cat1_bathe_time"));
        // BatheToWC and 3.5 seconds close the tub panel and bring the main UI back.
        p.Do("send GameData BatheToWC", "wait 3.5");
        Assert.Contains("hidden", p.Do("show Canvas/batheroom"));
        Assert.Contains("shown", p.Do("show Canvas/MainUI"));
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void TheCatSleepsWakesAndTheEnergyPotionFillsSleepForFiveGems()
    {
        using Play p = Start();
        // Going to bed shows the sleep overlay and counts task type 4 straight away.
        p.Do("click Canvas/MainUI/sleep", "tap sleep_lighting", "wait 1");
        Assert.Contains("shown", p.Do("show Canvas/MainUI/SleepBG"));
        Assert.Equal(1, p.SavedInt("cat1_task_type4_count"));
        // The anim command sets the cat to sleepidle. Twenty-two seconds in bed is under a minute,
        // so sleep is still 20, not below it, and the tap wakes the cat.
        p.Do("anim " + Cat + " sleepidle", "wait 21");
        p.Do("tap sleep_lighting");
        Assert.Contains("animator=endsleep", p.Do("show " + Cat));
        Assert.Contains("hidden", p.Do("show Canvas/MainUI/SleepBG"));
        // Once the 8.5-second wake-up is over, the potion costs exactly 5 gems and sets sleep to
        // 100.
        p.Do("wait 8.5");
        int gems = p.SavedInt("cat1_coin_money");
        p.Do("send GameData NengLiangPotion", "wait 5");
        Assert.Equal(gems - 5, p.SavedInt("cat1_coin_money"));
        Assert.Equal(100, p.SavedInt("cat1_state_sleep"));
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void PotionsAreRefusedWhenGemsAreShort()
    {
        using Play p = Start();
        // The gem count is cut directly in the save that the game reads. FuYuanPotion is refused
        // at 9, so neither gems nor eat move.
        CryptoPrefs.SetInt("cat1_coin_money", 9);
        p.Do("send GameData FuYuanPotion");
        Assert.Equal(9, p.SavedInt("cat1_coin_money"));
        Assert.Equal(20, p.SavedInt("cat1_state_eat"));
        // At 4 gems NengLiangPotion1 is refused as well, and the gem shop is opened instead.
        CryptoPrefs.SetInt("cat1_coin_money", 4);
        p.Do("send GameData NengLiangPotion1", "wait 2");
        Assert.Equal(4, p.SavedInt("cat1_coin_money"));
        Assert.Equal(20, p.SavedInt("cat1_state_sleep"));
        Assert.Contains("shown", p.Do("show Canvas/Shopping/Money"));
    }

    [Fact]
    public void BelowTwentySleepTheCatWillNotGetUp()
    {
        using Play p = Start();
        // The litter box first lifts shit to 100, because below 20 shit the cat refuses the bed
        // (next test). The minute then takes sleep from 20 to 19.
        p.Do("click Canvas/MainUI/shit", "tap wc_door", "wait 61", "send " + Cat + " PlayIdle1");
        Assert.Equal(19, p.SavedInt("cat1_state_sleep"));
        // At 19, below 20, the wake tap gets nogetup and a hint instead of waking the cat.
        p.Do("click Canvas/MainUI/sleep", "tap sleep_lighting", "anim " + Cat + " sleepidle", "wait 8", "tap sleep_lighting");
        Assert.Contains("animator=nogetup", p.Do("show " + Cat));
        Assert.Contains("shown", p.Do("show Canvas/Hint"));
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void BelowTwentyShitTheCatRefusesFoodBedAndSofa()
    {
        using Play p = Start();
        // Food is bought first so the later refusal is not caused by an empty bar. The item count
        // staying at 1 shows that nothing was spent.
        p.Do("send GameData GoToFoodShop", "send Canvas/Shopping/Food/food_1 PayFood", "send GameData CloseSignReward");
        p.Do("wait 61", "send " + Cat + " PlayIdle1");
        Assert.Equal(19, p.SavedInt("cat1_state_shit"));
        p.Do("click Canvas/MainUI/eat", "send \"Canvas/toolbar/foods/Viewport/Content/food_item_(Clone)\" SelectFood");
        Assert.Equal(1, p.SavedInt("cat1_items_10"));
        Assert.Contains("animator=nottoeat", p.Do("show " + Cat));
        // The bed is refused too: task 4 does not count and the sleep overlay stays hidden.
        p.Do("click Canvas/MainUI/sleep", "tap sleep_lighting");
        Assert.Equal(0, p.SavedInt("cat1_task_type4_count"));
        Assert.Contains("hidden", p.Do("show Canvas/MainUI/SleepBG"));
        // After PlayIdle1, tapping the living room's shafa gets the same refusal.
        p.Do("send " + Cat + " PlayIdle1", "click Canvas/MainUI/play", "tap shafa", "wait 0.5");
        Assert.Contains("animator=nottoeat", p.Do("show " + Cat));
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void PettingPlaysTheTouchAndCountsTaskSix()
    {
        using Play p = Start();
        // Tapping BrowBox starts the head touch and counts task 6 once.
        p.Do("tap BrowBox");
        Assert.Contains("animator=touchhead", p.Do("show " + Cat));
        Assert.Equal(1, p.SavedInt("cat1_task_type6_count"));
        p.Do("tap cat_tail");
        Assert.Equal(1, p.SavedInt("cat1_task_type6_count")); // still in the first touch
        // TouchEndToIdle ends the first touch, so the next tail tap starts a new one and the count
        // goes from 1 to 2.
        p.Do("send " + Cat + " TouchEndToIdle", "tap cat_tail");
        Assert.Contains("animator=touchtail", p.Do("show " + Cat));
        Assert.Equal(2, p.SavedInt("cat1_task_type6_count"));
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void TheFishTankPaysOnceThenWaitsOutItsCooldown()
    {
        using Play p = Start();
        int gold = p.SavedInt("cat1_coin_golds");
        // One tap pays 3 to 7 gold and spawns coin objects under showgold.
        p.Do("tap Fish_Animation");
        int paid = p.SavedInt("cat1_coin_golds");
        Assert.InRange(paid - gold, 3, 7);
        Transform coins = Runner.Object("MainGame/AllGameObject/living_room/showgold").transform;
        Assert.True(coins.childCount > 0);
        p.Do("wait 2");
        Assert.Equal(0, coins.childCount); // the coins flew and went
        // With the tank's animator back in idle, the second tap still pays nothing because the
        // cooldown holds.
        p.Do("anim " + Keting + "/Fish_Animation idle", "tap Fish_Animation");
        Assert.Equal(paid, p.SavedInt("cat1_coin_golds"));
        // Half an hour later it pays again, here tapped from the sofa.
        CryptoPrefs.SetInt("cat1_fish_time", Stamp(31));
        // The fish stamp was moved to 31 minutes ago, past the half-hour. Tapping shafa makes the
        // cat jump up.
        p.Do("anim " + Keting + "/Fish_Animation idle", "tap shafa", "wait 0.5");
        Assert.Contains("animator=jumpup", p.Do("show " + Cat));
        int sofa = p.SavedInt("cat1_coin_golds");
        Assert.InRange(sofa - paid, 10, 30); // the sofa pays its reward (row 49) too
        // With the cat in sofaidle, a tap on the tank pays 3 to 7 more.
        p.Do("anim " + Cat + " sofaidle", "tap Fish_Animation");
        Assert.InRange(p.SavedInt("cat1_coin_golds") - sofa, 3, 7);
        // Tapping jumpdown takes the cat off the sofa, ready for the sofa's second visit.
        p.Do("tap jumpdown", "wait 2");
        Assert.Contains("animator=jumpdown", p.Do("show " + Cat));
        int before = p.SavedInt("cat1_coin_golds");
        p.Do("send " + Cat + " PlayIdle1", "tap shafa", "wait 0.5");
        Assert.Equal(before, p.SavedInt("cat1_coin_golds")); // and then waits out its two hours
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void RoomObjectsPlayAndPayTheirRewards()
    {
        using Play p = Start();
        int gold = p.SavedInt("cat1_coin_golds");
        // Tapping lvflower plays its Flower animation. The pay comes with the Touched message,
        // which also stamps the flower time.
        p.Do("tap lvflower");
        Assert.Contains("animator=Flower", p.Do("show " + Keting + "/lvflower"));
        p.Do("send " + Keting + "/lvflower Touched");
        Assert.InRange(p.SavedInt("cat1_coin_golds") - gold, 3, 7);
        Assert.NotEqual(0, p.SavedInt("cat1_flower_time"));

        // PlayIdle1 is sent to the cat before each object. WatchTV sent to the cat switches the
        // TV's animator to tvding1.
        p.Do("send " + Cat + " PlayIdle1", "tap tv_keting", "send " + Cat + " WatchTV");
        Assert.Contains("animator=tvding1", p.Do("show " + Keting + "/tv_keting"));
        p.Do("send " + Cat + " PlayIdle1", "tap game_machines");
        Assert.Contains("shown", p.Do("show Canvas/LittleGame"));
        p.Do("send GameData CloseSignReward");

        // In the eat room, IceDownDoor starts PlayIce. Action71Get and CloseEffect then give one
        // or two of item 11 and stamp the icebox time.
        p.Do("click Canvas/MainUI/eat", "tap IceDownDoor");
        Assert.Contains("animator=PlayIce", p.Do("show " + Cat));
        p.Do("send " + Cat + " Action71Get", "send GameData CloseEffect");
        Assert.InRange(p.SavedInt("cat1_items_11"), 1, 2);
        Assert.NotEqual(0, p.SavedInt("cat1_icebox_time"));

        // In the sleep room, tapping naozhong plays naozhongding on it.
        p.Do("send " + Cat + " PlayIdle1", "click Canvas/MainUI/sleep", "tap naozhong");
        Assert.Contains("animator=naozhongding", p.Do("show MainGame/AllGameObject/sleep_room/woshi/naozhong"));
        Assert.Empty(EngineLoop.Errors);
    }
}
