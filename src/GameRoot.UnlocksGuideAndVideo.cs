/*
 * Handles the game's button events for unlocking goods, buying potions, sharing and rating, the
 * new-player guide, video prompts, rotating suspended-ad icons, stat decay while paused, and the
 * trampoline and swing scenes. Most handlers find UI nodes under UIRoot by path, check and write
 * the coin balance in the CryptoPrefs key "cat1_coin_money", call SyncCoins and play a sound
 * through the AudioController on _GameData. BuyUnLockGoods must run before BuyUnLock, which reads
 * the price, id and type it stores. Guide progress is split between the persisted
 * "cat1_newplay_step" stage and the in-memory GuideStep sub-step, which taps or delayed Invoke
 * calls advance.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public partial class GameRoot : MonoBehaviour
{
    //ui and event
    //Unlock goods
    public void BuyUnLockGoods(int price,int itemid,int unlocktype = 0)
    {
        // The type stored here decides in BuyUnLock whether the item goes to the prop buffer (0)
        // or is saved as clothing (any other value). The hint and the stored fields are set the
        // same way for either type.
        UnLockType = unlocktype;
        if (UnLockType == 0)
        {
            UIRoot.Find("UnlockHint").gameObject.SetActive(true);
            UIRoot.Find("UnlockHint/Text").GetComponent<Text>().text = price.ToString();
            // UnLockMoney and UnLockId keep these values until the next BuyUnLockGoods call, so
            // BuyUnLock relies on this method having run first.
            UnLockMoney = price;
            UnLockId = itemid;
        }
        else
        {
            UIRoot.Find("UnlockHint").gameObject.SetActive(true);
            UIRoot.Find("UnlockHint/Text").GetComponent<Text>().text = price.ToString();
            UnLockMoney = price;
            UnLockId = itemid;
        }
    }

    public void BuyUnLock()
    {
        // The check compares against the stored price. For example, 50 coins and an UnLockMoney of
        // 30 complete the purchase and leave 20, while 20 coins show the shortage hint instead.
        if (CryptoPrefs.GetInt("cat1_coin_money", 0) >= UnLockMoney)
        {
            if(UnLockType == 0)
            {
                // Type 0 queues one unit of the item in Got_Prop_Buffer in "id&count" form, so
                // item 12 becomes "12&1".
                Got_Prop_Buffer.Add(UnLockId + "&" + 1);
                CryptoPrefs.SetInt("cat1_coin_money", CryptoPrefs.GetInt("cat1_coin_money", 0) - UnLockMoney);
                SyncCoins();
                _GameData.GetComponent<ShowEffect>().ShowEffects(1, UnLockId, 1);
            }
            else
            {
                CryptoPrefs.SetInt("cat1_coin_money", CryptoPrefs.GetInt("cat1_coin_money", 0) - UnLockMoney);
                // Any other type marks the clothing as owned under a per-type, per-item key, so
                // type 2 and id 5 write "cat1_colth_2_5" = 1. SyncCloth is then called on the
                // fitting room.
                CryptoPrefs.SetInt("cat1_colth_" + UnLockType + "_" + UnLockId, 1);
                SyncCoins();
                UIRoot.Find("Fitting Room").GetComponent<FittingRoom>().SyncCloth();
            }
            // The hint closes on both outcomes. On success it closes after the sale, and on
            // failure it closes after StoneLess opens its prompt.
            CloseBuyUnLockGoods();
        }
        else
        {
            StoneLess();
            CloseBuyUnLockGoods();
        }
    }

    public void CloseBuyUnLockGoods()
    {
        UIRoot.Find("UnlockHint").gameObject.SetActive(false);
        // PlayGameSound(70, 5) is the call most buttons in this file make when pressed.
        _GameData.GetComponent<AudioController>().PlayGameSound(70, 5);
    }

    public void CloseShopGolds()
    {
        UIRoot.Find("BuyItemHint").gameObject.SetActive(false);
        _GameData.GetComponent<AudioController>().PlayGameSound(70, 5);
    }

    //Potion Butten
    //收费能量药
    public void NengLiangPotion1()
    {
        // The sound plays before the balance check, so a press with too few coins still clicks
        // before GoToStoneShop runs.
        _GameData.GetComponent<AudioController>().PlayGameSound(70, 5);
        // The potion costs a fixed 5 coins, so 12 coins leave 7 after the purchase.
        if (CryptoPrefs.GetInt("cat1_coin_money", 0) >= 5)
        {
            CryptoPrefs.SetInt("cat1_coin_money", CryptoPrefs.GetInt("cat1_coin_money", 0) - 5);

            // Passes the current sleep value, together with 100 and 4, to value_change, which
            // decides the resulting stat.
            value_change(Cat_Sleep_Value, 100, 4);
            // The potion animation starts only when the cat is idle. CatStateAnima is set to 100
            // and happyplayend is queued to run 3.5 seconds later.
            if (_GameData.GetComponent<AnimationController>().isIdle())
            {
                _GameData.GetComponent<CatController>().CatStateAnima = 100;//吸药水的状态id
                _GameData.GetComponent<AnimationController>().play("catlevel");
                Invoke("happyplayend", 3.5f);
            }
            // A cat in the sleepidle state is woken by the potion. This check is separate from the
            // idle check above.
            if (_GameData.GetComponent<AnimationController>().isStateOn("sleepidle"))
            {
                _GameData.GetComponent<CatController>().WakeUp();
            }
            SyncCoins();
        }
        else
        {
            GoToStoneShop();
        }

        // The Hint panel is closed whether the purchase succeeded or fell through to the stone
        // shop.
        if (UIRoot.Find("Hint").gameObject.activeSelf)
        {
            UIRoot.Find("Hint").gameObject.SetActive(false);
        }
    }
    //准备替换的能量药
    public void NengLiangPotion()
    {
        // Ignores the press unless CatStateAnima is 0, so a tap during the drinking state (100) or
        // any other state does nothing. Otherwise it follows the same path as NengLiangPotion1.
        if (_GameData.GetComponent<CatController>().CatStateAnima != 0)
        {
            return;
        }
        _GameData.GetComponent<AudioController>().PlayGameSound(70, 5);
        if (CryptoPrefs.GetInt("cat1_coin_money", 0) >= 5)
        {
            CryptoPrefs.SetInt("cat1_coin_money", CryptoPrefs.GetInt("cat1_coin_money", 0) - 5);

            value_change(Cat_Sleep_Value, 100, 4);
            if (_GameData.GetComponent<AnimationController>().isIdle())
            {
                _GameData.GetComponent<CatController>().CatStateAnima = 100;
                _GameData.GetComponent<AnimationController>().play("catlevel");
                Invoke("happyplayend", 3.5f);
            }
            if (_GameData.GetComponent<AnimationController>().isStateOn("sleepidle"))
            {
                _GameData.GetComponent<CatController>().WakeUp();
            }
            SyncCoins();
        }
        else
        {
            GoToStoneShop();
        }

        if (UIRoot.Find("Hint").gameObject.activeSelf)
        {
            UIRoot.Find("Hint").gameObject.SetActive(false);
        }
    }

    public void FuYuanPotion()
    {
        // Costs 10 coins and sets all five cat stats straight to 100. With fewer than 10 coins
        // nothing happens: no hint and no sound.
        if (CryptoPrefs.GetInt("cat1_coin_money", 0) >= 10)
        {
            CryptoPrefs.SetInt("cat1_coin_money", CryptoPrefs.GetInt("cat1_coin_money", 0) - 10);

            Cat_Sleep_Value = 100;
            Cat_Play_Value = 100;
            Cat_Eat_Value = 100;
            Cat_Shit_Value = 100;
            Cat_Bathe_Value = 100;
            SyncCoins();
        }
    }
    //show thanks tt
    public void ShowLittleGameReturn()
    {
        // The ReturnTT prefab is loaded and parented only once, guarded by fristGameReturn. Later
        // calls reuse the instance kept in GameReturn.
        if (!fristGameReturn)
        {
            GameReturn = Instantiate(Resources.Load("CanvasLoad/ReturnTT")) as GameObject;
            GameReturn.transform.SetParent(UIRoot.Find("ReturnTT").transform);
            GameReturn.name = "ReturnTT";
            GameReturn.transform.localScale = new Vector3(1, 1, 1);
            GameReturn.transform.localPosition = new Vector3(0, 0, 0);
            GameReturn.transform.localRotation = new Quaternion(0, 0, 0, 0);
            GameReturn.GetComponent<ReturnTTScript>().ShowReturnTT(IsChinese);
            fristGameReturn = true;
        }
        _GameData.GetComponent<AudioController>().PlayGameSound(70, 5);
        // Returns early when the panel is already open, so IsNativeLoaded is called only on the
        // press that opens it.
        if (UIRoot.Find("ReturnTT").gameObject.activeSelf)
        {
            return;
        }
        UIRoot.Find("ReturnTT").gameObject.SetActive(true);
        GamePay.GetInstance().IsNativeLoaded();
    }

    public void GetStepAD()
    {
        // Alternates between the two ad calls. StepAD 0 calls GetADOne and becomes 1, and StepAD 1
        // calls GetADTwo and becomes 0. Any other value does nothing.
        if (StepAD == 0)
        {
            GamePay.GetInstance().GetADOne();
            StepAD = 1;
        }
        else if (StepAD == 1)
        {
            GamePay.GetInstance().GetADTwo();
            StepAD = 0;
        }
    }

    // social button
    public void Share()
    {
        GamePay.GetInstance().Share();
        _GameData.GetComponent<AudioController>().PlayGameSound(70, 5);
    }
    public void Rate()
    {
        GamePay.GetInstance().RateGame();
        _GameData.GetComponent<AudioController>().PlayGameSound(70, 5);
    }
    public void FaceBook()
    {
        GamePay.GetInstance().ShowFaceBook();
        _GameData.GetComponent<AudioController>().PlayGameSound(70, 5);
    }

    public void ShowRate()
    {
        UIRoot.Find("Rate").gameObject.SetActive(true);
        // Refreshes the reward markers each time the panel opens. It hides the banner only if
        // IsBannerAD says it is showing, so CloseRate knows to bring it back.
        ShareOrRateReward();
        if (IsBannerAD)
        {
            GamePay.GetInstance().HideBannerAD();
            IsBannerAD = false;
        }
    }

    public void CloseRate()
    {
        UIRoot.Find("Rate").gameObject.SetActive(false);
        // MyShowToast shows the banner again, unless ads are turned off.
        if (!IsBannerAD)
        {
            GamePay.GetInstance().MyShowToast();
            IsBannerAD = true;
        }
        // Closing plays sound id 11, the same id the other close and return actions here use.
        _GameData.GetComponent<AudioController>().PlayGameSound(11, 5);
    }

    public void ShareOrRateReward()
    {
        // Each reward marker shows only while its key is absent, so once the share or rate key
        // exists the marker stays hidden. Only the key's presence is checked, not its value.
        if (CryptoPrefs.HasKey("cat1_share_reward"))
        {
            UIRoot.Find("Photo/reward").gameObject.SetActive(false);
        }
        else
        {
            UIRoot.Find("Photo/reward").gameObject.SetActive(true);
        }

        if (CryptoPrefs.HasKey("cat1_rate_reward"))
        {
            UIRoot.Find("Rate/reward").gameObject.SetActive(false);
        }
        else
        {
            UIRoot.Find("Rate/reward").gameObject.SetActive(true);
        }
    }

    public void GuideButten()
    {
        // Dispatches on the persisted guide stage. Each case hides the finger and point markers,
        // runs that stage's action and usually writes the next stage. Multi-tap stages count
        // through GuideStep first. Values outside 0 to 13 match no case and do nothing.
        switch (CryptoPrefs.GetInt("cat1_newplay_step", 0))
        {
            case 0:
                //点他的头->切换教学成猫叫声GuidePoint
				if (GuideStep == 0)
                {
                    FingerGuide.gameObject.SetActive(false);
                    GuidePoint.gameObject.SetActive(false);
                    _GameData.GetComponent<AnimationController>().play("touchhead");
                    _GameData.GetComponent<AudioController>().PlayGameSound(70, 5);
                    GuideStep = 101;
                    Invoke("GuideStepAdd", 6);
                }
                break;
            // Stage 1 replays the guided head-touch animation on every tap and does not advance
            // the stage here.
            case 1:
                FingerGuide.gameObject.SetActive(false);
                GuidePoint.gameObject.SetActive(false);
                _GameData.GetComponent<AudioController>().PlayGameSound(70, 5);
                _GameData.GetComponent<AnimationController>().play("guidetouchhead");
                break;
			case 2:
                //让他点食物图标->切换场景为吃饭场景看到食物GuidePoint
                FingerGuide.gameObject.SetActive(false);
                GuidePoint.gameObject.SetActive(false);
				// Stage 2 switches to the eating room and writes stage 3 at once.
				GoToEatingRoom ();
                ShowSelectState(1);
                _GameData.GetComponent<AudioController>().PlayGameSound(70, 5);
                CryptoPrefs.SetInt("cat1_newplay_step", 3);
                break;
            case 3:
                FingerGuide.gameObject.SetActive(false);
                GuidePoint.gameObject.SetActive(false);
                _GameData.GetComponent<AudioController>().PlayGameSound(70, 5);
				// Stage 3 takes four taps. Tap 0 raises the toolbar, tap 1 opens the food shop,
				// and tap 2 grants prop 10 and runs BuyFoodAnima(10). Tap 3 closes the magic
				// panel, writes stage 4 and resets GuideStep.
				if (GuideStep == 0)
				{
                    UIRoot.Find("toolbar").GetComponent<toolbarmove>().MoveUp();
                    GuideStep = 1;
				}
				else if (GuideStep == 1)
				{
					_GameData.GetComponent<GameRoot> ().GoToFoodShop ();//去商店购买食物
                    GuideStep = 2;
                }
                else if (GuideStep == 2)
                {
                    _GameData.GetComponent<GameRoot>().GotProps(10, 1);//引导完成送代金卷
                    UIRoot.Find("Shopping/Food/food_1").GetComponent<ShopFoodItem>().BuyFoodAnima(10);//免费引导代金卷购买10量
                    GuideStep = 3;
                }
                else if (GuideStep == 3)
                {
                    Close_Magic();
                    CryptoPrefs.SetInt("cat1_newplay_step", 4);
                    GuideStep = 0;
                }
                break;
            case 4:
                FingerGuide.gameObject.SetActive(false);
                GuidePoint.gameObject.SetActive(false);
                _GameData.GetComponent<AudioController>().PlayGameSound(70, 5);
                // Stage 4 finds the food item by its exact path, so an item named
                // food_item_(Clone) must already be in the toolbar content. Otherwise Find returns
                // null before GetComponent is called.
                UIRoot.Find("toolbar/foods/Viewport/Content/food_item_(Clone)").GetComponent<FoodItem>().GuidePutfood();
                CryptoPrefs.SetInt("cat1_newplay_step", 5);
                break;
			case 5:
                FingerGuide.gameObject.SetActive(false);
                GuidePoint.gameObject.SetActive(false);
                _GameData.GetComponent<AudioController>().PlayGameSound(70, 5);
                    // Stage 5 only plays the click and advances to 6.
                    CryptoPrefs.SetInt("cat1_newplay_step", 6);
				break;
			case 6:
                FingerGuide.gameObject.SetActive(false);
                GuidePoint.gameObject.SetActive(false);
				// Stage 6 moves the cat to the WC and writes stage 7.
				_GameData.GetComponent<CatController> ().PutCatToWC ();
                _GameData.GetComponent<AudioController>().PlayGameSound(70, 5);
                CryptoPrefs.SetInt("cat1_newplay_step", 7);
				break;
			case 7:
                FingerGuide.gameObject.SetActive(false);
                GuidePoint.gameObject.SetActive(false);
                //切视图与音乐->转盘切场景到洗澡场景GuidePoint
                GoToBathtub();
				MainGame.Find ("AllGameObject/Cat/cangying").gameObject.SetActive (false);//移除冒泡区域
                // Bubbles are cleared before the stage is written as 8, so the bathtub stage
                // starts without them.
                _GameData.GetComponent<CatController>().ClearAllPaoPao();
                _GameData.GetComponent<AudioController>().PlayGameSound(70, 5);
                CryptoPrefs.SetInt("cat1_newplay_step", 8);
				break;
			case 8:
                FingerGuide.gameObject.SetActive(false);
                GuidePoint.gameObject.SetActive(false);
                // Stage 8 advances only when GuideStep is 3, and this case never sets that value.
                // Until GuideStep reaches 3, taps here only hide the markers.
                if (GuideStep == 3)
                {
                    BatheToWC();
                    CryptoPrefs.SetInt("cat1_newplay_step", 9);
                    GuideStep = 0;
                    _GameData.GetComponent<AudioController>().PlayGameSound(11, 5);
                }
				break;
			case 9:
                FingerGuide.gameObject.SetActive(false);
                GuidePoint.gameObject.SetActive(false);
				GoToSleepRoom ();//去睡觉
                CryptoPrefs.SetInt("cat1_newplay_step", 10);
                _GameData.GetComponent<AudioController>().PlayGameSound(70, 5);
                // GuideStep is reset so stage 10 starts from its first tap.
                GuideStep = 0;
                break;
			case 10:
                //点击药水->小猫睡着了并已经是idle状态GuidePoint
                FingerGuide.gameObject.SetActive(false);
                GuidePoint.gameObject.SetActive(false);
                // Stage 10 takes two taps. Tap 0 calls catrest(2), sets the cat's idle loop state
                // and plays sound 7. Tap 1 calls catrest(1) and applies the energy-potion effects.
                if (GuideStep == 0)
                {
                    catrest(2);
                    _GameData.GetComponent<CatController>().CatStateAnima = 1;//小猫播放idle循环动作
                    _GameData.GetComponent<AudioController>().PlayGameSound(7, 5);
                    GuideStep = 1;
                }
                else if (GuideStep == 1)
                {
                    catrest(1);
                    _GameData.GetComponent<AudioController>().PlayGameSound(70, 5);
                    // Subtracts 5 coins directly, so 20 coins become 15.
                    CryptoPrefs.SetInt("cat1_coin_money", CryptoPrefs.GetInt("cat1_coin_money", 0) - 5);

                    value_change(Cat_Sleep_Value, 100, 4);
                    if (_GameData.GetComponent<AnimationController>().isIdle())
                    {
                        _GameData.GetComponent<CatController>().CatStateAnima = 100;
                        _GameData.GetComponent<AnimationController>().play("catlevel");
                        Invoke("happyplayend", 3.5f);
                    }
                    if (_GameData.GetComponent<AnimationController>().isStateOn("sleepidle"))
                    {
                        _GameData.GetComponent<CatController>().WakeUp();
                    }
                    SyncCoins();
                    // GuideStep 2 matches neither branch, so further taps in this stage do nothing
                    // until GuideStepAdd, 15 seconds later, moves the stage to 11 and resets
                    // GuideStep.
                    GuideStep = 2;
                    //此时药剂过期灰掉变暗
                    UIRoot.Find("Guides/potion1").gameObject.SetActive(false);
                    Invoke("GuideStepAdd", 15f);
                }
                break;
			case 11:
                FingerGuide.gameObject.SetActive(false);
                GuidePoint.gameObject.SetActive(false);
                // Stage 11 returns to the living room and writes stage 12.
                GoToLivingRoom();
                _GameData.GetComponent<AudioController>().PlayGameSound(70, 5);
                CryptoPrefs.SetInt("cat1_newplay_step", 12);
                    break;
			case 12:
                    //点击游乐场入口->切换场景到游乐场GuidePoint
                    FingerGuide.gameObject.SetActive(false);
                    GuidePoint.gameObject.SetActive(false);
                    // In stage 12, tap 0 enters the play room, and one second later GuideIntAdd
                    // raises GuideStep to 1. A tap within that second repeats this branch. Tap 1
                    // uses one toy, lowers the toolbar and zeroes cat1_items_53. Tap 2 only
                    // advances the sub-step. Tap 3 returns to the living room, and GuideStepAdd
                    // moves the stage to 13.
                    if (GuideStep == 0)
                    {
                        _GameData.GetComponent<CatController>().CatStateAnima = 100;//暂时禁用猫咪所有触摸区域
                        GoToPlayRoom();
                        Invoke("GuideIntAdd", 1);
                        SyncToyCount();
                        _GameData.GetComponent<AudioController>().PlayGameSound(70, 5);
                    }
                    else if (GuideStep == 1)
                    {
                        _GameData.GetComponent<CatController>().testplaytoy(1);//娱乐一个道具
                        UIRoot.Find("toolbar").GetComponent<toolbarmove>().MoveDown();//但工具箱要缩回去
                        CryptoPrefs.SetInt("cat1_items_53", 0);
                        SyncToyCount();
                        GuideStep = 2;
                        _GameData.GetComponent<AudioController>().PlayGameSound(70, 5);
                    }
                    else if (GuideStep == 2)
                    {
                        GuideStep = 3;
                    }
                    else if (GuideStep == 3)
                    {
                        PlayEndToLive();
                        GuideStepAdd();
                    }
                break;
			case 13:
                // Stage 13 acts only at GuideStep 2, a value this case does not set. It sets
                // CatStateAnima 11 on this object's CatController rather than on _GameData's,
                // opens the gift box and hides the guide UI.
                if (GuideStep == 2)
                {
                    gameObject.GetComponent<CatController>().CatStateAnima = 11;
                    _GameData.GetComponent<CatController>().TouchGiftBox();//点击送礼物
                    GuidesUI.gameObject.SetActive(false);
                    GuideStep = 3;
                }
                break;
        }
    }

    private void GuideStepAdd()
    {
        // Writes the stored stage plus one, so 0 becomes 1, and an absent key counts as 0.
        // GuideStep is reset so the new stage starts at its first tap.
        CryptoPrefs.SetInt("cat1_newplay_step", CryptoPrefs.GetInt("cat1_newplay_step", 0) + 1);
        GuideStep = 0;
    }
    private void GuideIntAdd()
    {
        // Raises only the in-memory sub-step and leaves the stored stage unchanged.
        GuideStep += 1;
    }
    public void ShowGotGoldBox(int count, int playcount)
    {
        // Forwards count and playcount to ShowEffects with fixed leading arguments 1 and 1.
        _GameData.GetComponent<ShowEffect>().ShowEffects(1, 1, count, playcount);
    }
    //Text HINT
    private void FirstOpenHint()
    {
        // Creates the TextHint prefab once under the TextHint node and keeps it in TextHintPerfab.
        // Every hint method below calls this first, so TextHintPerfab is set before it is used.
        if (!IsFristHint)
        {
            TextHintPerfab = Instantiate(Resources.Load("CanvasLoad/TextHint")) as GameObject;
            TextHintPerfab.transform.SetParent(UIRoot.Find("TextHint").transform);
            TextHintPerfab.name = "TextHint";
            TextHintPerfab.transform.localScale = new Vector3(1, 1, 1);
            TextHintPerfab.transform.localPosition = new Vector3(0, 0, 0);
            TextHintPerfab.transform.localRotation = new Quaternion(0, 0, 0, 0);
            TextHintPerfab.GetComponent<TextHintScript>().CreateTextHint(IsChinese);
            IsFristHint = true;
        }
    }

    public void SavedPhotoHint()
    {
        // In this file the first ShowTextHint argument is 0 for the two notices, 1 with the coin
        // text, 2 with the stone text and 3 with the video text.
        FirstOpenHint();
        UIRoot.Find("TextHint").gameObject.SetActive(true);
        if (IsChinese)
        {
            TextHintPerfab.GetComponent<TextHintScript>().ShowTextHint(0, "你创建的照片已被保存到相册！");
        }
        else
        {
            TextHintPerfab.GetComponent<TextHintScript>().ShowTextHint(0, "Succeeded! The created picture has been added into your Photos Album!");
        }

    }

    //no socail data
    public void FaceBookNo()
    {
        FirstOpenHint();
        UIRoot.Find("TextHint").gameObject.SetActive(true);
        if (IsChinese)
        {
            TextHintPerfab.GetComponent<TextHintScript>().ShowTextHint(0, "没有数据！");
        }
        else
        {
            TextHintPerfab.GetComponent<TextHintScript>().ShowTextHint(0, "NO Social Data！");
        }

    }

    //PlayVideo
    public void magicCanPlayVideo()
    {
        // Asks GamePay about video availability with tag "1", while suspendCanPlayVideo uses "2".
        // Nothing here reads a result from either call.
        GamePay.GetInstance().IsHaveVideo("1");
        _GameData.GetComponent<AudioController>().PlayGameSound(70, 5);
    }

    public void suspendCanPlayVideo()
    {
        GamePay.GetInstance().IsHaveVideo("2");
        _GameData.GetComponent<AudioController>().PlayGameSound(70, 5);
    }

    public void magicPlayVideo()
    {
        // Opens the video box with id 1, so its confirm button plays a plain reward video through
        // GamePay.
        PlayVideoBoxShow(1);
    }

    //player video
    public void PlayVideoBoxShow(int type)
    {
        // playvideoid is stored before the box opens so PlayVideoBoxBtn can choose its action: 0
        // runs the suspended-ad video and any other value calls GamePay.PlayVideo.
        playvideoid = type;
        // The prefab is instantiated only once, guarded by FristShowPlayVideo. Later calls just
        // reactivate the container.
        if (!FristShowPlayVideo)
        {
            GameObject box = Instantiate(Resources.Load("CanvasLoad/PlayVideoBox")) as GameObject;
            box.transform.SetParent(UIRoot.Find("PlayVideoBox").transform);
            box.name = "PlayVideoBox";
            box.transform.localScale = new Vector3(1, 1, 1);
            box.transform.localPosition = new Vector3(0, 0, 0);
            box.transform.localRotation = new Quaternion(0, 0, 0, 0);
            box.GetComponent<PlayVideoBoxScript>().ShowBox(IsChinese);
            FristShowPlayVideo = true;
        }
        UIRoot.Find("PlayVideoBox").gameObject.SetActive(true);
    }

    public void CloseVideoBox()
    {
        UIRoot.Find("PlayVideoBox").gameObject.SetActive(false);
        _GameData.GetComponent<AudioController>().PlayGameSound(11, 5);
    }

    public void PlayVideoBoxBtn()
    {
        UIRoot.Find("PlayVideoBox").gameObject.SetActive(false);
        // Id 0 comes from SuspendBtn2. That path calls CloseVideoBox again and starts icon 2's
        // fade.
        if (playvideoid == 0)
        {
            SuspendBtn2Play();
        }
        else
        {
            GamePay.GetInstance().PlayVideo();
            _GameData.GetComponent<AudioController>().PlayGameSound(70, 5);
        }
    }

    public void GoldLess()
    {
        FirstOpenHint();
        UIRoot.Find("TextHint").gameObject.SetActive(true);
        if (IsChinese)
        {
            TextHintPerfab.GetComponent<TextHintScript>().ShowTextHint(1, "你的金币不足，是否购买？");
        }
        else
        {
            TextHintPerfab.GetComponent<TextHintScript>().ShowTextHint(1, "Not enough coins.  Do you want  to buy?");
        }
    }

    public void StoneLess()
    {
        FirstOpenHint();
        UIRoot.Find("TextHint").gameObject.SetActive(true);
        if (IsChinese)
        {
            TextHintPerfab.GetComponent<TextHintScript>().ShowTextHint(2, "你的钻石不足，是否购买？");
        }
        else
        {
            TextHintPerfab.GetComponent<TextHintScript>().ShowTextHint(2, "Not enough stones.  Do you want  to buy?");
        }

    }

    public void PlayVideoLess()
    {
        FirstOpenHint();
        UIRoot.Find("TextHint").gameObject.SetActive(true);
        if (IsChinese)
        {
            TextHintPerfab.GetComponent<TextHintScript>().ShowTextHint(3, "视频暂时无法观看。请稍候再试！");
        }
        else
        {
            TextHintPerfab.GetComponent<TextHintScript>().ShowTextHint(3, "Reward Video is not available. Please wait a moment!");
        }

    }

    //suspend Button
    private void SuspendOn()
    {
        // Sets the timer to 120 and marks all three icons clickable while hiding all of them.
        SuspendTime = 120;
        SuspendIcon1 = true;
        SuspendIcon2 = true;
        SuspendIcon3 = true;
        UIRoot.Find("MainUI/SuspendAD/Icon1").gameObject.SetActive(false);
        UIRoot.Find("MainUI/SuspendAD/Icon2").gameObject.SetActive(false);
        UIRoot.Find("MainUI/SuspendAD/Icon3").gameObject.SetActive(false);
    }

    private void ShowADSuspend()
    {
        // Rotates through icons 1 to 3. While SuspendId is 0 or less it is raised by one and that
        // icon is shown. Otherwise the current icon fades and the next one shows, wrapping 3 back
        // to 1, so icon 3 fades and icon 1 appears.
        if (SuspendId > 0)
        {
            DisappearId = SuspendId;
            Disappear(SuspendId);
            SuspendId++;
            if (SuspendId > 3)
            {
                SuspendId = 1;
            }
            ShowAndUp(SuspendId);
        }
        else
        {
            SuspendId++;
            ShowAndUp(SuspendId);
        }
    }
    //播放一次到底粒子 
    private void ShowAndUp(int id)
    {
        try
        {
            // Restarts SuspendMove from time 0, and Update(0) applies its first frame at once
            // instead of waiting for the next frame. SuspendTime is then reset to 120.
            UIRoot.Find("MainUI/SuspendAD/Icon" + id).gameObject.SetActive(true);
            Animator SuspendAnim = UIRoot.Find("MainUI/SuspendAD/Icon" + id).gameObject.GetComponent<Animator>();
            SuspendAnim.Play("SuspendMove", -1, 0f);
            SuspendAnim.Update(0);
            SuspendTime = 120;
        }
        catch (Exception)
        {
            throw;
        }
    }

    //播放一次淡出的粒子
    private void Disappear(int id)
    {
        try
        {
            // Marks the icon unclickable and records it in DisappearId so that WaitForAppear, two
            // seconds later, hides it. An id outside 1 to 3 does nothing.
            if (id == 1)
            {
                SuspendIcon1 = false;
                DisappearId = 1;
                Invoke("WaitForAppear", 2);
            }
            else if (id == 2)
            {
                SuspendIcon2 = false;
                DisappearId = 2;
                Invoke("WaitForAppear", 2);
            }
            else if (id == 3)
            {
                SuspendIcon3 = false;
                DisappearId = 3;
                Invoke("WaitForAppear", 2);
            }
        }
        catch (Exception)
        {
            throw;
        }
    }

    //收回之前消失的透明度
    private void WaitForAppear()
    {
        // Uses DisappearId as it stands when this runs, so a second Disappear within the two
        // seconds decides which icon is hidden. The alpha goes back to 1 and all three icons
        // become clickable again.
        UIRoot.Find("MainUI/SuspendAD/Icon" + DisappearId).gameObject.SetActive(false);
        UIRoot.Find("MainUI/SuspendAD/Icon" + DisappearId).GetComponent<CanvasGroup>().alpha = 1;
        SuspendIcon1 = true;
        SuspendIcon2 = true;
        SuspendIcon3 = true;
    }

    public void SuspendBtn1()
    {
        // Each button acts only while its SuspendIcon flag is true, so taps during the two-second
        // fade are ignored.
        if (SuspendIcon1)
        {
            GamePay.GetInstance().MoreGame();
            Disappear(1);
            _GameData.GetComponent<AudioController>().PlayGameSound(70, 5);
        }
    }

    public void SuspendBtn2()
    {
        if (SuspendIcon2)
        {
            // Icon 2 opens the video box with id 0 rather than playing at once. SuspendBtn2Play
            // then runs from the box's confirm button.
            PlayVideoBoxShow(0);
            _GameData.GetComponent<AudioController>().PlayGameSound(70, 5);
        }
    }

    public void SuspendBtn2Play()
    {
        // Reached through PlayVideoBoxBtn. CloseVideoBox plays its close sound, and the click
        // sound follows.
        GamePay.GetInstance().PlayVideoSuspend();
        CloseVideoBox();
        Disappear(2);
        _GameData.GetComponent<AudioController>().PlayGameSound(70, 5);
    }

    public void SuspendBtn3()
    {
        if (SuspendIcon3)
        {
            GamePay.GetInstance().ShowOffer();
            Disappear(3);
            _GameData.GetComponent<AudioController>().PlayGameSound(70, 5);
        }

    }

    //cut screen
    void OnApplicationPause(bool ispause)
    {
        if (ispause)
        {
            // The pause time is recorded only once the guide stage is above 20, so no decay is
            // computed during the guide.
            if (CryptoPrefs.GetInt("cat1_newplay_step", 0) > 20)
            {
                onPauseTime = DateTime.Now;
            }
        }
        else
        {
            // The first resume while IsOnLoading is false only sets the flag and returns, and no
            // decay is applied.
            if (!IsOnLoading)
            {
                IsOnLoading = true;
                return;
            }
            if (CryptoPrefs.GetInt("cat1_newplay_step", 0) > 20)
            {
                // Convert.ToInt32 rounds the minutes to nearest, with ties to even, so 2.5 gives 2
                // and 3.5 gives 4. Each stat then drops by its cur_state rate times those minutes,
                // so a Play rate of 0.5 over 10 minutes subtracts 5.
                TimeSpan away = DateTime.Now - onPauseTime;

                int min = Convert.ToInt32(away.TotalMinutes);

                Cat_Play_Value -= Convert.ToInt32(Res.StateInfos[cur_state].Play * min);
                Cat_Eat_Value -= Convert.ToInt32(Res.StateInfos[cur_state].Eat * min);
                Cat_Bathe_Value -= Convert.ToInt32(Res.StateInfos[cur_state].Bathe * min);
                Cat_Shit_Value -= Convert.ToInt32(Res.StateInfos[cur_state].Shit * min);

                Cat_Sleep_Value -= Convert.ToInt32(Res.StateInfos[cur_state].Sleep * min);
            }
        }
    }


    /*-------------进蹦床------------------*/
    public void TrampolineShow()
    {
        // Hides the main UI, toolbar and play controls, and shows the trampoline controls and cat
        // model. The cat box shrinks to half size at z -1, CatStateAnima is set to 103 and the
        // camera tilts before Beng1 plays.
        UIRoot.Find("MainUI").gameObject.SetActive(false);
        UIRoot.Find("toolbar").gameObject.SetActive(false);
        UIRoot.Find("playroom/play").gameObject.SetActive(false);
        UIRoot.Find("playroom/beng").gameObject.SetActive(true);
        MainGame.Find("AllGameObject/PlayCat/cat_qisi_56_bengchuagn_1_4").gameObject.SetActive(true);
        MainGame.Find("AllGameObject/play_room/youlechang/MoveIndicator/Indicator").gameObject.SetActive(false);
        _GameData.GetComponent<CatController>().box.transform.position = new Vector3(0, 0, -1);
        _GameData.GetComponent<CatController>().box.transform.localEulerAngles = new Vector3(0, 0, 0);
        _GameData.GetComponent<CatController>().box.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        _GameData.GetComponent<CatController>().CatStateAnima = 103;
        MainCamera.transform.localEulerAngles = new Vector3(9.68f, 180, 0);
        _GameData.GetComponent<AnimationController>().SetBengId(1);
        _GameData.GetComponent<AnimationController>().play("Beng1");
    }

    public void TrampolineAction2()
    {
        _GameData.GetComponent<AudioController>().PlayGameSound(70, 5);
        // Each TrampolineAction button only sets a bounce id from 2 to 5 on the animation
        // controller, and no animation is started here.
        _GameData.GetComponent<AnimationController>().SetBengId(2);
    }

    public void TrampolineAction3()
    {
        _GameData.GetComponent<AudioController>().PlayGameSound(70, 5);
        _GameData.GetComponent<AnimationController>().SetBengId(3);
    }

    public void TrampolineAction4()
    {
        _GameData.GetComponent<AudioController>().PlayGameSound(70, 5);
        _GameData.GetComponent<AnimationController>().SetBengId(4);
    }

    public void TrampolineAction5()
    {
        _GameData.GetComponent<AudioController>().PlayGameSound(70, 5);
        _GameData.GetComponent<AnimationController>().SetBengId(5);
    }

    public void TrampolineReturn()
    {
        _GameData.GetComponent<AudioController>().PlayGameSound(11, 5);
        // Undoes TrampolineShow: the box returns to the origin at full scale, the camera tilts to
        // 12.31, and CatStateAnima 0 with idle0 frees the cat. MainUI stays hidden.
        UIRoot.Find("MainUI").gameObject.SetActive(false);
        UIRoot.Find("toolbar").gameObject.SetActive(true);
        UIRoot.Find("playroom/play").gameObject.SetActive(true);
        UIRoot.Find("playroom/beng").gameObject.SetActive(false);
        _GameData.GetComponent<CatController>().box.transform.position = new Vector3(0, 0, 0);
        _GameData.GetComponent<CatController>().box.transform.localEulerAngles = new Vector3(0, 0, 0);
        _GameData.GetComponent<CatController>().box.transform.localScale = new Vector3(1, 1, 1);
        MainCamera.transform.localEulerAngles = new Vector3(12.31f, 180, 0);
        MainGame.Find("AllGameObject/PlayCat/cat_qisi_56_bengchuagn_1_4").gameObject.SetActive(false);
        MainGame.Find("AllGameObject/play_room/youlechang/MoveIndicator/Indicator").gameObject.SetActive(true);
        _GameData.GetComponent<CatController>().CatStateAnima = 0;
        _GameData.GetComponent<AnimationController>().play("idle0");
    }

    /*-----------------------进蹦蹦床------------------------*/


    /*------------------------进入踩球 ------------------------*/
    public void GoToCaiBall()
    {
        MainGame.Find("AllGameObject/Cat/cat_qisi_73_qiu").gameObject.SetActive(true);
        // Activates the ball object, then calls ShowCaiQiu on its CatAround component.
        MainGame.Find("AllGameObject/Cat/cat_qisi_73_qiu").GetComponent<CatAround>().ShowCaiQiu();
    }



    /* ------------------------进入秋千----------------------- */
    public void GoToSwing()
    {
        // Uses the same half-size box setup as the trampoline, with CatStateAnima 104. The swing
        // Animator is cached in cat_qiuqian, so GoToSwing must run before EndSwingBtn.
        UIRoot.Find("toolbar").gameObject.SetActive(false);
        MainGame.Find("AllGameObject/PlayCat/cat_qisi/cat_qisi_74_qiuqian").gameObject.SetActive(true);
        
        _GameData.GetComponent<CatController>().box.transform.position = new Vector3(0, 0, -1);
        _GameData.GetComponent<CatController>().box.transform.localEulerAngles = new Vector3(0, 0, 0);
        _GameData.GetComponent<CatController>().box.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        _GameData.GetComponent<CatController>().CatStateAnima = 104;
        cat_qiuqian = GameObject.Find("MainGame").transform.Find("AllGameObject/PlayCat/cat_qisi/cat_qisi_74_qiuqian").GetComponent<Animator>();
        // Finish is cleared on both the swing animator and the animation controller before JumpQiu
        // restarts from time 0 and is applied immediately with Update(0).
        cat_qiuqian.SetBool("Finish", false);
        _GameData.GetComponent<AnimationController>().SetBoolFinish(false);
        cat_qiuqian.Play("JumpQiu", -1, 0f);
        cat_qiuqian.Update(0);

        _GameData.GetComponent<AnimationController>().play("JumpQiu");
    }

    public void EndSwingBtn()
    {
        // Sets Finish on both the swing animator and the animation controller. This method does
        // not restore the toolbar or the box.
        cat_qiuqian.SetBool("Finish", true);
        _GameData.GetComponent<AnimationController>().SetBoolFinish(true);
    }
    /*-----------------------------------------------------------*/

}
