/*
 * Renders one clothing entry of the fitting room and acts on a click of it. ShowItem reads the
 * saved ownership flag, the player level and the worn slot from CryptoPrefs. It picks one of four
 * states (0 locked by level, 1 for sale, 2 owned, 3 worn), shows the matching badge and loads the
 * icon. GetCloth then acts on that state: it hands unlock requests to GameRoot, spends gold or
 * stone and re-runs ShowItem, or dresses or undresses the cat on FitCat and asks FittingRoom to
 * resync. ShowItem must run before GetCloth, since cur_cloth, id and type are only set there.
 */
using UnityEngine;
using UnityEngine.UI;
public class ClothItem : MonoBehaviour {

    public Image Icon;
    public GameObject State_Select;
    public GameObject State_Locked;
    public GameObject State_Gold;
    public GameObject State_Stone;
    public Text Locked_Text;
    public Text Gold_Text;
    public Text Stone_Text;
    /// <summary>
    /// 1-based item number within its clothing type; the worn-slot keys and the playball calls use
    /// id minus one.
    /// </summary>
    private int id;
    /// <summary>
    /// 0 locked, 1 purchasable, 2 owned, 3 worn; set by ShowItem and read by GetCloth.
    /// </summary>
    private int state = 0;
    private int type = 0;

    private GameObject Cat_Fit;
    private ClothesInfo cur_cloth;
    void Awake()
    {
        // GameObject.Find returns null when no active MainGame object exists, so the following
        // .transform access would throw; the scene needs MainGame with a Fit/FitCat child before
        // this item wakes.
        Cat_Fit = GameObject.Find("MainGame").transform.Find("Fit/FitCat").gameObject;
    }
    public void ShowItem(ClothesInfo cloth_clone, int cid)
    {
        cur_cloth = cloth_clone;
        id = cid;
        type = cloth_clone.Type;
        // All four badges are cleared first so that a re-render after buying or dressing shows
        // only the badge for the new state.
        State_Select.gameObject.SetActive(false);
        State_Locked.gameObject.SetActive(false);
        State_Gold.gameObject.SetActive(false);
        State_Stone.gameObject.SetActive(false);

        // The key cat1_colth_{Type}_{cid} holds 0 for not owned and 1 for owned.
        if (CryptoPrefs.HasKey("cat1_colth_" + cloth_clone.Type + "_" + cid))
        {
            if (CryptoPrefs.GetInt("cat1_colth_" + cloth_clone.Type + "_" + cid, 0) == 0)
            {
                // Level gate: with level 3 and UnLocked 5 the item stays locked and shows "LV.5".
                if (CryptoPrefs.GetInt("cat1_property_level", 0) < cloth_clone.UnLocked)
                {
                    State_Locked.gameObject.SetActive(true);
                    Locked_Text.text = "LV." + cloth_clone.UnLocked;
                    state = 0;
                }
                else
                {
                    // BuyType 0 items are free once the level is reached, so they are marked owned
                    // here without any payment.
                    if (cloth_clone.BuyType == 0)
                    {
                        CryptoPrefs.SetInt("cat1_colth_" + cloth_clone.Type + "_" + cid, 1);
                        state = 2;
                    }
                    else if (cloth_clone.BuyType == 1)
                    {
                        state = 1;
                        State_Gold.gameObject.SetActive(true);
                        Gold_Text.text = cloth_clone.Gold.ToString();
                    }
                    else if (cloth_clone.BuyType == 2)
                    {
                        state = 1;
                        State_Stone.gameObject.SetActive(true);
                        Stone_Text.text = cloth_clone.Coin.ToString();
                    }
                }
            }
            else
            {
                state = 2;
            }
        }
        else
        {
            // First time this item is shown: the flag is created as 0 (not owned), then the same
            // level and price checks as above run.
            CryptoPrefs.SetInt("cat1_colth_" + cloth_clone.Type + "_" + cid, 0);
            if (CryptoPrefs.GetInt("cat1_property_level", 0) < cloth_clone.UnLocked)
            {
                State_Locked.gameObject.SetActive(true);
                Locked_Text.text = "LV." + cloth_clone.UnLocked;
                state = 0;
            }
            else
            {
                if (cloth_clone.BuyType == 0)
                {
                    CryptoPrefs.SetInt("cat1_colth_" + cloth_clone.Type + "_" + cid, 1);
                    state = 2;
                }
                else if (cloth_clone.BuyType == 1)
                {
                    state = 1;
                    State_Gold.gameObject.SetActive(true);
                    Gold_Text.text = cloth_clone.Gold.ToString();
                }
                else if (cloth_clone.BuyType == 2)
                {
                    state = 1;
                    State_Stone.gameObject.SetActive(true);
                    Stone_Text.text = cloth_clone.Coin.ToString();
                }
            }
        }

        // Runs after the ownership checks, so a worn item ends in state 3 with the select badge
        // even if it is also locked or for sale.
        switch (cloth_clone.Type)
        {
            case 1:
                Icon.sprite = Resources.Load<Sprite>("FitRoom/UI/Skirt/Skirt_" + cid);
                // The worn key stores item number minus one and defaults to 0, so with no saved
                // choice item 1 of each type counts as worn.
                if (CryptoPrefs.GetInt("cat1_clothon_1", 0) == cid - 1)
                {
                    State_Select.gameObject.SetActive(true);
                    state = 3;
                }
                break;
            case 2:
                Icon.sprite = Resources.Load<Sprite>("FitRoom/UI/Hat/Hat_" + cid);
                if (CryptoPrefs.GetInt("cat1_clothon_2", 0) == cid - 1)
                {
                    State_Select.gameObject.SetActive(true);
                    state = 3;
                }
                break;
            case 3:
                Icon.sprite = Resources.Load<Sprite>("FitRoom/UI/Necklace/Necklace_" + cid);
                if (CryptoPrefs.GetInt("cat1_clothon_3", 0) == cid - 1)
                {
                    State_Select.gameObject.SetActive(true);
                    state = 3;
                }
                break;
            case 4:
                Icon.sprite = Resources.Load<Sprite>("FitRoom/UI/Glasses/Glasses_" + cid);
                if (CryptoPrefs.GetInt("cat1_clothon_4", 0) == cid - 1)
                {
                    State_Select.gameObject.SetActive(true);
                    state = 3;
                }
                break;
            case 5:
                Icon.sprite = Resources.Load<Sprite>("FitRoom/UI/Shoes/Shoes_" + cid);
                if (CryptoPrefs.GetInt("cat1_clothon_5", 0) == cid - 1)
                {
                    State_Select.gameObject.SetActive(true);
                    state = 3;
                }
                break;
            default:
                break;
        }
    }

