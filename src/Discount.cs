/*
 * Fills and runs the two-slot discount offer panel. ShowDiscount picks each slot's PromotionInfo
 * by the indexes saved in CryptoPrefs, fills its texts and icon, and wires its button either to an
 * in-game stone payment through PayDis or to a store purchase through GamePay. SyncBuy covers
 * bought slots. SyncTime works out how long the offer has left from a saved start stamp, rolling
 * the start forward by whole days once it has expired. Update then counts that remainder down once
 * per second into the Time label.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class Discount : MonoBehaviour {

    public GameObject DiscountUI;
    public GameObject tt_cn;
    public GameObject tt_en;
    public Text Time;
    private float discounttime = 0;
    private TimeSpan cur_time;

    public Text OneGiftCount;
    public Text OneCount;
    public Image OneIcon;
    public Button OneBtn;
    public Text OnePrice;
    public GameObject OneTypeStone;
    public GameObject OneTypeMoney;
    public Text OneOldPrice;
    public GameObject OneOldTypeStone;
    public GameObject OneOldTypeMoney;
    public GameObject OneZhao;

    public Text TwoGiftCount;
    public Text TwoCount;
    public Image TwoIcon;
    public Button TwoBtn;
    public Text TwoPrice;
    public GameObject TwoTypeStone;
    public GameObject TwoTypeMoney;
    public Text TwoOldPrice;
    public GameObject TwoOldTypeStone;
    public GameObject TwoOldTypeMoney;
    public GameObject TwoZhao;
    /// <summary>
    /// Set to 1 or 2 when a slot starts a store purchase, to record which offer it came from;
    /// nothing in this class reads it.
    /// </summary>
    public int BuyNo;
    public void ShowDiscount()
    {
        ///第一个促销
        PromotionInfo theone = Res.PromotionInfos[CryptoPrefs.GetInt("cat1_discount_one",0)];
        OneGiftCount.text = "-"+theone.Gift;
        OneCount.text = theone.Number.ToString();
        OneIcon.sprite = Resources.Load<Sprite>("Props/prop_" + theone.ItemId);
        OnePrice.text = theone.USAMoney.ToString();
        OneOldPrice.text = theone.USAOriginal.ToString();
        // Listeners are cleared first because ShowDiscount can run again, and each run would
        // otherwise add another handler to the same button.
        OneBtn.onClick.RemoveAllListeners();
        if (theone.USAType == 1)
        {
            OneTypeStone.gameObject.SetActive(true);
            OneTypeMoney.gameObject.SetActive(false);
            OneOldTypeStone.gameObject.SetActive(true);
            OneOldTypeMoney.gameObject.SetActive(false);
            // The lambda captures theone, so the button keeps paying for the promotion chosen at
            // this call until ShowDiscount runs again.
            OneBtn.onClick.AddListener(() => {
                // The onepay flag blocks a second stone purchase of the same slot.
                if (CryptoPrefs.GetInt("cat1_discount_onepay", 0) == 0)
                {
                    PayDis((int)theone.USAMoney, theone.ItemId, theone.Number, 1);
                    // SyncBuy runs even when PayDis found too little stone and left the flag at 0,
                    // in which case the cover stays hidden.
                    SyncBuy();
                    GameObject.Find("GameData").GetComponent<AudioController>().PlayGameSound(70, 5f, false);
                }

            });
        }
        else
        {
            OneTypeStone.gameObject.SetActive(false);
            OneTypeMoney.gameObject.SetActive(true);
            OneOldTypeStone.gameObject.SetActive(false);
            OneOldTypeMoney.gameObject.SetActive(true);
            OneBtn.onClick.AddListener(() => {
                BuyNo = 1;
                GamePay.GetInstance().PayGoogle("com.fenrelin.virtualcat.free.item7");
                GameObject.Find("GameData").GetComponent<AudioController>().PlayGameSound(70, 5f, false);
            });
        }

        ///第二个促销
        PromotionInfo thenext = Res.PromotionInfos[CryptoPrefs.GetInt("cat1_discount_two", 0)];
        TwoGiftCount.text = "-" + thenext.Gift;
        TwoCount.text = thenext.Number.ToString();
        TwoIcon.sprite = Resources.Load<Sprite>("Props/prop_" + thenext.ItemId);
        TwoPrice.text = thenext.USAMoney.ToString();
        TwoOldPrice.text = thenext.USAOriginal.ToString();
        TwoBtn.onClick.RemoveAllListeners();
        if (thenext.USAType == 1)
        {
            TwoTypeStone.gameObject.SetActive(true);
            TwoTypeMoney.gameObject.SetActive(false);
            TwoOldTypeStone.gameObject.SetActive(true);
            TwoOldTypeMoney.gameObject.SetActive(false);
            TwoBtn.onClick.AddListener(() => {
                if (CryptoPrefs.GetInt("cat1_discount_twopay", 0) == 0)
                {
                    PayDis((int)thenext.USAMoney, thenext.ItemId, thenext.Number, 2);
                    SyncBuy();
                    GameObject.Find("GameData").GetComponent<AudioController>().PlayGameSound(70, 5f, false);
                }

            });
        }
        else
        {
            TwoTypeStone.gameObject.SetActive(false);
            TwoTypeMoney.gameObject.SetActive(true);
            TwoOldTypeStone.gameObject.SetActive(false);
            TwoOldTypeMoney.gameObject.SetActive(true);
            TwoBtn.onClick.AddListener(() => {
                BuyNo = 2;
                GamePay.GetInstance().PayGoogle("com.fenrelin.virtualcat.free.item7");
                GameObject.Find("GameData").GetComponent<AudioController>().PlayGameSound(70, 5f, false);
            });
        }
        SyncBuy();
        SyncTime();
    }

    public void SyncBuy()
    {
        if (CryptoPrefs.GetInt("cat1_discount_onepay", 0) == 0)
        {
            OneZhao.gameObject.SetActive(false);
        }
        else
        {
            OneZhao.gameObject.SetActive(true);
        }

        if (CryptoPrefs.GetInt("cat1_discount_twopay", 0) == 0)
        {
            TwoZhao.gameObject.SetActive(false);
        }
        else
        {
            TwoZhao.gameObject.SetActive(true);
        }
            
        // Only once both slots are bought is the effect object under the MainUI settings hidden;
        // nothing here shows it again.
        if (CryptoPrefs.GetInt("cat1_discount_onepay", 0) != 0 && CryptoPrefs.GetInt("cat1_discount_twopay", 0) != 0)
        {
            GameObject.Find("Canvas").transform.Find("MainUI/cointool/setting/effect").gameObject.SetActive(false);
        }
    }

    public void SyncTime()
    {
        try
        {
            // Without a saved start stamp, cur_time stays at zero and Update shows no countdown.
            if (CryptoPrefs.HasKey("cat1_discount_time"))
            {
                // This reads GameRoot from the same GameObject as Discount, unlike the GameData
                // lookups elsewhere.
                TimeSpan GapTime = DateTime.Now - GetComponent<GameRoot>().StampToDateTime(CryptoPrefs.GetInt("cat1_discount_time", 0).ToString());
                // The offer length comes from the slot-one promotion's Time in hours and is used
                // for both slots.
                TimeSpan discount = new TimeSpan(0, Res.PromotionInfos[CryptoPrefs.GetInt("cat1_discount_one", 0)].Time, 0, 0);
                
                cur_time = discount - GapTime;
                if (cur_time.TotalSeconds < 0)
                {

                    // Each pass adds a day to the remainder and moves the saved start a day later.
                    // Example: Time 24 and 50 hours elapsed gives -26 h, then -2 h, then 22 h,
                    // with the start moved two days.
                    while (cur_time.TotalSeconds < 0)
                    {
                        
                        cur_time += new TimeSpan(0, 24, 0, 0);
                        DateTime start = GetComponent<GameRoot>().StampToDateTime(CryptoPrefs.GetInt("cat1_discount_time",0).ToString());
                        CryptoPrefs.SetInt("cat1_discount_time",GetComponent<GameRoot>().DateTimeToStamp(start.AddDays(1)));
                    }
                    // restDiscount is called once after the roll-forward, not once per skipped
                    // day.
                    GetComponent<GameRoot>().restDiscount();
                }
            }
        }
        catch (Exception)
        {
            throw;
        }
    }

    void Update()
    {
        if(cur_time.TotalSeconds > 0)
        {
            // discounttime gathers frame time so the label changes once per second; it starts at
            // 0, so the first tick happens on the first frame.
            if (discounttime > 0)
            {
                discounttime -= UnityEngine.Time.deltaTime;
            }
            else
            {
                cur_time -= new TimeSpan(0, 0, 0, 1);
                discounttime = 1.0f;
                // Days fold into the hour count and the fields are not zero-padded, so 1 day 2 h 3
                // min 7 s shows as 26:3:7.
                Time.text = (cur_time.Hours+cur_time.Days*24) + ":" + cur_time.Minutes+":"+cur_time.Seconds;
            }
        }
    }

    public void CloseDiscount()
    {
        DiscountUI.gameObject.SetActive(false);
        gameObject.GetComponent<AudioController>().PlayGameSound(11, 5f, false);
    }

    /// <summary>
    /// payid selects which bought flag to set: 1 for the first slot, 2 for the second.
    /// </summary>
    private void PayDis(int price,int itemid,int count,int payid)
    {
        // When stone is short, nothing is spent; the player is sent to the stone shop and the
        // panel closes.
        if (CryptoPrefs.GetInt("cat1_coin_money", 0) < price)
        {
            GameObject.Find("GameData").GetComponent<GameRoot>().GoToStoneShop();
            CloseDiscount();
            return;
        }

        CryptoPrefs.SetInt("cat1_coin_money", CryptoPrefs.GetInt("cat1_coin_money", 0) - price);

        if (payid == 1)
        {
            CryptoPrefs.SetInt("cat1_discount_onepay", 1);
        }
        else if(payid == 2)
        {
            CryptoPrefs.SetInt("cat1_discount_twopay", 1);
        }
		GameObject.Find("GameData").GetComponent<GameRoot>().GotProps(itemid,count);
        // The item id picks which display to refresh after GotProps: 1 coins, 3 to 49 food, above
        // 50 toys; 2 and 50 refresh nothing.
        if(itemid == 1)
        {
            GameObject.Find("GameData").GetComponent<GameRoot>().SyncCoins();
        }
        else if (2<itemid &&itemid< 50)
        {
            GameObject.Find("GameData").GetComponent<GameRoot>().SyncFoodItems();
        }
        else if(itemid >50)
        {
            GameObject.Find("GameData").GetComponent<GameRoot>().SyncToyCount();
        }
    }

}
