/*
 * One slot in the food bar: it either shows a stored food with its saved count or, after ShowAdd,
 * acts as a button to the food shop. Choosing a food runs a chain of checks on GameRoot and
 * CatController values. It then puts the food down, schedules the placing effect at 1 s and its
 * end at 3 s, fills FoodOfPen and takes one from the saved count. GuidePutfood does the same for
 * item 10 without the checks.
 */
using UnityEngine;
using UnityEngine.UI;

public class FoodItem : MonoBehaviour {

    GameObject _GameData;
    Transform UIRoot;
    public Image food_icon;
    public Text food_count; 
    FoodInfo cur_food;
    bool isadd;
    public void ShowFood(FoodInfo foodinfo)
    {
        // A count of zero hides the slot and returns before any field is set.
        if (CryptoPrefs.GetInt("cat1_items_"+foodinfo.ItemId,0)==0)
        {
            gameObject.SetActive(false);
            return;
        }
        isadd = false;
        cur_food = foodinfo; 
        // Counts are stored per item under "cat1_items_" plus the item id.
        food_count.text = CryptoPrefs.GetInt("cat1_items_"+foodinfo.ItemId,0).ToString();
        food_icon.sprite = Resources.Load<Sprite>("Props/prop_" + foodinfo.ItemId);
        _GameData = GameObject.Find("GameData");
        UIRoot = GameObject.Find("Canvas").transform;

    }
    public void ShowAdd()
    { 
        // Switches the slot to add mode; only _GameData is needed, since SelectFood then just
        // opens the shop.
        _GameData = GameObject.Find("GameData");
        isadd = true;
        food_count.text = string.Empty;
        food_icon.sprite = Resources.Load<Sprite>("Props/add");

    }
    void EndSpecialState()
    {
        _GameData.GetComponent<AnimationController>().special_state = 0;
    }
    public void SelectFood()
    {
        if (isadd)
        {
            // State 1 is the one set together with GoToEatingState below, and 103 is set by the
            // fitting room; in either state the shop does not open.
            if (_GameData.GetComponent<CatController>().CatStateAnima == 1)
            {
                return;
            }
            if (_GameData.GetComponent<CatController>().CatStateAnima == 103)
            {
                return;
            }
            _GameData.GetComponent<GameRoot>().GoToFoodShop(); 
        }
        else
        {
            // Checked first, so a low value plays the refusal animation even when FoodOfPen is
            // set; special_state is cleared 4 s later.
            if (_GameData.GetComponent<GameRoot>().Cat_Shit_Value < 20)
            {
                _GameData.GetComponent<AnimationController>().play("nottoeat");
                Invoke("EndSpecialState", 4f);
                return;
            }
            // While FoodOfPen is above zero, nothing more is placed.
            if (_GameData.GetComponent<GameRoot>().FoodOfPen > 0)
            {
                return; 
            }
            if (_GameData.GetComponent<CatController>().CatStateAnima == 1)
            {
                return;
            } 
            if (_GameData.GetComponent<CatController>().CatStateAnima == 103)
            {
                return;
            }
            // Eating starts only below 100; at 100 or more the refusal animation plays instead.
            if (_GameData.GetComponent<GameRoot>().Cat_Eat_Value < 100)
            {
                _GameData.GetComponent<CatController>().CatStateAnima = 1; 
                _GameData.GetComponent<CatController>().GoToEatingState(); 
            }
            else
            {
                _GameData.GetComponent<AnimationController>().play("nottoeat");
                Invoke("EndSpecialState", 4f);
                return;
            }
            putfood(); 
            // Invoke calls by method name, so these strings must match showfoodeffect and
            // closeeffect.
            Invoke("showfoodeffect", 1f);
            Invoke("closeeffect",3f); 
            _GameData.GetComponent<GameRoot>().FoodOfPen = cur_food.Hunger;
            // The saved count drops by one, and ShowFood refreshes the label, hiding the slot once
            // it reaches zero.
            CryptoPrefs.SetInt("cat1_items_" + cur_food.ItemId, CryptoPrefs.GetInt("cat1_items_" + cur_food.ItemId, 0) - 1); 
            ShowFood(cur_food);
            _GameData.GetComponent<AudioController>().PlayGameSound(70, 5.0f, false); 
        }
    }
    public void GuidePutfood()
    {
        // Relies on _GameData having been set by an earlier ShowFood or ShowAdd.
        _GameData.GetComponent<CatController>().selectfoodput(10);
        Invoke("showfoodeffect", 1f);
        Invoke("closeeffect", 3f);
        _GameData.GetComponent<GameRoot>().FoodOfPen = 30; 
        CryptoPrefs.SetInt("cat1_items_" + 10, CryptoPrefs.GetInt("cat1_items_" + 10, 0) - 1); 
        ShowFood(Res.FoodInfos[1]);
        _GameData.GetComponent<CatController>().CatStateAnima = 1;
        _GameData.GetComponent<CatController>().GoToEatingState();
    }
    void putfood()
    {
        _GameData.GetComponent<CatController>().selectfoodput(cur_food.ItemId);
    }
    void showfoodeffect()
    {
        // Reads cur_food when it runs, 1 s after placing. Ids 10 to 12, 17, 18 or 20, and 19 pick
        // effects 0 to 3 and call addfood with eatfoodtype 0; every other id uses effect 4 and
        // eatfoodtype 1 without addfood.
        if (cur_food.ItemId == 10 || cur_food.ItemId == 11 || cur_food.ItemId == 12)
        {
            _GameData.GetComponent<CatController>().addfood();
            _GameData.GetComponent<CatController>().putfoodeffect(0);
            _GameData.GetComponent<CatController>().eatfoodtype = 0;
        }
        else if (cur_food.ItemId == 17)
        {
            _GameData.GetComponent<CatController>().addfood();
            _GameData.GetComponent<CatController>().putfoodeffect(1);
            _GameData.GetComponent<CatController>().eatfoodtype = 0;
        }
        else if (cur_food.ItemId == 18 || cur_food.ItemId == 20)
        {
            _GameData.GetComponent<CatController>().addfood();
            _GameData.GetComponent<CatController>().putfoodeffect(2);
            _GameData.GetComponent<CatController>().eatfoodtype = 0;
        }
        else if (cur_food.ItemId == 19)
        {
            _GameData.GetComponent<CatController>().addfood();
            _GameData.GetComponent<CatController>().putfoodeffect(3);
            _GameData.GetComponent<CatController>().eatfoodtype = 0;
        }
        else
        {
            _GameData.GetComponent<CatController>().putfoodeffect(4);
            _GameData.GetComponent<CatController>().eatfoodtype = 1;
        }
    }
    void closeeffect()
    {
        // Runs 3 s after placing and ends both the effect and the placed food.
        _GameData.GetComponent<CatController>().endputfoodeffect();
        _GameData.GetComponent<CatController>().endfoodput();
    } 

}
