/*
 * Bridges the Unity game to its Android activity: a singleton component sends ad, video, share,
 * rating, payment and photo requests to the Java side, and applies the string replies by updating
 * the GameRoot, Discount or PhotoShare components and CryptoPrefs keys. The activity handle is set
 * once in Start, so every request method depends on Start having run first. The CryptoPrefs key
 * "Game_AD" gates the ad requests: while it reads 0 they are sent, and the purchase with pay id 6
 * sets it to 1, after which they are skipped.
 */
using UnityEngine;
using System;

public class GamePay : MonoBehaviour
{

    /// <summary>
    /// Assigned in Start, so GetInstance returns null until this component has started.
    /// </summary>
    private static GamePay _instance;


    public static GamePay GetInstance()
    {
        return _instance;
    }

    // Use this for initialization
    void Start()
    {
        _instance = this;
        InitAndroid();
    }

    // Update is called once per frame
    void Update()
    {

    }


    /// <summary>
    /// Current Android activity, looked up in InitAndroid and used as the target of every Java call
    /// below.
    /// </summary>
    AndroidJavaObject activity;


    void InitAndroid()
    {
        try
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            activity = jc.GetStatic<AndroidJavaObject>("currentActivity");

            // The banner is requested only while GameRoot.IsBannerAD is false; setting it true
            // makes later InitAndroid runs skip the banner while that flag stays true.
            if (!GameObject.Find("GameData").GetComponent<GameRoot>().IsBannerAD)
            {
                MyShowToast();
                GameObject.Find("GameData").GetComponent<GameRoot>().IsBannerAD = true;
            }


            // Asks the Java side for the capture path; the answer is stored by PicturePath on the
            // PhotoShare component.
            GetPicturePath();

        }
        catch (Exception e1)
        {

        }
    }

    public void ReturnGame()
    {
        activity.Call("onBackPressed");
    }


    public void IsHaveVideo(string videoid)
    {
        activity.Call("IsHaveVideo", videoid);
    }


    public void IsHaveVideoCallBack(string str)
    {
        // With no network the reply string is ignored and the no-video path is taken.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            GameObject.Find("GameData").GetComponent<GameRoot>().PlayVideoLess();
            return;
        }
        // Reply "1" plays the video, "2" goes to SuspendBtn2, and any other value, including
        // empty, counts as no video.
        if (str == "1")
        {
            GameObject.Find("GameData").GetComponent<GameRoot>().magicPlayVideo();
        }
        else if (str == "2")
        {
            GameObject.Find("GameData").GetComponent<GameRoot>().SuspendBtn2();

        }
        else
        {
            GameObject.Find("GameData").GetComponent<GameRoot>().PlayVideoLess();
        }


    }



    public void PlayVideo()
    {
        activity.Call("PlayVideo");
    }

    public void PlayVideoCallBack(string str)
    {
        GameObject.Find("GameData").GetComponent<GameRoot>().MagicDoubleReward();
    }

    public void PlayVideoSuspend()
    {
        activity.Call("playRewardVideo");
    }

    public void PlayVideoSuspendCallback(string str)
    {
        // The reward box is shown one second after the reply, through Invoke.
        Invoke("PlayVideoSuspendGotItem", 1f); 
    }
    void PlayVideoSuspendGotItem()
    {
        GameObject.Find("GameData").GetComponent<GameRoot>().ShowGotGoldBox(10, 0);
    }


    public void Share()
    {
        activity.Call("share");
    }
    public void ShareCallBack(string str)
    {
        // The share reward is granted only while the "cat1_share_reward" key is absent;
        // ShareGotItem writes that key when it grants 150 gold.
        if (!CryptoPrefs.HasKey("cat1_share_reward"))
        {
            Invoke("ShareGotItem", 1f);
        }
    }
    void ShareGotItem()
    {
        GameObject.Find("GameData").GetComponent<GameRoot>().ShowGotGoldBox(150, 0);
        CryptoPrefs.SetInt("cat1_share_reward", 1);
    }


    public void MyShowDialog()
    {

        if (CryptoPrefs.GetInt("Game_AD", 0) == 0)
        {
            activity.Call("ShowAdInterstitial", new object[] { "1" });

        }
    }

    public void MyShowToast()
    {
        if (CryptoPrefs.GetInt("Game_AD", 0) == 0)
        {
            activity.Call("showBannerAD");
        }

    }
    public void HideBannerAD()
    {
        activity.Call("hideBannerAD");
    }

    public void ShowFaceBook()
    {
        // Once the rating reward key exists, the Java side is not called and GameRoot.FaceBookNo
        // handles the request.
        if (CryptoPrefs.HasKey("cat1_rate_reward"))
        {
            GameObject.Find("GameData").GetComponent<GameRoot>().FaceBookNo();
        }
        else
        {
            activity.Call("showfacebook");
        }

    }
    public void FaceBookCallBack(string str)
    {
        if (!CryptoPrefs.HasKey("cat1_rate_reward"))
        {
            // Only the rating key is recorded, two seconds after the reply; no gold is granted
            // here.
            Invoke("FaceBookGotItem", 2f);
        }
    }
    void FaceBookGotItem()
    {
        CryptoPrefs.SetInt("cat1_rate_reward", 1);
    }

    public void RateGame()
    {
        activity.Call("comment");
    }

    public void GetADOne()
    {
    }
    public void GetADTwo()
    {
        if (CryptoPrefs.GetInt("Game_AD", 0) == 0)
        {
            // Both calls are sent back to back, and only while ads are enabled.
            activity.Call("showSuccessAdBegin");
            activity.Call("showSuccessAdEnd");
        }
    }


    public void IsNativeLoaded()
    {
        if (CryptoPrefs.GetInt("Game_AD", 0) == 0)
        {
            activity.Call("IsNativeShow");
        }
        else
        {
            // With ads disabled, the return screen gets its no-native layout without asking the
            // Java side.
            GameObject.Find("GameData").GetComponent<GameRoot>()
                .GameReturn.GetComponent<ReturnTTScript>()
                .NONativePosition();
        }
    }
    public void IsNativeCallBack(string str)
    {
        try
        {
            // Only the exact string "true" places and shows the native ad; any other reply uses
            // the no-native layout.
            if (str == "true")
            {
                GameObject.Find("GameData").GetComponent<GameRoot>().GameReturn
                    .GetComponent<ReturnTTScript>()
                    .SetNativePosition();
                ShowNativeAD();
            }
            else
            {
                GameObject.Find("GameData").GetComponent<GameRoot>().GameReturn
                   .GetComponent<ReturnTTScript>()
                   .NONativePosition();
            }
        }
        catch (Exception E1)
        {

            throw;
        }
    }
    public void ShowNativeAD()
    {
        if (CryptoPrefs.GetInt("Game_AD", 0) == 0)
        {
            activity.Call("showNativeAd");
        }

    }
    public void HideNativeAD()
    {
        activity.Call("hideNativeAd");
    }
    public void MoreGame()
    {
        activity.Call("More");
    }

    public void ShowOffer()
    {
        activity.Call("showOffer");
    }
    public void OfferCallback(string str)
    {
        try
        {
            // An empty reply grants nothing, a non-numeric one makes Convert.ToInt32 throw, and
            // values of zero or less are ignored; for example, "250" shows a 250 gold box.
            if (str != string.Empty)
            {
                int gold = Convert.ToInt32(str);
                if (gold > 0)
                {
                    GameObject.Find("GameData").GetComponent<GameRoot>().ShowGotGoldBox(gold, 0);
                }
            }

        }
        catch (Exception E1)
        {
            throw;
        }
    }
    public void PayGoogle(string payid)
    {
        activity.Call("PayGoogle",payid);
    }

    public void GetPicturePath()//获取截图路径
    {

        activity.Call("GetCapturePathe");
    }

    public void PicturePath(string str)
    {
        GameObject.Find("GameData").GetComponent<PhotoShare>().PicturePath = str;
    }



    public void SyncPhoto(string path)
    {
        activity.Call("flushCameraEnviroment", path);
    }
    public void SyncPhotoCallback()
    {
        GameObject.Find("GameData").
            GetComponent<GameRoot>().
            SavedPhotoHint();
    }

    public void paycallback(string str)
    {
        try
        {
            // The pay id is the single character at index 30 of the reply, so it is a digit from 0
            // to 9; a shorter string throws.
            int payid = Convert.ToInt32(str.Substring(30, 1));
            // Pay id 7 sets the special gift flag, adds 150 money, 1000 gold and 5 of item 11,
            // then closes the special offer panel.
            if (payid == 7)
            {
                CryptoPrefs.SetInt("cat1_special_gift", 1);
                CryptoPrefs.SetInt("cat1_coin_money", CryptoPrefs.GetInt("cat1_coin_money", 0) + 150);
                CryptoPrefs.SetInt("cat1_coin_golds", CryptoPrefs.GetInt("cat1_coin_golds", 0) + 1000);
                CryptoPrefs.SetInt("cat1_items_11", CryptoPrefs.GetInt("cat1_items_11", 0) + 5);
                GameObject.Find("Canvas").transform.Find("SpecialOffer/SpecialOffer")
                    .GetComponent<SpecialOfferScript>().CloseSpecialOff();
            }
                else if (payid == 8)
                {
                    CryptoPrefs.SetInt("cat1_coin_money", CryptoPrefs.GetInt("cat1_coin_money", 0) +
                        Res.PromotionInfos[2].Number);
                    // BuyNo 1 or 2 marks the matching discount purchase as made; any other value
                    // marks nothing, and SyncBuy runs either way.
                    if (GameObject.Find("GameData").GetComponent<Discount>().BuyNo == 1)
                    {
                        CryptoPrefs.SetInt("cat1_discount_onepay", 1);
                    }
                    else if (GameObject.Find("GameData").GetComponent<Discount>().BuyNo == 2)
                    {
                        CryptoPrefs.SetInt("cat1_discount_twopay", 1);
                    }
                    else { }
                    GameObject.Find("GameData").GetComponent<Discount>().SyncBuy();
            }
            else if (payid==6)
            {
                // Setting Game_AD to 1 stops every ad request that checks this flag.
                CryptoPrefs.SetInt("Game_AD", 1);
            }
                else
                {
                    // Any other id indexes ShopMoneyInfos directly; for example, a '3' adds
                    // ShopMoneyInfos[3].Stone to the money count.
                    CryptoPrefs.SetInt("cat1_coin_money", CryptoPrefs.GetInt("cat1_coin_money", 0) + Res.ShopMoneyInfos[payid].Stone);
                }
            // These syncs run after every branch, so the coin, food and toy displays reflect the
            // new CryptoPrefs values.
            GameObject.Find("GameData").GetComponent<GameRoot>().SyncCoins();
            GameObject.Find("GameData").GetComponent<GameRoot>().SyncFoodItems();
            GameObject.Find("GameData").GetComponent<GameRoot>().SyncToyCount();
        }
        catch (Exception E1)
        {
            throw;
        }
    }


    private void loginedmessgae(string str)
    {
    }

    public void appquit(string str)
    {
        // Quits the application whatever reply string is passed.
        Application.Quit();
    }


    public void ShowLoading()
    {
    }

    public void HideLoading()
    {
    }





    public void AfterOnlinePay()
    {
    }


}