    public void GetCloth()
    {
        switch (state)
        {
            case 0:         ///解锁
                // Unlock price is half the remaining levels plus a share of the item price, using
                // integer division. Example: UnLocked 10, level 6, Gold 500 gives temp 5, p1 2,
                // price 2 + 50 = 52.
                int price = 0;
                if (cur_cloth.BuyType == 1)
                {
                    int temp = cur_cloth.UnLocked + 1 - CryptoPrefs.GetInt("cat1_property_level", 0);
                    int p1 = temp / 2;
                    price = p1 + cur_cloth.Gold / 10;
                }
                else
                {
                    // Any BuyType other than 1 lands here and adds the full Coin price, not a
                    // tenth of it.
                    int temp = cur_cloth.UnLocked + 1 - CryptoPrefs.GetInt("cat1_property_level", 0);
                    int p1 = temp / 2;
                    price = p1 + cur_cloth.Coin;
                }
                // GameRoot receives the price, item number and type and handles the payment and
                // the unlock itself.
                GameObject.Find("GameData").GetComponent<GameRoot>().BuyUnLockGoods(price, id, cur_cloth.Type);
                break;
            case 1:         ///购买
                if (cur_cloth.BuyType == 1)
                {
                    // Gold items draw on cat1_coin_golds and stone items on cat1_coin_money;
                    // nothing is spent when the balance is short.
                    if (CryptoPrefs.GetInt("cat1_coin_golds", 0) >= cur_cloth.Gold)
                    {
                        CryptoPrefs.SetInt("cat1_coin_golds", CryptoPrefs.GetInt("cat1_coin_golds", 0) - cur_cloth.Gold);
                        CryptoPrefs.SetInt("cat1_colth_" + cur_cloth.Type + "_" + id, 1);
                        GameObject.Find("GameData").GetComponent<GameRoot>().SyncCoins();
                        // Re-rendering moves the item from state 1 to owned (or worn), so the next
                        // click dresses instead of buying again.
                        ShowItem(cur_cloth, id);
                    }
                    else
                    {
                        GameObject.Find("GameData").GetComponent<GameRoot>().GoldLess();
                    }
                }
                else if (cur_cloth.BuyType == 2)
                {
                    if (CryptoPrefs.GetInt("cat1_coin_money", 0) >= cur_cloth.Coin)
                    {
                        CryptoPrefs.SetInt("cat1_coin_money", CryptoPrefs.GetInt("cat1_coin_money", 0) - cur_cloth.Coin);
                        CryptoPrefs.SetInt("cat1_colth_" + cur_cloth.Type + "_" + id, 1);
                        GameObject.Find("GameData").GetComponent<GameRoot>().SyncCoins();
                        ShowItem(cur_cloth, id);
                    }
                    else
                    {
                        GameObject.Find("GameData").GetComponent<GameRoot>().StoneLess();
                    }
                }
                break;
            case 2:         ///穿衣
                switch (type)
                {
                    case 1:
                        // Type 1 takes its icon from the Skirt folder but is dressed through
                        // ShirtsCtr.
                        Cat_Fit.GetComponent<playball>().ShirtsCtr(id - 1);
                        // The saved choice lets ShowItem mark this item as worn on its next
                        // render.
                        CryptoPrefs.SetInt("cat1_clothon_1", id - 1);
                        break;
                    case 2:
                        Cat_Fit.GetComponent<playball>().HatsCtr(id - 1);
                        CryptoPrefs.SetInt("cat1_clothon_2", id - 1);
                        break;
                    case 3:
                        Cat_Fit.GetComponent<playball>().NecklacesCtr(id - 1);
                        CryptoPrefs.SetInt("cat1_clothon_3", id - 1);
                        break;
                    case 4:
                        Cat_Fit.GetComponent<playball>().GlassesCtr(id - 1);
                        CryptoPrefs.SetInt("cat1_clothon_4", id - 1);
                        break;
                    case 5:
                        Cat_Fit.GetComponent<playball>().ShoesCtr(id - 1);
                        CryptoPrefs.SetInt("cat1_clothon_5", id - 1);
                        break;
                    default:
                        break;
                }
                // SyncCloth is called after saving so the fitting room can refresh item badges
                // against the new worn choice.
                GameObject.Find("Canvas").transform.Find("Fitting Room").GetComponent<FittingRoom>().SyncCloth();
                break;
            case 3:        ///脱衣
                switch (type)
                {
                    case 1:
                        // 20 is passed to the same control method to take the piece off, while -1
                        // is saved so that no item numbered from 1 upward matches the worn check
                        // in ShowItem.
                        Cat_Fit.GetComponent<playball>().ShirtsCtr(20);
                        CryptoPrefs.SetInt("cat1_clothon_1", -1);
                        break;
                    case 2:
                        Cat_Fit.GetComponent<playball>().HatsCtr(20);
                        CryptoPrefs.SetInt("cat1_clothon_2", -1);
                        break;
                    case 3:
                        Cat_Fit.GetComponent<playball>().NecklacesCtr(20);
                        CryptoPrefs.SetInt("cat1_clothon_3", -1);
                        break;
                    case 4:
                        Cat_Fit.GetComponent<playball>().GlassesCtr(20);
                        CryptoPrefs.SetInt("cat1_clothon_4", -1);
                        break;
                    case 5:
                        Cat_Fit.GetComponent<playball>().ShoesCtr(20);
                        CryptoPrefs.SetInt("cat1_clothon_5", -1);
                        break;
                    default:
                        break;
                }
                GameObject.Find("Canvas").transform.Find("Fitting Room").GetComponent<FittingRoom>().SyncCloth();
                break;
            default:
                break;
        }
    }
}
