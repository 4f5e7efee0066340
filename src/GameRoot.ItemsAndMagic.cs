/*
 * Keeps the player's item counts in CryptoPrefs under "cat1_items_" plus the item id, rebuilds the
 * food and toy toolbar lists from those counts, loads every config table from one XML document
 * into the Res dictionaries, and runs the daily free draw panel. ReadItem fills Res.FoodInfos and
 * Res.ToyInfos, which SyncFoodItems and SyncToyItems then index by keys 1 through Count. The draw
 * state lives in the prefs keys cat1_magic_time, cat1_magic_count and cat1_magic_reward0 to 2.
 * Start_Magic grants 2 draws once per local calendar day, Show_Magic and Open_Magic open the
 * panel, GotPropClose clears the shown rewards and opens it again, and Close_Magic brings back the
 * main scene. StampToDateTime and DateTimeToStamp convert between the stored Unix seconds and
 * local DateTime.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Linq;
using System.Linq;

//包括主界面的一切功能
public partial class GameRoot : MonoBehaviour {

    /// <summary>
    /// Each call flips the tool strip between x=1290 and x=550. tooltra is true while the strip
    /// sits at 550, so the next call sends it to 1290.
    /// </summary>
    public void moveTool() {
        if(tooltra) {
            tools_loop.localPosition=new Vector3(1290, -382, 0);
            tooltra=false;
        }else {
            tools_loop.localPosition=new Vector3(550, -382, 0);
            tooltra=true;
        }
    }
    //获得道具 进度获取形式的
    public void GotProps(int itemid, int count) {
        // Adds count to the stored amount, or stores count as the amount when the key is missing.
        // The value is added as given, so a negative count lowers the stored amount.
        if(CryptoPrefs.HasKey("cat1_items_"+itemid)) {
            int countitem=CryptoPrefs.GetInt("cat1_items_"+itemid);
            CryptoPrefs.SetInt("cat1_items_"+itemid, countitem+count);
        }else {
            CryptoPrefs.SetInt("cat1_items_"+itemid, count);
        }
        // Ids 1 and 2 also update a coin total, so both the item key and the coin key grow. For
        // example, itemid 1 with a stored 5 and count 3 gives cat1_items_1=8, and cat1_coin_golds
        // also goes up by 3.
        if(itemid==1) {//golds
            CryptoPrefs.SetInt("cat1_coin_golds", CryptoPrefs.GetInt("cat1_coin_golds")+count);
        }else if(itemid==2) {//money
            CryptoPrefs.SetInt("cat1_coin_money", CryptoPrefs.GetInt("cat1_coin_money")+count);
        }
    }
    private void GotBufferInt(string buffer) {
        string[] getitems=buffer.Split('&');
    }
    /// <summary>
    /// Returns the stored count for the item, or 0 when the key has never been written.
    /// </summary>
    private int ShowProp(int itemid) {
        int count=0;
        if(CryptoPrefs.HasKey("cat1_items_"+itemid)) {
            count=CryptoPrefs.GetInt("cat1_items_"+itemid);
        }
        return count;
    }
    //读玩具表和食物表
    public void SyncFoodItems() {
        // Rebuilds item_foods from scratch, so a food the player has used up drops out of the bar.
        item_foods.Clear();
        // Walks keys 1 through Count in order, so it assumes the food table's ids run from 1 with
        // no gaps. The list order follows those ids.
        for(int i=1;i<Res.FoodInfos.Count+1;i++) {
            // HasKey is checked before GetInt, and a count of 0 excludes the food, so only owned
            // foods are listed.
            if(CryptoPrefs.HasKey("cat1_items_"+Res.FoodInfos[i].ItemId)
                &&CryptoPrefs.GetInt("cat1_items_"+Res.FoodInfos[i].ItemId)>0) {
                item_foods.Add(Res.FoodInfos[i]);
            }
        }
        // Destroy takes effect at the end of the frame, so the old children are still under
        // Content while the new ones are added.
        foreach(Transform child0 in ToolBars[1].transform.Find("Viewport/Content")) {
            Destroy(child0.gameObject);
        }
        for(int i=0;i<item_foods.Count;i++) {
            GameObject item_food=Instantiate(Resources.Load("food_item_")) as GameObject;
            // SetParent keeps world position by default, which changes the local values. Scale,
            // position and rotation are therefore set again afterwards so each entry starts at
            // unit scale.
            item_food.transform.SetParent(ToolBars[1].transform.Find("Viewport/Content"));
            item_food.transform.localScale=new Vector3(1, 1, 1);
            item_food.transform.localPosition=new Vector3(-265, -166, 0);
            item_food.transform.localEulerAngles=new Vector3(0, 0, 0);
            item_food.GetComponent<FoodItem>().ShowFood(item_foods[i]);
        }
        //最后加一个new 占位符
        GameObject item_foodlast=Instantiate(Resources.Load("food_item_")) as GameObject;
        // The trailing entry calls ShowAdd instead of ShowFood. It is always last and is added
        // even when the player owns no food.
        item_foodlast.transform.SetParent(ToolBars[1].transform.Find("Viewport/Content"));
        item_foodlast.transform.localScale=new Vector3(1, 1, 1);
        item_foodlast.transform.localPosition=new Vector3(-265, -166, 0);
        item_foodlast.transform.localEulerAngles=new Vector3(0, 0, 0);
        item_foodlast.GetComponent<FoodItem>().ShowAdd();
    }
    //先同步吧10个玩具
    public void SyncToyItems() {
        // Makes one entry per row of the toy table (keys 1 through Count), whether or not the
        // player owns that toy. Existing children are not removed, so each call adds another full
        // set.
        for(int i=1;i<Res.ToyInfos.Count+1;i++) {
            GameObject item_toy=Instantiate(Resources.Load("toy_item_")) as GameObject;
            item_toy.transform.SetParent(ToolBars[0].transform.Find("Viewport/Content"));
            item_toy.transform.localScale=new Vector3(1, 1, 1);
            item_toy.transform.localPosition=new Vector3(-265, -166, 0);
            item_toy.transform.localEulerAngles=new Vector3(0, 0, 0);
            item_toy.GetComponent<ToyItem>().ShowToy(Res.ToyInfos[i]);
        }
    }
    public void SyncToyCount() {
        try {
            // Asks every child of the plays bar to refresh its own count. Each child must carry a
            // ToyItem component, or GetComponent returns null and the call throws; the catch
            // rethrows the exception unchanged.
            foreach(Transform child1 in UIRoot.Find("toolbar/plays/Viewport/Content")) {
                child1.GetComponent<ToyItem>().SyncToy();
            }
        } catch (Exception) {

            throw;
        }
    }
    //显示2个背包 道具和食物
    private void ShowAllBar() {
        try {
            // Fills the bars from the lists as they are now, without clearing the old entries
            // first. Foods come first, then the trailing add placeholder, then plain prop_item_
            // objects for toys in bar 0 and sleeps in bar 2, which get no data call.
            for(int i=0;i<item_foods.Count;i++) {
                GameObject item_food=Instantiate(Resources.Load("food_item_")) as GameObject;
                item_food.transform.SetParent(ToolBars[1].transform.Find("Viewport/Content"));
                item_food.transform.localScale=new Vector3(1, 1, 1);
                item_food.transform.localPosition=new Vector3(-265, -166, 0);
                item_food.transform.localEulerAngles=new Vector3(0, 0, 0);
                item_food.GetComponent<FoodItem>().ShowFood(item_foods[i]);
            }
            //最后加一个new 占位符
            GameObject item_foodlast=Instantiate(Resources.Load("food_item_")) as GameObject;
            item_foodlast.transform.SetParent(ToolBars[1].transform.Find("Viewport/Content"));
            item_foodlast.transform.localScale=new Vector3(1, 1, 1);
            item_foodlast.transform.localPosition=new Vector3(-265, -166, 0);
            item_foodlast.transform.localEulerAngles=new Vector3(0, 0, 0);
            item_foodlast.GetComponent<FoodItem>().ShowAdd();

            for(int i=0;i<item_toys.Count;i++) {
                GameObject item_toy=Instantiate(Resources.Load("prop_item_")) as GameObject;
                item_toy.transform.SetParent(ToolBars[0].transform.Find("Viewport/Content"));
                item_toy.transform.localScale=new Vector3(1, 1, 1);
                item_toy.transform.localPosition=new Vector3(-265, -166, 0);
                item_toy.transform.localEulerAngles=new Vector3(0, 0, 0);
            }
            for(int i=0;i<item_sleeps.Count;i++) {
                GameObject item_toy=Instantiate(Resources.Load("prop_item_")) as GameObject;
                item_toy.transform.SetParent(ToolBars[2].transform.Find("Viewport/Content"));
                item_toy.transform.localScale=new Vector3(1, 1, 1);
                item_toy.transform.localPosition=new Vector3(-265, -166, 0);
                item_toy.transform.localEulerAngles=new Vector3(0, 0, 0);
            }
        } catch (Exception) {
            throw;
        }
    }

    private void ReadItem() {
        // Acts as a load-once guard: the whole parse is skipped once the task table holds
        // anything. This depends on the task section being non-empty after the first load.
        if(Res.TaskInfos.Count!=0) {
            return;
        }
        // The whole config is one XML document parsed from the string form of ConfigAsset, with
        // one child element per table.
        var doc=XElement.Parse(ConfigAsset.ToString());
        // Each query is lazy and only runs inside its foreach. A missing attribute throws at
        // .Value and a non-numeric value throws in int.Parse; either stops the load partway, so
        // the tables filled so far stay filled.
        var qquery0=doc.Element("tasks").Elements("task");
        var qquery0lq=from element in qquery0
                      select new TaskInfo
                      {
                          Id=int.Parse(element.Attribute("id").Value),
                          Type=int.Parse(element.Attribute("type").Value),
                          Minlevel=int.Parse(element.Attribute("minlevel").Value),
                          Maxlevel=int.Parse(element.Attribute("maxlevel").Value),
                          Count=int.Parse(element.Attribute("count").Value),
                          Rewardid=int.Parse(element.Attribute("rewardid").Value)
                      };
        foreach(TaskInfo taskinfo0lq in qquery0lq) {
            // Tasks are keyed by their id attribute.
            Res.TaskInfos.Add(taskinfo0lq.Id, taskinfo0lq);
        }

        var query1=doc.Element("items").Elements("item");
        var query1lq=from element in query1
                     select new ItemInfo {
                         Id=int.Parse(element.Attribute("id").Value),
                         Name=element.Attribute("name").Value
                     };
        foreach(ItemInfo iteminfo in query1lq) {
            Res.ItemInfos.Add(iteminfo.Id, iteminfo);
        }


        // State rows are keyed by type. Each row holds the five float rates read from the play,
        // eat, bathe, shit and sleep attributes.
        var query2=doc.Element("states").Elements("state");
        var query2lq=from element in query2
                     select new StateInfo
                     {
                         Type=int.Parse(element.Attribute("type").Value),
                         Play=float.Parse(element.Attribute("play").Value),
                         Eat=float.Parse(element.Attribute("eat").Value),
                         Bathe=float.Parse(element.Attribute("bathe").Value),
                         Shit=float.Parse(element.Attribute("shit").Value),
                         Sleep=float.Parse(element.Attribute("sleep").Value)

                     };
        foreach(StateInfo stateinfodso in query2lq) {
            Res.StateInfos.Add(stateinfodso.Type, stateinfodso);
        }

        // One row per level, keyed by level, holding the exp needed and the reward item id, name
        // and count.
        var query3=doc.Element("propertys").Elements("property");
        var query3lq=from element in query3
                     select new PropertyInfo {
                         Level=(int.Parse(element.Attribute("level").Value)),
                         Exp=(int.Parse(element.Attribute("exp").Value)),
                         ItemId=(int.Parse(element.Attribute("itemid").Value)),
                         ItemName=(element.Attribute("itemname").Value),
                         RewardCount=int.Parse(element.Attribute("rewardcount").Value)
                     };
        foreach(PropertyInfo propertyinfo0lq in query3lq) {
            Res.PropertyInfos.Add(propertyinfo0lq.Level, propertyinfo0lq);
        }

        // XML attribute names are case-sensitive, so the mixed-case names here (RewardGroup,
        // MiniReward, MaxReward, Probability, CD) must match the XML exactly. Rows are keyed by
        // rid.
        var query4=doc.Element("rewards").Elements("reward");
        var query4lq=from element in query4
                     select new RewardInfo
                     {
                         Rid=int.Parse(element.Attribute("rid").Value),
                         RewardGroup=int.Parse(element.Attribute("RewardGroup").Value),
                         Itemid=int.Parse(element.Attribute("itemid").Value),
                         MiniReward=int.Parse(element.Attribute("MiniReward").Value),
                         MaxReward=int.Parse(element.Attribute("MaxReward").Value),
                         Probability=int.Parse(element.Attribute("Probability").Value),
                         CD=int.Parse(element.Attribute("CD").Value),

                     };
        foreach(RewardInfo rewardinfo0lq in query4lq) {
            Res.RewardInfos.Add(rewardinfo0lq.Rid, rewardinfo0lq);
        }

        // Foods are keyed by Id, while ItemId is the number that SyncFoodItems puts after
        // "cat1_items_" to read the owned count.
        var query5=doc.Element("foods").Elements("food");
        var query5lq=from element in query5
                     select new FoodInfo
                     {
                         Id=int.Parse(element.Attribute("id").Value),
                         ItemId=int.Parse(element.Attribute("itemid").Value),
                         Hunger=int.Parse(element.Attribute("hunger").Value),
                         Gold=int.Parse(element.Attribute("gold").Value),
                         UnLocked=(int.Parse(element.Attribute("unlocked").Value)),
                         Name=element.Attribute("name").Value,
                         IapName=element.Attribute("iapname").Value,
                         MoneyType=int.Parse(element.Attribute("moneytype").Value)
                     };
        foreach(FoodInfo foodinfo0lq in query5lq) {
            Res.FoodInfos.Add(foodinfo0lq.Id, foodinfo0lq);
        }

        // Toys are keyed by id. The Hunger field is read from the mood attribute.
        var query6=doc.Element("toys").Elements("toy");
        var query6lq=from element in query6
                     select new ToyInfo
                     {
                         Id=int.Parse(element.Attribute("id").Value),
                         ItemId=int.Parse(element.Attribute("itemid").Value),
                         Hunger=int.Parse(element.Attribute("mood").Value),
                         Gold=int.Parse(element.Attribute("gold").Value),
                         UnLocked=int.Parse(element.Attribute("unlocked").Value),
                         Name=element.Attribute("name").Value,
                         IapName=element.Attribute("iapname").Value
                     };
        foreach(ToyInfo toyinfo0lq in query6lq) {
            Res.ToyInfos.Add(toyinfo0lq.Id, toyinfo0lq);
        }

        //clothe
        var query7=doc.Element("clothes").Elements("clothe");
        // Clothes are keyed by id.
        var query7lq=from element in query7
                     select new ClothesInfo {
                         Id=int.Parse(element.Attribute("id").Value),
                         Type=int.Parse(element.Attribute("type").Value),
                         BuyType=int.Parse(element.Attribute("buytype").Value),
                         Name=element.Attribute("name").Value,
                         Coin=int.Parse(element.Attribute("coin").Value),
                         Gold=int.Parse(element.Attribute("gold").Value),
                         UnLocked=int.Parse(element.Attribute("unlocked").Value)
                     };
        foreach(ClothesInfo info0lg in query7lq) {
            Res.ClothesInfos.Add(info0lg.Id, info0lg);
        }

        //furniture
        var query8=doc.Element("furnitures").Elements("furniture");
        // Furniture is keyed by id and carries a level, a gold price and an unlock value.
        var query8lq=from element in query8
                     select new FurnitureInfo
                     {
                         Id=int.Parse(element.Attribute("id").Value),
                         Name=element.Attribute("name").Value,
                         Level=int.Parse(element.Attribute("level").Value),
                         Gold=int.Parse(element.Attribute("gold").Value),
                         UnLocked=int.Parse(element.Attribute("unlocked").Value)
                     };
        foreach(FurnitureInfo info0lg in query8lq) {
            Res.FurnitureInfos.Add(info0lg.Id, info0lg);
        }

        // Sign-in rewards are keyed by pid, not by id, so pid must be unique across rows.
        var query9=doc.Element("signrewards").Elements("signreward");
        var query9lq=from element in query9
                     select new SignRewardInfo {
                         Pid=int.Parse(element.Attribute("pid").Value),
                         Id=int.Parse(element.Attribute("id").Value),
                         Name=element.Attribute("itemname").Value,
                         ItemId=int.Parse(element.Attribute("itemid").Value),
                         Day=int.Parse(element.Attribute("day").Value),
                         Number=int.Parse(element.Attribute("number").Value)
                     };
        foreach(SignRewardInfo info0lg in query9lq) {
            Res.SignRewardInfos.Add(info0lg.Pid, info0lg);
        }
        //收费表
        var query10=doc.Element("goodsgolds").Elements("goodsgold");
        // Gold shop rows map a needstone cost to a gold amount, keyed by id.
        var query10lq=from element in query10
                      select new ShopGoldInfo
                      {
                          Id=int.Parse(element.Attribute("id").Value),
                          NeedStone=int.Parse(element.Attribute("needstone").Value),
                          Gold=int.Parse(element.Attribute("gold").Value)
                      };
        foreach(ShopGoldInfo info0lg in query10lq) {
            Res.ShopGoldInfos.Add(info0lg.Id, info0lg);
        }
        var query11=doc.Element("goodsmoneys").Elements("goodsmoney");
        // Paid shop rows carry an IAP name, a stone amount, two float prices and an unlockkey
        // string, keyed by id.
        var query11lq=from element in query11
                      select new ShopMoneyInfo {
                          Id=int.Parse(element.Attribute("id").Value),
                          Name=element.Attribute("name").Value,
                          IapName=element.Attribute("iapname").Value,
                          IsHot=int.Parse(element.Attribute("ishot").Value),
                          Stone=int.Parse(element.Attribute("stone").Value),
                          Money=float.Parse(element.Attribute("money").Value),
                          Price_HKD=float.Parse(element.Attribute("price_hkd").Value),
                          UnlockKey=element.Attribute("unlockkey").Value
                      };
        foreach(ShopMoneyInfo info0lg in query11lq) {
            Res.ShopMoneyInfos.Add(info0lg.Id, info0lg);
        }
        var query12=doc.Element("promotions").Elements("promotion");
        // HKDOriginal is read from the attribute spelled hkdlriginal, so the XML must use that
        // exact name.
        var query12lq=from element in query12
                      select new PromotionInfo {
                          Id=int.Parse(element.Attribute("id").Value),
                          ItemId=int.Parse(element.Attribute("itemid").Value),
                          Gift=element.Attribute("gift").Value,
                          ItemName=element.Attribute("itemname").Value,
                          Number=int.Parse(element.Attribute("number").Value),
                          USAType=int.Parse(element.Attribute("usatype").Value),
                          USAMoney=float.Parse(element.Attribute("usamoney").Value),
                          USAOriginal=float.Parse(element.Attribute("usaoriginal").Value),
                          HKDType=int.Parse(element.Attribute("hkdtype").Value),
                          HKDMoney=float.Parse(element.Attribute("hkdmoney").Value),
                          HKDOriginal=float.Parse(element.Attribute("hkdlriginal").Value),
                          Time=int.Parse(element.Attribute("time").Value)
                      };
        foreach(PromotionInfo info0lg in query12lq) {
            Res.PromotionInfos.Add(info0lg.Id, info0lg);
        }

        // Unlock rows link an id to a propid and an unlock value, keyed by id.
        var query13=doc.Element("unlockprops").Elements("unlockprop");
        var query13lq=from element in query13
                      select new UnLockedPropInfo {
                          Id=int.Parse(element.Attribute("id").Value),
                          PropId=int.Parse(element.Attribute("propid").Value),
                          Name=element.Attribute("name").Value,
                          UnLocked=int.Parse(element.Attribute("unlocked").Value)
                      };
        foreach(UnLockedPropInfo info0lg in query13lq) {
            Res.UnLockedPropInfos.Add(info0lg.Id, info0lg);
        }
    }

    //时间转换方法
    public DateTime StampToDateTime(string timeStamp) {
        try {
            // The epoch is converted to local time, so the result is a local DateTime.
            DateTime dateTimeStart=TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            // Appending seven zeros multiplies the seconds by 10^7, which turns them into
            // 100-nanosecond ticks. For example, "86400" becomes 864000000000 ticks, one day,
            // giving local midnight of Jan 2 1970. A non-numeric string throws FormatException,
            // which is rethrown.
            long lTime=long.Parse(timeStamp+"0000000");
            TimeSpan toNow=new TimeSpan(lTime);
            return dateTimeStart.Add(toNow);
        } catch (Exception) {
            throw;
        }
    }
    public int DateTimeToStamp(DateTime time) {
        try {
            DateTime dateTimeStart=TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            // This is the inverse of StampToDateTime, measured from the same local epoch. The cast
            // truncates toward zero, so local midnight one day after the epoch gives 86400, and a
            // time 1.9 s after the epoch gives 1.
            TimeSpan toNow=time-dateTimeStart;
            return (int)(toNow.TotalSeconds);
        } catch (Exception) {
            throw;
        }
    }

    public void SyncMagicPoint() {
        // Shows the badge dot while at least one free draw is left.
        if(CryptoPrefs.GetInt("cat1_magic_count")>0) {
            UIRoot.Find("MainUI/cointool/magic/point").gameObject.SetActive(true);
        }else {
            UIRoot.Find("MainUI/cointool/magic/point").gameObject.SetActive(false);
        }
    }

    private void Start_Magic() {
        try {
            // Only reward0 is tested, so all three reward slots are set to 0 only on the first
            // run.
            if(!CryptoPrefs.HasKey("cat1_magic_reward0")) {
                CryptoPrefs.SetInt("cat1_magic_reward0", 0);
                CryptoPrefs.SetInt("cat1_magic_reward1", 0);
                CryptoPrefs.SetInt("cat1_magic_reward2", 0);
            }

            // Both times are local midnights, so the difference is a whole number of days. If the
            // stored midnight is Monday and it is now Tuesday 08:00, savetime_now is Tuesday
            // midnight and the difference is 86400, so the count resets to 2. On the same day the
            // difference is 0 and nothing changes.
            if(CryptoPrefs.HasKey("cat1_magic_time")) {
                DateTime dt=System.DateTime.Now;
                DateTime savetime=StampToDateTime(CryptoPrefs.GetInt("cat1_magic_time").ToString());
                DateTime savetime_now=new DateTime(dt.Year, dt.Month, dt.Day, 0, 0, 0);
                //今天的0 时刻与存下来的时间的差值判断是否是第二天了 是的话重置信息
                if((savetime_now-savetime).TotalSeconds>=86400) {
                    DateTime dt_1=System.DateTime.Now;
                    DateTime savetime_now_1=new DateTime(dt_1.Year, dt_1.Month, dt_1.Day, 0, 0, 0);
                    // Stores today's midnight rather than the current time, so the next check
                    // compares midnight to midnight.
                    CryptoPrefs.SetInt("cat1_magic_time", DateTimeToStamp(savetime_now_1));
                    CryptoPrefs.SetInt("cat1_magic_count", 2);
                }
            } else {
                // First run: records today's midnight and grants 2 draws.
                DateTime dt_2=System.DateTime.Now;
                DateTime savetime_now_2=new DateTime(dt_2.Year, dt_2.Month, dt_2.Day, 0, 0, 0);
                CryptoPrefs.SetInt("cat1_magic_time", DateTimeToStamp(savetime_now_2));
                CryptoPrefs.SetInt("cat1_magic_count", 2);
            }
        } catch (Exception) {

            throw;
        }

    }
    /// <summary>
    /// 激活神赐按钮
    /// </summary>
    public void Show_Magic() {
        try {
            // Does nothing unless CatStateAnima is 0.
            if(_GameData.GetComponent<CatController>().CatStateAnima==0) {
                // Opens panel 4 and its controls, hides the main model and interface 0, then fills
                // the panel through Open_Magic.
                UI_Interface[4].gameObject.SetActive(true);
                _GameData.GetComponent<AudioController>().PlayGameSound(10, 5f, false);
                magic_shade.gameObject.SetActive(true);
                got_magic_btn.gameObject.SetActive(false);
                magic_close.gameObject.SetActive(true);
                //隐藏所有主模型
                CloseMainAll();
                Open_Magic();
                //隐藏banner广告
                if(IsBannerAD) {
                    // IsBannerAD records which banner call was made last. It is set false here and
                    // true in Close_Magic, so each of those calls is made once per open and close.
                    GamePay.GetInstance().HideBannerAD();
                    IsBannerAD=false;
                }
            }
        } catch (Exception) {
            throw;
        }
    }
    /// <summary>
    /// 关闭
    /// </summary>
    public void Close_Magic() {
        try {
            // Switches back to UI 0, shows the main scene again, and refreshes the food bar and
            // toy counts from prefs.
            ManagerUI(0);
            _GameData.GetComponent<AudioController>().PlayGameSound(11, 5f, false);
            MainGameObject.SetActive(true);
            SyncFoodItems();
            SyncToyCount();
            // Empties both shopping trolleys.
            foreach(Transform child0 in UIRoot.Find("Shopping/Food/ShoppingTrolley")) {
                Destroy(child0.gameObject);
            }
            foreach(Transform child0 in UIRoot.Find("Shopping/Toy/ShoppingTrolley")) {
                Destroy(child0.gameObject);
            }
            // When the panel was entered from the play room, interface 0 stays hidden and the flag
            // is cleared so it applies only once.
            if(isfromplayroom) {
                UI_Interface[0].gameObject.SetActive(false);
                isfromplayroom=false;
            }

            //显示banner广告
            if(!IsBannerAD) {
                GamePay.GetInstance().MyShowToast();
                IsBannerAD=true;
            }
        } catch (Exception) {
            throw;
        }
    }
    public void CloseMainAll() {
        MainGameObject.SetActive(false);
        UI_Interface[0].gameObject.SetActive(false);
    }
    public void Open_Magic() {
        try {
            // The count text reads cat1_magic_count after draw_magic_reward has run.
            draw_magic_reward();
            UIRoot.Find("MagicCat/CountText").gameObject.SetActive(true);
            magic_shade.gameObject.SetActive(true);
            // Invoke finds WaitCloseMagicShade by its name string, so renaming that method stops
            // the shade from closing, with no compile error. The shade stays up for 2 seconds.
            Invoke("WaitCloseMagicShade", 2);
            // The text is built in Chinese or English, with the remaining draw count in both.
            if(IsChinese) {
                UIRoot.Find("MagicCat/CountText").GetComponent<Text>().text="今天可以免费抽奖"+CryptoPrefs.GetInt("cat1_magic_count")+"次";
            }else {
                UIRoot.Find("MagicCat/CountText").GetComponent<Text>().text="Free prize drawing "+CryptoPrefs.GetInt("cat1_magic_count")+" times for today";
            }
        } catch (Exception) {
            throw;
        }
    }
    void WaitCloseMagicShade() {
        magic_shade.gameObject.SetActive(false);
    }

    public void GotPropClose() {
        // Removes the shown reward objects and sets all three reward keys to 0 before Open_Magic
        // runs again.
        DelMagicRewards();
        got_magic_btn.gameObject.SetActive(false);
        magic_close.gameObject.SetActive(true);
        CryptoPrefs.SetInt("cat1_magic_reward0", 0);
        CryptoPrefs.SetInt("cat1_magic_reward1", 0);
        CryptoPrefs.SetInt("cat1_magic_reward2", 0);
        Open_Magic();
    }
    public void DelMagicRewards() {
        try {
            // Destroys every reward object, then empties the list so it holds no references to
            // destroyed objects.
            for(int i=0;i<magic_rewards.Count;i++) {
                Destroy(magic_rewards[i]);
            }
            magic_rewards.Clear();
        } catch (Exception) {
            throw;
        }
    }
    //神赐领取后翻开东西再来
    public void ShowEatherMagic(int selectid, int id) {
        // id is the index of the card the player picked, and that card is skipped. The other cards
        // show the two values from {0,1,2} that are not selectid: the first unpicked card gets
        // (selectid+1)%3 and every later one gets (selectid+2)%3.
        try {
            //先找一个没有领过的
            int havesele=0;
            for(int i=0;i<magic_rewards.Count;i++) {
                if(id!=i) {
                    if(havesele==0) {//前面没有东西
                        // For example, with three cards, id=1 and selectid=2, card 0 shows 0 and
                        // card 2 shows 1. Any selectid other than 0 or 1 takes the same path as 2.
                        if(selectid==0) {
                            magic_rewards[i].GetComponent<magicreward>().ShowMagicRewardNoGet(1, id);
                            havesele=1;
                        }else if(selectid==1) {
                            magic_rewards[i].GetComponent<magicreward>().ShowMagicRewardNoGet(2, id);
                            havesele=1;
                        }else {//==2
                            magic_rewards[i].GetComponent<magicreward>().ShowMagicRewardNoGet(0, id);
                            havesele=1;
                        }
                    }else {
                        if(selectid==0) {
                            magic_rewards[i].GetComponent<magicreward>().ShowMagicRewardNoGet(2, id);
                        }else if(selectid==1) {
                            magic_rewards[i].GetComponent<magicreward>().ShowMagicRewardNoGet(0, id);
                        }else {//==2
                            magic_rewards[i].GetComponent<magicreward>().ShowMagicRewardNoGet(1, id);
                        }
                    }
                }
            }
        } catch (Exception) {
            throw;
        }
    }
}
