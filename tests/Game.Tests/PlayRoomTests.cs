/*
 * Drives the play room, the wardrobe, the jigsaw and the photo through Play's host commands, each
 * test on a fresh save from NewGame with gold and gems at 88888888 and needs at 20. Items are
 * bought through the shop panels, and results are read back from saved keys, shown UI and
 * component fields. The jigsaw tests share Piece, which reads which slot a tray piece belongs to
 * from its sprite name, and Drop, which drags that piece onto a slot and then fires the slot's
 * trigger with it.
 */
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The play room and its toys, the wardrobe, the jigsaw and the photo.
public class PlayRoomTests
{
    const string FirstToy = "Canvas/toolbar/plays/Viewport/Content/toy_item_(Clone)";
    /// <summary>
    /// The opening quote keeps the space in "Fitting Room" inside one argument. Callers close it
    /// after a #n suffix that picks among the same-named clones, as "#2\"" for the straw hat.
    /// </summary>
    const string Hats = "\"Canvas/Fitting Room/ClothMove/hat/Viewport/Content/Cloth(Clone)";

    [Fact]
    public void BallFromTheToyBarIsBoughtThrownTouchedAndRaisesPlay()
    {
        using Play p = new Play();
        p.NewGame();
        // Tapping door goes to the play room. With no ball owned, the toy slot opens the shop
        // instead of throwing.
        p.Do("tap door", "wait 2", "send " + FirstToy + " SelectToy");
        Assert.Contains("shown", p.Do("show Canvas/Shopping"));
        // Buying the toy tab's food_1 gives one ball, item 53, and the slot's counter then shows
        // 1.
        p.Do("send Canvas/Shopping/Toy/food_1 PayFood", "send GameData Close_Magic");
        Assert.Equal(1, p.SavedInt("cat1_items_53"));
        Assert.Contains("text=\"1\"", p.Do("show " + FirstToy + "/toy_count"));

        // With one ball owned, the slot throws it: the item is spent, task 5 counts, and the ball
        // does not roll until it is tapped.
        p.Do("send " + FirstToy + " SelectToy", "wait 8");
        Assert.Equal(0, p.SavedInt("cat1_items_53"));
        Assert.Equal(1, p.SavedInt("cat1_task_type5_count"));
        GameObject ball = Runner.Object("AllGameObject/play_room/youlechang/ball");
        Assert.False(ball.GetComponent<ballrotate>().enabled);
        p.Do("tap ball", "wait 1");
        Assert.True(ball.GetComponent<ballrotate>().enabled);
        Assert.NotEqual(Quaternion.identity, ball.transform.localRotation);
        // The trigger fires the cat's contact with the ball and counts one touch.
        p.Do("trigger AllGameObject/Cat ball");
        Assert.Equal(1, Runner.Object("GameData").GetComponent<CatController>().CatTouchBall);
        // Not hit back, the ball flies out past the far side and the game ends.
        p.Do("wait 8");
        Assert.False(ball.activeSelf);
        // Play rises 20 + 15 when the game ends.
        Assert.Equal(20 + 15, p.SavedInt("cat1_state_play"));
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void WardrobeUnlocksWearsAndDressesBothCats()
    {
        using Play p = new Play();
        p.NewGame();
        p.Do("send \"Canvas/Fitting Room\" ShowFittingRoom", "click Canvas/Fitting Room/FitItem2");
        Assert.Contains("shown", p.Do("show Canvas/Fitting Room/ClothMove/hat"));
        // The straw hat (level 2) is locked on a new save: unlocked for gems, then worn.
        p.Do("send " + Hats + "#2\" GetCloth");
        // The locked hat asks 21 gems. BuyUnLock sets colth_2_2 to 1 and leaves 88888888 - 21
        // gems.
        Assert.Contains("text=\"21\"", p.Do("show Canvas/UnlockHint/Text"));
        p.Do("send GameData BuyUnLock");
        Assert.Equal(1, p.SavedInt("cat1_colth_2_2"));
        Assert.Equal(88888888 - 21, p.SavedInt("cat1_coin_money"));
        // The second GetCloth wears the hat (clothon_2 becomes 1), and dragging ModelRotate by 30,
        // 0 turns the model away from identity.
        p.Do("send " + Hats + "#2\" GetCloth", "drag \"Canvas/Fitting Room/ModelRotate\" 30 0");
        Assert.Equal(1, p.SavedInt("cat1_clothon_2"));
        Assert.Contains("shown", p.Do("show Fit/FitCat/Hats1"));
        Assert.NotEqual(Quaternion.identity, Runner.Object("Fit/FitCat").transform.localRotation);

        // Closing puts the outfit on the main cat and hides the fitting model.
        p.Do("send \"Canvas/Fitting Room\" CloseFittingRoom");
        Assert.Contains("shown", p.Do("show AllGameObject/Cat/Hats1"));
        Assert.Contains("hidden", p.Do("show MainGame/Fit"));
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void NinePiecesFinishThePictureAndTheRewardIsPaidOnClose()
    {
        using Play p = new Play();
        p.NewGame();
        p.Do("tap GoToJigsaw");
        // Each piece k is dropped on the slot its sprite names, so all nine land.
        for (int k = 1; k <= 9; k++) Drop(p, k, Piece(p, k));
        Assert.Equal(1, p.SavedInt("cat1_task_type2_count"));
        Assert.Contains("shown", p.Do("show Canvas/Jigsaw/Jigsaw/ToNext/Finish"));
        Assert.Contains("shown", p.Do("show Canvas/Jigsaw/Jigsaw/ToNext/Next"));

        p.Do("send GameData GotOneFinish");
        Assert.Contains("sprite=Jigsaw/cat_", p.Do("show Canvas/Jigsaw/1"));
        // FinishGotReward and CloseEffect pay 20 gold and 10 play. Three seconds later the jigsaw
        // panel is shut.
        p.Do("send GameData FinishGotReward", "send GameData CloseEffect", "wait 3");
        Assert.Equal(88888888 + 20, p.SavedInt("cat1_coin_golds"));
        Assert.Equal(20 + 10, p.SavedInt("cat1_state_play"));
        Assert.Contains("hidden", p.Do("show Canvas/Jigsaw"));
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void PhotoIsTakenShownAndSavedUnderTheActivitysPicturePath()
    {
        // A new folder for each run. The finally block removes it even when an assert fails.
        string dir = Path.Combine(Path.GetTempPath(), "catphotos-" + System.Guid.NewGuid().ToString("N"));
        try
        {
            using Play p = new Play();
            p.NewGame();
            // PicturePath sent to Canvas sets the photo folder. Photo3 takes a photo, and 0.1
            // seconds let it show.
            p.Do("send Canvas PicturePath " + dir, "send GameData Photo3", "wait 0.1");
            Assert.Contains("shown", p.Do("show Canvas/Photo"));
            // The first save sets photo_id to 1 and writes CatPhoto1.png in that folder.
            p.Do("send GameData SavePhoto");
            Assert.Equal(1, p.SavedInt("cat1_photo_id"));
            Assert.True(File.Exists(Path.Combine(dir, "CatPhoto1.png")));
            p.Do("send GameData ClosePhoto");
            Assert.Contains("hidden", p.Do("show Canvas/Photo"));
            Assert.Empty(EngineLoop.Errors);
        }
        finally { if (Directory.Exists(dir)) Directory.Delete(dir, true); }
    }

    [Fact]
    public void AWrongSlotSendsThePieceBack()
    {
        using Play p = new Play();
        p.NewGame();
        p.Do("tap GoToJigsaw");
        int id = Piece(p, 1);
        // (id + 1) % 9 is always another slot: id 4 gives slot 5, and id 8 wraps to 0.
        Drop(p, 1, (id + 1) % 9);
        // A miss sends the piece back to its tray spot, (-674, -256), and it stays draggable. The
        // right slot then turns UGUIDrag off and locks it.
        Assert.Equal(new Vector3(-674, -256, 0), Runner.Object("Canvas/Jigsaw/0").transform.localPosition);
        Assert.True(Runner.Object("Canvas/Jigsaw/0").GetComponent<UGUIDrag>().enabled);
        Drop(p, 1, id);
        Assert.False(Runner.Object("Canvas/Jigsaw/0").GetComponent<UGUIDrag>().enabled);
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void NotEnoughCoinsRefuseTheToy()
    {
        using Play p = new Play();
        p.NewGame();
        // At 49 coins PayFood changes neither the item nor the gold, and a hint explains why.
        CryptoPrefs.SetInt("cat1_coin_golds", 49);
        p.Do("tap door", "wait 2", "send " + FirstToy + " SelectToy", "send Canvas/Shopping/Toy/food_1 PayFood");
        Assert.Equal(0, p.SavedInt("cat1_items_53"));
        Assert.Equal(49, p.SavedInt("cat1_coin_golds"));
        Assert.Contains("Not enough coins", p.Do("show Canvas/TextHint/TextHint/Text"));
        // With none owned the slot only opens the shop again.
        p.Do("send " + FirstToy + " SelectToy");
        // CatStateAnima stays 0, so the cat was not set playing.
        Assert.Equal(0, Runner.Object("GameData").GetComponent<CatController>().CatStateAnima);
    }

    static int Piece(Play p, int k)
    {
        // A sprite such as "Jigsaw/cat_3" gives 3: the lazy \w+? stops at the first underscore
        // followed by one digit. With no match the group is empty and int.Parse throws
        // FormatException.
        return int.Parse(Regex.Match(p.Do("show Canvas/Jigsaw/0#" + k), "sprite=Jigsaw/\\w+?_(\\d)").Groups[1].Value);
    }

    // Drags the k-th piece from the tray onto a slot, where the slot's trigger meets it.
    static void Drop(Play p, int k, int slot)
    {
        // The tray spot is (-674, -256), so the drag is the slot's position minus that spot: a
        // slot at (100, 50) needs a drag of 774, 306. InvariantCulture keeps the decimal point a
        // dot on any machine.
        Vector3 at = Runner.Object("Canvas/Jigsaw/Jigsaw/jigsaw_" + slot).transform.localPosition;
        string dx = (at.x + 674).ToString(System.Globalization.CultureInfo.InvariantCulture);
        string dy = (at.y + 256).ToString(System.Globalization.CultureInfo.InvariantCulture);
        // The drag only moves the piece. The trigger line then fires the slot's trigger with that
        // piece.
        p.Do("drag Canvas/Jigsaw/0#" + k + " " + dx + " " + dy, "trigger Canvas/Jigsaw/Jigsaw/jigsaw_" + slot + " Canvas/Jigsaw/0#" + k);
    }
}
