/*
 * Runs the game's timed and daily rewards and the UI around them. It picks discount offers, runs a
 * seven-day sign-in cycle, grants cooldown-gated rewards from objects in the rooms, handles
 * buffered prop rewards and switches UI elements by system language. State that must outlive a
 * session is kept in CryptoPrefs under "cat1_" keys, as reward indices, counters and integer
 * timestamps from DateTimeToStamp, read back through StampToDateTime. SyncSignRewards opens or
 * keeps closed the day's claim through IsGetSign, GetSignBtn consumes it, and CloseSignReward
 * restores the main view. Ice box rewards go into Got_Prop_Buffer as "itemId&count" strings, which
 * the effect and magic reward methods consume later.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Linq;

public partial class GameRoot : MonoBehaviour {
    /// <summary>
    /// Discount
    /// </summary>
    public void restDiscount() {
        // The int overload of Random.Range excludes its maximum, so adding 1 makes the pick run
        // from 3 through PromotionInfos.Count inclusive; with a Count of 6 the offers come from 3,
        // 4, 5 or 6.
        int firstOffer = UnityEngine.Random.Range(3, Res.PromotionInfos.Count + 1);
        int secondOffer = firstOffer;
        // Redraws until the second offer differs from the first, so the two saved offers are
        // always two distinct promotion indices.
        while (secondOffer == firstOffer) {
            secondOffer = UnityEngine.Random.Range(3, Res.PromotionInfos.Count + 1);
        }
        CryptoPrefs.SetInt("cat1_discount_one", firstOffer);
        CryptoPrefs.SetInt("cat1_discount_two", secondOffer);
        // Both paid flags are zeroed together with the new picks, so a freshly drawn pair starts
        // as unpaid before Discount.ShowDiscount reads the keys.
        CryptoPrefs.SetInt("cat1_discount_onepay", 0);
        CryptoPrefs.SetInt("cat1_discount_twopay", 0);
        _GameData.GetComponent<Discount>().ShowDiscount();
    }
    #region Sign
    /// <summary>
    /// Opens the sign-in panel through UI state 11, plays its sound and then calls GetStepAD.
    /// </summary>
    public void ShowSignReward() {
        ManagerUI(11);
        _GameData.GetComponent<AudioController>().PlayGameSound(10, 5f, false);
        GetStepAD();
    }
    public void CloseSignReward() {
        // Outside room 4 the main UI state 0 is restored; in room 4 only the Task panel is hidden
        // instead.
        if (roomid != 4) {
            ManagerUI(0);
            // IsBannerAD guards MyShowToast, so it runs at most once while the flag stays true, on
            // the first close of the sign-in panel.
            if (!IsBannerAD)
            {
                GamePay.GetInstance().MyShowToast();
                IsBannerAD = true;
            }
        } else {
            UIRoot.Find("Task").gameObject.SetActive(false);
        }
        // The main game object is re-enabled in case the sign-in flow was opened while it was
        // hidden.
        if (!MainGameObject.activeSelf) {
            MainGameObject.SetActive(true);
        }
        _GameData.GetComponent<AudioController>().PlayGameSound(11, 5f, false);
        DelMagicRewards();
    }
    /// <summary>
    /// Initial sign-in table, run only when no day1 key exists yet, so it runs on first launch
    /// only. It walks SignRewardInfos in order and, for each entry whose Day equals the running day
    /// counter, stores that entry's index under "cat1_signreward_day" plus the day and moves the
    /// counter on. The first entry of each day is chosen as long as entries are sorted by day. For
    /// example, Days [1,1,2,3] give day1 = 0, day2 = 2 and day3 = 3.
    /// </summary>
    void SignReward() {
        if (CryptoPrefs.HasKey("cat1_signreward_day1")) {

        } else {
            int day = 1;
            for (int i = 0; i < Res.SignRewardInfos.Count; i++) {
                if (Res.SignRewardInfos[i].Day == day) {
                    CryptoPrefs.SetInt("cat1_signreward_day" + day, i);
                    day++;
                }
            }
        }
    }
    /// <summary>
    /// Rolls a new random reward for each of days 1 to 7, used when a seven-claim cycle has
    /// finished. Entries whose Day is outside 1 to 7 are ignored. Each day must have at least one
    /// entry, because each pick indexes its list with a value from Random.Range(0, Count).
    /// </summary>
    void ResetSignRewards() {
        List<int> day1Rewards = new List<int>();
        List<int> day2Rewards = new List<int>();
        List<int> day3Rewards = new List<int>();
        List<int> day4Rewards = new List<int>();
        List<int> day5Rewards = new List<int>();
        List<int> day6Rewards = new List<int>();
        List<int> day7Rewards = new List<int>();
        for (int i = 0; i < Res.SignRewardInfos.Count; i++) {
            switch (Res.SignRewardInfos[i].Day) {
                case 1:
                    day1Rewards.Add(i);
                    break;
                case 2:
                    day2Rewards.Add(i);
                    break;
                case 3:
                    day3Rewards.Add(i);
                    break;
                case 4:
                    day4Rewards.Add(i);
                    break;
                case 5:
                    day5Rewards.Add(i);
                    break;
                case 6:
                    day6Rewards.Add(i);
                    break;
                case 7:
                    day7Rewards.Add(i);
                    break;
                default:
                    break;
            }
        }

        // Each pick stores an index into SignRewardInfos, not the reward itself; GetSignBtn
        // resolves it later through the claim counter.
        CryptoPrefs.SetInt("cat1_signreward_day1", day1Rewards[UnityEngine.Random.Range(0, day1Rewards.Count)]);
        CryptoPrefs.SetInt("cat1_signreward_day2", day2Rewards[UnityEngine.Random.Range(0, day2Rewards.Count)]);
        CryptoPrefs.SetInt("cat1_signreward_day3", day3Rewards[UnityEngine.Random.Range(0, day3Rewards.Count)]);
        CryptoPrefs.SetInt("cat1_signreward_day4", day4Rewards[UnityEngine.Random.Range(0, day4Rewards.Count)]);
        CryptoPrefs.SetInt("cat1_signreward_day5", day5Rewards[UnityEngine.Random.Range(0, day5Rewards.Count)]);
        CryptoPrefs.SetInt("cat1_signreward_day6", day6Rewards[UnityEngine.Random.Range(0, day6Rewards.Count)]);
        CryptoPrefs.SetInt("cat1_signreward_day7", day7Rewards[UnityEngine.Random.Range(0, day7Rewards.Count)]);

    }
    /// <summary>
    /// Decides whether a sign-in claim is available and pushes that to the SignReward component.
    /// IsGetSign is only ever set to true here, so a claim already open stays open. When no claim
    /// time exists yet, this is the first run: the initial table is built and the claim is opened.
    /// </summary>
    void SyncSignRewards() {
        try {
            if (CryptoPrefs.HasKey("cat1_signreward_gottime")) {
                DateTime Now = System.DateTime.Now;
                DateTime OldTime = StampToDateTime(CryptoPrefs.GetInt("cat1_signreward_gottime", 0).ToString());
                // td is today's midnight in local time, so the claim reopens once the last claim
                // falls before today, not 24 hours after it. A claim at 23:50 yesterday is open
                // again at 00:00.
                DateTime td = new DateTime(Now.Year, Now.Month, Now.Day, 0, 0, 0);
                if ((td - OldTime).TotalSeconds > 0) {
                    // After the seventh claim the cycle wraps: new rewards are rolled for every
                    // day and the counter goes back to 0, so the next claim reads day1.
                    if (CryptoPrefs.GetInt("cat1_signreward_got", 0) >= 7) {
                        ResetSignRewards();
                        CryptoPrefs.SetInt("cat1_signreward_got", 0);
                    }
                    IsGetSign = true;
                }

            } else {
                SignReward();
                IsGetSign = true;
            }
            _GameData.GetComponent<SignReward>().SyncSign(IsGetSign);
        } catch (Exception) {

            throw;
        }
    }
    /// <summary>
    /// Does nothing unless SyncSignRewards has opened the claim. Clearing IsGetSign first and
    /// saving the claim time stops a second claim until the next local day.
    /// </summary>
    public void GetSignBtn() {
        if (IsGetSign) {
            IsGetSign = false;
            CryptoPrefs.SetInt("cat1_signreward_gottime", DateTimeToStamp(System.DateTime.Now));
            // The counter is raised before the reward is looked up, so the claim just made selects
            // its own day. If got was 2, it becomes 3 and the "cat1_signreward_day3" index chooses
            // the SignRewardInfos entry whose ItemId and Number are granted.
            CryptoPrefs.SetInt("cat1_signreward_got", CryptoPrefs.GetInt("cat1_signreward_got", 0) + 1);
            this.GotProps(Res.SignRewardInfos[CryptoPrefs.GetInt("cat1_signreward_day" + CryptoPrefs.GetInt("cat1_signreward_got", 0), 0)].ItemId, Res.SignRewardInfos[CryptoPrefs.GetInt("cat1_signreward_day" + CryptoPrefs.GetInt("cat1_signreward_got", 0), 0)].Number);
            _GameData.GetComponent<SignReward>().SyncSign(IsGetSign);
            SyncCoins();
            _GameData.GetComponent<AudioController>().PlayGameSound(16, 5f, false);
            GotItFinish();
            // Invoke calls by method name, so renaming CloseSignReward would quietly stop the
            // panel closing two seconds after the claim.
            Invoke("CloseSignReward", 2f);
        } else {

        }
    }
    #endregion
    #region rewards
    /// <summary>
    /// Fish reward on a cooldown of RewardInfos[69].CD minutes, checked in seconds as CD*60; with
    /// CD 30 a reward needs more than 1800 seconds since the saved "cat1_fish_time". When no time
    /// has been saved yet, the reward is granted at once. The amount comes from
    /// Random.Range(MiniReward, MaxReward), which for ints never returns MaxReward.
    /// </summary>
    public void GotFishReward() {
        try {
            if (CryptoPrefs.HasKey("cat1_fish_time")) {
                TimeSpan span;
                DateTime oldTime = StampToDateTime(CryptoPrefs.GetInt("cat1_fish_time", 0).ToString());
                span = DateTime.Now - oldTime;
                // A call made before the cooldown ends does nothing at all, and the saved time is
                // left as it is.
                if (span.TotalSeconds > Res.RewardInfos[69].CD * 60) {
                    GotProps(Res.RewardInfos[69].Itemid, UnityEngine.Random.Range(Res.RewardInfos[69].MiniReward, Res.RewardInfos[69].MaxReward));
                    CryptoPrefs.SetInt("cat1_fish_time", DateTimeToStamp(System.DateTime.Now));
                    // Between 1 and 5 coin prefabs are spawned only for show; the amount granted
                    // was already set by GotProps above.
                    int coins = UnityEngine.Random.Range(1, 6);
                    for (int i = 0; i < coins; i++) {
                        // Each coin lands at a random x between -0.7 and 0 so the coins spread out
                        // instead of stacking at one point.
                        float x = UnityEngine.Random.Range(0, 0.7f);
                        GameObject coin = Instantiate(Resources.Load("jinbi")) as GameObject;
                        // Coins are parented under living_room/showgold, so they move, hide or get
                        // destroyed together with that node.
                        coin.transform.SetParent(MainGame.transform.Find("AllGameObject/living_room/showgold").transform);
                        coin.name = "jinbi";
                        coin.GetComponent<gotgold>().ShowGold(new Vector3(-0.5f, 0.27f, -1.354f), new Vector3(-x, 0.066f, -1.1f)
                        );
                        _GameData.GetComponent<AudioController>().PlayGameSound(12, 5f, false);
                    }
                }
            } else {
                GotProps(Res.RewardInfos[69].Itemid, UnityEngine.Random.Range(Res.RewardInfos[69].MiniReward, Res.RewardInfos[69].MaxReward));
                CryptoPrefs.SetInt("cat1_fish_time", DateTimeToStamp(System.DateTime.Now));
                int coins = UnityEngine.Random.Range(1, 6);
                for (int i = 0; i < coins; i++) {
                    float x = UnityEngine.Random.Range(0, 0.7f);
                    GameObject coin = Instantiate(Resources.Load("jinbi")) as GameObject;
                    coin.transform.SetParent(MainGame.transform.Find("AllGameObject/living_room/showgold").transform);
                    coin.name = "jinbi";
                    coin.GetComponent<gotgold>().ShowGold(new Vector3(-0.5f, 0.27f, -1.354f), new Vector3(-x, 0.066f, -1.1f)
                    );
                    _GameData.GetComponent<AudioController>().PlayGameSound(12, 5f, false);
                }
            }
        } catch (Exception) {
            throw;
        }
    }
    /// <summary>
    /// Same cooldown, item and amount rules as the fish reward, read from RewardInfos[69], but
    /// timed by its own "cat1_flower_time" key, so each source cools down on its own.
    /// </summary>
    public void GotFlowerReward()
    {
        try
        {
            if (CryptoPrefs.HasKey("cat1_flower_time"))
            {
                TimeSpan span;
                DateTime oldTime = StampToDateTime(CryptoPrefs.GetInt("cat1_flower_time", 0).ToString());
                span = DateTime.Now - oldTime;
                if (span.TotalSeconds > Res.RewardInfos[69].CD * 60)
                {
                    GotProps(Res.RewardInfos[69].Itemid, UnityEngine.Random.Range(Res.RewardInfos[69].MiniReward, Res.RewardInfos[69].MaxReward));
                    CryptoPrefs.SetInt("cat1_flower_time", DateTimeToStamp(System.DateTime.Now));
                    int coins = UnityEngine.Random.Range(1, 6);
                    for (int i = 0; i < coins; i++)
                    {
                        float x = UnityEngine.Random.Range(0, 0.7f);
                        GameObject coin = Instantiate(Resources.Load("jinbi")) as GameObject;
                        coin.transform.SetParent(MainGame.transform.Find("AllGameObject/living_room/showgold").transform);
                        coin.name = "jinbi";
                        // Each coin is first placed at the lvflower object before ShowGold moves
                        // it, so the burst starts from the flower.
                        coin.transform.position= MainGame.transform.Find("AllGameObject/living_room/keting/lvflower").position;
                        coin.GetComponent<gotgold>().ShowGold(new Vector3(0.065f, 0.267f, -1.354f), new Vector3(0.465f - x, 0.064f, -1.354f)
                        );
                        _GameData.GetComponent<AudioController>().PlayGameSound(12, 5f, false);
                    }

                }

            }
            else
            {
                GotProps(Res.RewardInfos[69].Itemid, UnityEngine.Random.Range(Res.RewardInfos[69].MiniReward, Res.RewardInfos[69].MaxReward));
                CryptoPrefs.SetInt("cat1_flower_time", DateTimeToStamp(System.DateTime.Now));
                int coins = UnityEngine.Random.Range(1, 6);
                for (int i = 0; i < coins; i++)
                {
                    float x = UnityEngine.Random.Range(0, 0.7f);
                    GameObject coin = Instantiate(Resources.Load("jinbi")) as GameObject;
                    coin.transform.SetParent(MainGame.transform.Find("AllGameObject/living_room/showgold").transform);
                    coin.name = "jinbi";
                    coin.transform.position = MainGame.transform.Find("AllGameObject/living_room/keting/lvflower").position;
                    coin.GetComponent<gotgold>().ShowGold(new Vector3(0.065f, 0.267f, -1.354f), new Vector3(0.465f - x, 0.064f, -1.354f)
                    );
                    _GameData.GetComponent<AudioController>().PlayGameSound(12, 5f, false);
                }
            }
        }
        catch (Exception)
        {
            throw;
        }
    }
    /// <summary>
    /// Sofa reward from RewardInfos[49]. Here elapsed minutes are compared with CD*60, so CD counts
    /// hours; a CD of 2 needs more than 120 minutes. It plays no coin animation or sound and does
    /// not call SyncCoins.
    /// </summary>
    public void GotSofaReward() {
        if (CryptoPrefs.HasKey("cat1_sofa_time")) {
            TimeSpan span;
            DateTime oldTime = StampToDateTime(CryptoPrefs.GetInt("cat1_sofa_time", 0).ToString());
            span = DateTime.Now - oldTime;
            if (span.TotalMinutes > Res.RewardInfos[49].CD * 60) {
                GotProps(Res.RewardInfos[49].Itemid, UnityEngine.Random.Range(Res.RewardInfos[49].MiniReward, Res.RewardInfos[49].MaxReward));
                CryptoPrefs.SetInt("cat1_sofa_time", DateTimeToStamp(System.DateTime.Now));

            }

        } else {
            GotProps(Res.RewardInfos[49].Itemid, UnityEngine.Random.Range(Res.RewardInfos[49].MiniReward, Res.RewardInfos[49].MaxReward));
            CryptoPrefs.SetInt("cat1_sofa_time", DateTimeToStamp(System.DateTime.Now));
        }
    }
    /// <summary>
    /// Bathe reward sharing the RewardInfos[69] rules and minutes cooldown with fish and flower,
    /// under its own "cat1_bathe_time" key. Instead of coin prefabs it replays the GotGold sprite
    /// animation from the start.
    /// </summary>
    public void GotBatheReward() {
        try {
            if (CryptoPrefs.HasKey("cat1_bathe_time")) {
                TimeSpan span;
                DateTime oldTime = StampToDateTime(CryptoPrefs.GetInt("cat1_bathe_time", 0).ToString());
                span = DateTime.Now - oldTime;
                if (span.TotalSeconds > Res.RewardInfos[69].CD * 60) {
                    GotProps(Res.RewardInfos[69].Itemid, UnityEngine.Random.Range(Res.RewardInfos[69].MiniReward, Res.RewardInfos[69].MaxReward));
                    CryptoPrefs.SetInt("cat1_bathe_time", DateTimeToStamp(System.DateTime.Now));
                    UIRoot.Find("batheroom/GotGold").gameObject.SetActive(true);
                    UIRoot.Find("batheroom/GotGold").GetComponent<UGUISpriteAnimation>().Rewind();
                    _GameData.GetComponent<AudioController>().PlayGameSound(28, 5f, false);
                    // The GotGold overlay is hidden after 1 second here and after 1.5 seconds on
                    // the first claim; SyncCoins runs at 1.5 seconds in both cases.
                    Invoke("BatheGotGoldEffect", 1f);
                    Invoke("SyncCoins", 1.5f);
                }

            } else {
                GotProps(Res.RewardInfos[69].Itemid, UnityEngine.Random.Range(Res.RewardInfos[69].MiniReward, Res.RewardInfos[69].MaxReward));
                CryptoPrefs.SetInt("cat1_bathe_time", DateTimeToStamp(System.DateTime.Now));
                UIRoot.Find("batheroom/GotGold").gameObject.SetActive(true);
                UIRoot.Find("batheroom/GotGold").GetComponent<UGUISpriteAnimation>().Rewind();
                _GameData.GetComponent<AudioController>().PlayGameSound(28, 5f, false);
                Invoke("BatheGotGoldEffect", 1.5f);
                Invoke("SyncCoins", 1.5f);
            }
        } catch (Exception) {

            throw;
        }
    }
    /// <summary>
    /// Invoke target that hides the bathe GotGold overlay once its animation has played.
    /// </summary>
    void BatheGotGoldEffect() {
        UIRoot.Find("batheroom/GotGold").gameObject.SetActive(false);
    }
    /// <summary>
    /// Ice box reward from RewardInfos[66], on a cooldown of CD minutes compared directly with
    /// TotalMinutes. It does not call GotProps: the prize is queued in Got_Prop_Buffer and shown
    /// with ShowEffects, and a later call to MagicOneReward or MagicDoubleReward grants it.
    /// </summary>
    public void GotIceBoxReward() {
        try {
            if (CryptoPrefs.HasKey("cat1_icebox_time")) {
                TimeSpan span;
                DateTime oldTime = StampToDateTime(CryptoPrefs.GetInt("cat1_icebox_time", 0).ToString());
                span = DateTime.Now - oldTime;
                if (span.TotalMinutes > Res.RewardInfos[66].CD) {
                    // The +1 makes MaxReward reachable, since int Random.Range excludes its
                    // maximum; with MiniReward 1 and MaxReward 3 the count is 1, 2 or 3.
                    int x = UnityEngine.Random.Range(Res.RewardInfos[66].MiniReward, Res.RewardInfos[66].MaxReward + 1);
                    // The entry is "itemId&count", the format that GotRewardTimeEffect and the
                    // Magic reward methods split on '&'.
                    Got_Prop_Buffer.Add(Res.RewardInfos[66].Itemid + "&" + x);
                    _GameData.GetComponent<ShowEffect>().ShowEffects(1, Res.RewardInfos[66].Itemid, x, 0);
                    CryptoPrefs.SetInt("cat1_icebox_time", DateTimeToStamp(System.DateTime.Now));
                }

            } else {
                int x = UnityEngine.Random.Range(Res.RewardInfos[66].MiniReward, Res.RewardInfos[66].MaxReward + 1);
                Got_Prop_Buffer.Add(Res.RewardInfos[66].Itemid + "&" + x);
                _GameData.GetComponent<ShowEffect>().ShowEffects(1, Res.RewardInfos[66].Itemid, x, 0);
                CryptoPrefs.SetInt("cat1_icebox_time", DateTimeToStamp(System.DateTime.Now));
            }
        } catch (Exception) {

            throw;
        }
    }
    /// <summary>
    /// Chooses Chinese or English UI variants from the device's system language and sets IsChinese,
    /// which GotChritmasUI reads later. Each Chinese/English pair of UI objects is toggled so only
    /// one of the two shows. Every path must exist under UIRoot, or under the CanvasPhoto object
    /// found by name, or the Find chain will throw.
    /// </summary>
    void testLangu() {
        string languageStr = Application.systemLanguage.ToString();
        // Only the first seven characters of the SystemLanguage enum name are compared, so any
        // value whose name starts with "Chinese" takes the Chinese branch. Shorter names are
        // compared whole, which avoids Substring throwing.
        string sub = languageStr.Length >= 7 ? languageStr.Substring(0, 7) : languageStr;
        if (sub == "Chinese") {
            IsChinese = true;
            UIRoot.Find("Discount/tt_cn").gameObject.SetActive(true);
            UIRoot.Find("Discount/tt_en").gameObject.SetActive(false);
            UIRoot.Find("Discount/one/Gift/Send").GetComponent<Text>().text = "送";
            UIRoot.Find("Discount/two/Gift/Send").GetComponent<Text>().text = "送";
            UIRoot.Find("Discount/tt_time").GetComponent<Text>().text = "剩余时间";
            UIRoot.Find("LevelUp/level_bg/cn").gameObject.SetActive(true);
            UIRoot.Find("LevelUp/level_bg/en").gameObject.SetActive(false);
            UIRoot.Find("LevelUp/gotitem_bg/cn").gameObject.SetActive(true);
            UIRoot.Find("LevelUp/gotitem_bg/en").gameObject.SetActive(false);
            UIRoot.Find("LittleGame/Tittle").gameObject.SetActive(true);
            UIRoot.Find("LittleGame/Tittle_e").gameObject.SetActive(false);
            UIRoot.Find("Photo/share_btn").gameObject.SetActive(true);
            UIRoot.Find("Photo/share_btn_e").gameObject.SetActive(false);
            UIRoot.Find("Photo/save_btn").gameObject.SetActive(true);
            UIRoot.Find("Photo/save_btn_e").gameObject.SetActive(false);
            UIRoot.Find("Shopping/Gold_Btn0/gold").gameObject.SetActive(true);
            UIRoot.Find("Shopping/Gold_Btn0/gold_e").gameObject.SetActive(false);
            UIRoot.Find("Shopping/Money_Btn0/diamond").gameObject.SetActive(true);
            UIRoot.Find("Shopping/Money_Btn0/diamond_e").gameObject.SetActive(false);
            UIRoot.Find("Shopping/Food_Btn0/food").gameObject.SetActive(true);
            UIRoot.Find("Shopping/Food_Btn0/food_e").gameObject.SetActive(false);
            UIRoot.Find("Shopping/Toy_Btn0/toy").gameObject.SetActive(true);
            UIRoot.Find("Shopping/Toy_Btn0/toy_e").gameObject.SetActive(false);
            UIRoot.Find("Shopping/Tt/tt").gameObject.SetActive(true);
            UIRoot.Find("Shopping/Tt/tt_e").gameObject.SetActive(false);
            UIRoot.Find("Task/tt").gameObject.SetActive(true);
            UIRoot.Find("Task/tt_e").gameObject.SetActive(false);
            UIRoot.Find("UnlockHint/tittle").gameObject.SetActive(true);
            UIRoot.Find("UnlockHint/tittle_e").gameObject.SetActive(false);
            UIRoot.Find("UnlockHint/btn").gameObject.SetActive(true);
            UIRoot.Find("UnlockHint/btn_e").gameObject.SetActive(false);
            UIRoot.Find("Rate/butten/YES").gameObject.SetActive(true);
            UIRoot.Find("Rate/butten/YES (1)").gameObject.SetActive(false);
            UIRoot.Find("Rate/butten/NO").gameObject.SetActive(true);
            UIRoot.Find("Rate/butten/NO (1)").gameObject.SetActive(false);
            UIRoot.Find("Rate/Tittle").gameObject.SetActive(true);
            UIRoot.Find("Rate/Tittle_e").gameObject.SetActive(false);
            UIRoot.Find("Jigsaw/Jigsaw/ToNext/Finish/Finish").gameObject.SetActive(true);
            UIRoot.Find("Jigsaw/Jigsaw/ToNext/Finish/Finish_e").gameObject.SetActive(false);
            UIRoot.Find("Jigsaw/Jigsaw/ToNext/Next/Continue").gameObject.SetActive(true);
            UIRoot.Find("Jigsaw/Jigsaw/ToNext/Next/Continue_e").gameObject.SetActive(false);
            UIRoot.Find("MagicCat/LaHua/Tittle").gameObject.SetActive(true);
            UIRoot.Find("MagicCat/LaHua/Tittle_e").gameObject.SetActive(false);
            UIRoot.Find("GotShow/GotIt").gameObject.SetActive(true);
            UIRoot.Find("GotShow/GotIt_e").gameObject.SetActive(false);
            GameObject.Find("CanvasPhoto").transform.Find("Logo/Logo").gameObject.SetActive(true);
            GameObject.Find("CanvasPhoto").transform.Find("Logo/Logo_e").gameObject.SetActive(false);
            UIRoot.Find("MainUI/SuspendAD/Icon1/cn").gameObject.SetActive(true);
            UIRoot.Find("MainUI/SuspendAD/Icon1/en").gameObject.SetActive(false);
            UIRoot.Find("MainUI/SuspendAD/Icon3/cn").gameObject.SetActive(true);
            UIRoot.Find("MainUI/SuspendAD/Icon3/en").gameObject.SetActive(false);
            UIRoot.Find("MainUI/cointool/setting/sale").gameObject.SetActive(true);
            UIRoot.Find("MainUI/cointool/setting/sale_e").gameObject.SetActive(false);
            UIRoot.Find("SignReward/dayicon").gameObject.SetActive(true);
            UIRoot.Find("SignReward/dayicon_e").gameObject.SetActive(false);

        } else {
            IsChinese = false;
            UIRoot.Find("Discount/tt_cn").gameObject.SetActive(false);
            UIRoot.Find("Discount/tt_en").gameObject.SetActive(true);
            UIRoot.Find("Discount/one/Gift/Send").GetComponent<Text>().text = "send";
            UIRoot.Find("Discount/two/Gift/Send").GetComponent<Text>().text = "send";
            UIRoot.Find("Discount/tt_time").GetComponent<Text>().text = "Count Down";
            UIRoot.Find("LevelUp/level_bg/cn").gameObject.SetActive(false);
            UIRoot.Find("LevelUp/level_bg/en").gameObject.SetActive(true);
            UIRoot.Find("LevelUp/gotitem_bg/cn").gameObject.SetActive(false);
            UIRoot.Find("LevelUp/gotitem_bg/en").gameObject.SetActive(true);
            UIRoot.Find("LittleGame/Tittle").gameObject.SetActive(false);
            UIRoot.Find("LittleGame/Tittle_e").gameObject.SetActive(true);
            UIRoot.Find("Photo/share_btn").gameObject.SetActive(false);
            UIRoot.Find("Photo/share_btn_e").gameObject.SetActive(true);
            UIRoot.Find("Photo/save_btn").gameObject.SetActive(false);
            UIRoot.Find("Photo/save_btn_e").gameObject.SetActive(true);
            UIRoot.Find("Shopping/Gold_Btn0/gold").gameObject.SetActive(false);
            UIRoot.Find("Shopping/Gold_Btn0/gold_e").gameObject.SetActive(true);
            UIRoot.Find("Shopping/Money_Btn0/diamond").gameObject.SetActive(false);
            UIRoot.Find("Shopping/Money_Btn0/diamond_e").gameObject.SetActive(true);
            UIRoot.Find("Shopping/Food_Btn0/food").gameObject.SetActive(false);
            UIRoot.Find("Shopping/Food_Btn0/food_e").gameObject.SetActive(true);
            UIRoot.Find("Shopping/Toy_Btn0/toy").gameObject.SetActive(false);
            UIRoot.Find("Shopping/Toy_Btn0/toy_e").gameObject.SetActive(true);
            UIRoot.Find("Shopping/Tt/tt").gameObject.SetActive(false);
            UIRoot.Find("Shopping/Tt/tt_e").gameObject.SetActive(true);
            UIRoot.Find("Task/tt").gameObject.SetActive(false);
            UIRoot.Find("Task/tt_e").gameObject.SetActive(true);
            UIRoot.Find("UnlockHint/tittle").gameObject.SetActive(false);
            UIRoot.Find("UnlockHint/tittle_e").gameObject.SetActive(true);
            UIRoot.Find("UnlockHint/btn").gameObject.SetActive(false);
            UIRoot.Find("UnlockHint/btn_e").gameObject.SetActive(true);
            UIRoot.Find("Rate/butten/YES").gameObject.SetActive(false);
            UIRoot.Find("Rate/butten/YES (1)").gameObject.SetActive(true);
            UIRoot.Find("Rate/butten/NO").gameObject.SetActive(false);
            UIRoot.Find("Rate/butten/NO (1)").gameObject.SetActive(true);
            UIRoot.Find("Rate/Tittle").gameObject.SetActive(false);
            UIRoot.Find("Rate/Tittle_e").gameObject.SetActive(true);
            UIRoot.Find("Jigsaw/Jigsaw/ToNext/Finish/Finish").gameObject.SetActive(false);
            UIRoot.Find("Jigsaw/Jigsaw/ToNext/Finish/Finish_e").gameObject.SetActive(true);
            UIRoot.Find("Jigsaw/Jigsaw/ToNext/Next/Continue").gameObject.SetActive(false);
            UIRoot.Find("Jigsaw/Jigsaw/ToNext/Next/Continue_e").gameObject.SetActive(true);
            UIRoot.Find("MagicCat/LaHua/Tittle").gameObject.SetActive(false);
            UIRoot.Find("MagicCat/LaHua/Tittle_e").gameObject.SetActive(true);
            UIRoot.Find("GotShow/GotIt").gameObject.SetActive(false);
            UIRoot.Find("GotShow/GotIt_e").gameObject.SetActive(true);
            GameObject.Find("CanvasPhoto").transform.Find("Logo/Logo").gameObject.SetActive(false);
            GameObject.Find("CanvasPhoto").transform.Find("Logo/Logo_e").gameObject.SetActive(true);
            UIRoot.Find("MainUI/SuspendAD/Icon1/cn").gameObject.SetActive(false);
            UIRoot.Find("MainUI/SuspendAD/Icon1/en").gameObject.SetActive(true);
            UIRoot.Find("MainUI/SuspendAD/Icon3/cn").gameObject.SetActive(false);
            UIRoot.Find("MainUI/SuspendAD/Icon3/en").gameObject.SetActive(true);
            UIRoot.Find("MainUI/cointool/setting/sale").gameObject.SetActive(false);
            UIRoot.Find("MainUI/cointool/setting/sale_e").gameObject.SetActive(true);
            UIRoot.Find("SignReward/dayicon").gameObject.SetActive(false);
            UIRoot.Find("SignReward/dayicon_e").gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Shows the effect for the oldest buffered reward and drops that entry, one entry per call. It
    /// grants nothing itself.
    /// </summary>
    public void GotRewardTimeEffect() {
        if (Got_Prop_Buffer.Count > 0) {
            // Both fields are parsed with Convert.ToInt32, so an entry that is not "int&int"
            // throws here.
            string[] args = (Got_Prop_Buffer[0] as string).Split('&');
            _GameData.GetComponent<ShowEffect>().ShowEffects(1, System.Convert.ToInt32(args[0]), System.Convert.ToInt32(args[1]), 0);
            Got_Prop_Buffer.RemoveAt(0);
        }
    }
    #endregion
    #region christmas
    /// <summary>
    /// Opens the GetChristmas panel and shows its CN or EN child by IsChinese, so testLangu must
    /// have run first for the right language to show.
    /// </summary>
    public void GotChritmasUI() {
        UIRoot.Find("GetChristmas").gameObject.SetActive(true);
        if (IsChinese) {
            UIRoot.Find("GetChristmas/CN").gameObject.SetActive(true);
            UIRoot.Find("GetChristmas/EN").gameObject.SetActive(false);
        } else {
            UIRoot.Find("GetChristmas/EN").gameObject.SetActive(true);
            UIRoot.Find("GetChristmas/CN").gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Grants the oldest buffered reward at double count; "5&amp;3" gives GotProps(5, 6). The whole
    /// buffer is then cleared, so any later entries are dropped without being granted. Coin, food
    /// and toy displays are refreshed because the item could be any of them. Nothing happens when
    /// the buffer is empty.
    /// </summary>
    public void MagicDoubleReward() {
        if (Got_Prop_Buffer.Count > 0) {
            String[] strArray = (Got_Prop_Buffer[0] as string).Split('&');
            GotProps(System.Convert.ToInt32(strArray[0]), System.Convert.ToInt32(strArray[1]) * 2);
            Got_Prop_Buffer.Clear();
            SyncCoins();
            SyncFoodItems();
            SyncToyCount();
            GotPropClose();
            GotItFinish();
        }
    }
    /// <summary>
    /// Grants the oldest buffered reward at its normal count, then clears the buffer and refreshes
    /// the displays. Unlike MagicDoubleReward, GotPropClose runs even when the buffer is empty, so
    /// the panel still closes.
    /// </summary>
    public void MagicOneReward() {
        if (Got_Prop_Buffer.Count > 0) {
            String[] strArray = (Got_Prop_Buffer[0] as string).Split('&');
            GotProps(System.Convert.ToInt32(strArray[0]), System.Convert.ToInt32(strArray[1]));
            Got_Prop_Buffer.Clear();
            SyncCoins();
            SyncFoodItems();
            SyncToyCount();
            GotItFinish();
        }
        GotPropClose();
    }
    #endregion
    /// <summary>
    /// Plays the "naozhongding" state on the Animator of sleep_room/woshi/naozhong together with
    /// sound 21.
    /// </summary>
    public void NaoZhongDing()
    {
        Animator vibrateAni = MainGame.transform.Find("AllGameObject/sleep_room/woshi/naozhong").GetComponent<Animator>();
        vibrateAni.Play("naozhongding");
        _GameData.GetComponent<AudioController>().PlayGameSound(21, 5f, false);
    }
}
