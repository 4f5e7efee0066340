/*
 * Drives several menu-side features of the game root: a three-slot magic reward draw, a daily set
 * of six tasks, the four-tab shop with paged food and toy grids, music and sound switches, panel
 * switching, timed gift boxes and the discount offer. Random picks are saved to CryptoPrefs under
 * "cat1_" keys, so a later visit rebuilds the same rewards or tasks instead of rolling again.
 * Daily tasks roll over at 4:00 local time: refresh_task compares the saved stamp with today's
 * 4:00 and either redraws with draw_tasks or restores with get_tasks, and both end up holding the
 * items in cur_tasks. Most panel openers go through ManagerUI, which only switches panels while
 * CatStateAnima is 0.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Collections.Generic;

public partial class GameRoot : MonoBehaviour
{
	//try some magic 
	private void draw_magic_reward()
	{
		// Rolls three rewards once and stores them, or rebuilds the stored three on later calls,
		// then adds one reward item per entry under MagicCat/rewards.
		try
		{
			List<RewardInfo> enablekind = new List<RewardInfo>();
			List<RewardInfo> curcatarray = new List<RewardInfo>();
			_GameData.GetComponent<AudioController>().PlayGameSound(76, 7.0f, false);
			UIRoot.Find("MagicCat/OpenEffect").gameObject.SetActive(false);
			// A stored value of 0 in the first slot means nothing has been rolled yet, so this
			// branch draws and saves a fresh set.
			if (CryptoPrefs.GetInt("cat1_magic_reward0", 0) == 0)
			{
                // RewardInfos is read with keys 1 through Count, and only the group that matches
                // the cat level is kept: level 5 or less uses group 1, 6 to 20 uses group 2 and 21
                // to 99 uses group 3.
                for (int i = 1; i < (Res.RewardInfos.Count+1); i++)
				{
                    if (cat_level <= 5)
					{
                        if (Res.RewardInfos[i].RewardGroup ==1)
						{
                            enablekind.Add(Res.RewardInfos[i]);
						}
					}
                    else if (cat_level > 5 && cat_level <= 20)
					{
                        if (Res.RewardInfos[i].RewardGroup == 2)
						{
                            enablekind.Add(Res.RewardInfos[i]);
						}
					}
                    else if (cat_level > 20 && cat_level <= 99)
					{
                        if (Res.RewardInfos[i].RewardGroup == 3)
						{
                            enablekind.Add(Res.RewardInfos[i]);
						}
					}
				}
				// Each pick is taken out of enablekind after it is saved, so the three slots
				// always hold different rewards.
				for (int j = 0; j < 3; j++)
				{
					//随机范围数组元素个数
					int temp = UnityEngine.Random.Range(0, enablekind.Count);
					curcatarray.Add(enablekind[temp]);
					// The int overload of Random.Range leaves out its upper bound, hence the +1;
					// with MiniReward 2 and MaxReward 5 the count is one of 2, 3, 4 or 5.
					int rewardnumber=UnityEngine.Random.Range(enablekind[temp].MiniReward, enablekind[temp].MaxReward + 1);
					//reward0``3
					if (j == 0)
					{
						CryptoPrefs.SetInt("cat1_magic_reward0", enablekind[temp].Rid);
						CryptoPrefs.SetInt("cat1_magic_reward0_count", rewardnumber);
					}
					else if (j == 1)
					{
						CryptoPrefs.SetInt("cat1_magic_reward1", enablekind[temp].Rid);
						CryptoPrefs.SetInt("cat1_magic_reward1_count", rewardnumber);
					}
					else if (j == 2)
					{
						CryptoPrefs.SetInt("cat1_magic_reward2", enablekind[temp].Rid);
						CryptoPrefs.SetInt("cat1_magic_reward2_count", rewardnumber);
					}
					//移除已填充项
					enablekind.RemoveAt(temp);
				}
			}
			else
			{
				// The saved Rid values are used as keys into RewardInfos, which gives back the
				// same entries that were drawn earlier.
				curcatarray.Add(Res.RewardInfos[CryptoPrefs.GetInt("cat1_magic_reward0", 0)]);
				curcatarray.Add(Res.RewardInfos[CryptoPrefs.GetInt("cat1_magic_reward1", 0)]);
				curcatarray.Add(Res.RewardInfos[CryptoPrefs.GetInt("cat1_magic_reward2", 0)]);
			}
			//实例化Item列表
			for (int s = 0; s < curcatarray.Count; s++)
			{
				GameObject item = Instantiate(Resources.Load("prop_item_")) as GameObject;//load prefabs
				item.transform.SetParent(UIRoot.Find("MagicCat/rewards"));
				item.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);//restart size zero
				item.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);//rest rotate zero
				// The slots are spaced 490 units apart, so the three items sit at x = -255, 235
				// and 725.
				item.transform.localPosition = new Vector3(-255 + (s * 490), 126.000f, 0.000f);//set local positon
				item.GetComponent<magicreward>().ShowMagicReward(curcatarray[s], s);
                magic_rewards.Add(item);
			}
		}
		catch (Exception)
		{
			throw;
		}
	}
    //sync task point
    public void SyncTaskPoint()
	{
        // The task badge is hidden first and shown again if any of the six slots has a finish
        // count other than 2. No slots exist until the first task draw has written the finish1
        // key, so the badge stays hidden until then.
        UIRoot.Find("MainUI/cointool/task/point").gameObject.SetActive(false);
        if (CryptoPrefs.HasKey("cat1_task_finish1_count"))
        {
            for (int i = 1; i < 7; i++)
            {
                if (CryptoPrefs.GetInt("cat1_task_finish" + i + "_count", 0) != 2)
                {
                    UIRoot.Find("MainUI/cointool/task/point").gameObject.SetActive(true);
                }
            }
        }
	}
	//取得tasks
    private int puttask(List<int> teams)
	{
			// Returns the Id of a random task out of the given id list. Random.Range(0, Count)
			// never reaches Count, so every listed id can be chosen.
			int temp = UnityEngine.Random.Range(0, teams.Count);
			return Res.TaskInfos[teams[temp]].Id;
	}
    /// <summary>
    /// Rolls a new set of six tasks, one for each task Type 1 to 6 that fits the current cat level.
    /// It writes each slot's id, reward amount and zeroed progress to CryptoPrefs and builds a
    /// fresh item for each slot.
    /// </summary>
    private void draw_tasks()
	{
		try
		{
            // Both lists are emptied and the old items under the content node are destroyed, so
            // the new six replace the earlier ones instead of being added to them.
            task_teams.Clear();
            cur_tasks.Clear();
			//layoutgroup
			foreach (Transform tr in UI_Interface[5].transform.Find("Scroll View/Viewport/Content"))
			{
				Destroy(tr.gameObject);
			}
			List<int> unEnableTouseTask = new List<int>();
            List<int> enableTouseTask = new List<int>();
            List<int> enableTouseTask1 = new List<int>();
            List<int> enableTouseTask2 = new List<int>();
            List<int> enableTouseTask3 = new List<int>();
            List<int> enableTouseTask4 = new List<int>();
                for (int i = 0; i < Res.TaskInfos.Count; i++)
                {
                    // A task qualifies only when cat_level lies in its inclusive Minlevel to
                    // Maxlevel range. It then goes into the list for its Type, and the
                    // unEnableTouseTask list takes Type 6.
                    if (Res.TaskInfos[i].Minlevel <= cat_level && Res.TaskInfos[i].Maxlevel >= cat_level)
                    {
                        if (Res.TaskInfos[i].Type == 1)
                        {
                            enableTouseTask.Add(Res.TaskInfos[i].Id);
                        }
                        if (Res.TaskInfos[i].Type == 2)
                        {
                            enableTouseTask1.Add(Res.TaskInfos[i].Id);
                        }
						if (Res.TaskInfos[i].Type == 3)
						{
							enableTouseTask2.Add(Res.TaskInfos[i].Id);
						}
						if (Res.TaskInfos[i].Type == 4)
						{
							enableTouseTask3.Add(Res.TaskInfos[i].Id);
						}
						if (Res.TaskInfos[i].Type == 5)
						{
							enableTouseTask4.Add(Res.TaskInfos[i].Id);
						}
						if (Res.TaskInfos[i].Type == 6)
						{
							unEnableTouseTask.Add(Res.TaskInfos[i].Id);
						}
                    }
                }
            //random data
            task_teams.Add(Res.TaskInfos[puttask(enableTouseTask)]);
            task_teams.Add(Res.TaskInfos[puttask(enableTouseTask1)]);
            task_teams.Add(Res.TaskInfos[puttask(enableTouseTask2)]);
            task_teams.Add(Res.TaskInfos[puttask(enableTouseTask3)]);
            task_teams.Add(Res.TaskInfos[puttask(enableTouseTask4)]);
            task_teams.Add(Res.TaskInfos[puttask(unEnableTouseTask)]);
			//实例化Item列表
            for (int p = 0; p < task_teams.Count; p++)
            {
				//赋值任务奖励
				if (cat_level <= 5)
				{
                    // The reward amount comes from RewardInfos 45, 46 or 47 depending on level.
                    // The bounds here are 5 or less, then 6 to 19, then 20 and above, which
                    // differs from the magic draw where level 20 still counts as the middle band.
                    CryptoPrefs.SetInt("cat1_task_reward" + p + "_No",UnityEngine.Random.Range(Res.RewardInfos[45].MiniReward, Res.RewardInfos[45].MaxReward + 1));
				}
				else if (cat_level > 5 && cat_level < 20)
				{
					CryptoPrefs.SetInt("cat1_task_reward" + p + "_No", UnityEngine.Random.Range(Res.RewardInfos[46].MiniReward, Res.RewardInfos[46].MaxReward + 1));
				}
				else
				{
					CryptoPrefs.SetInt("cat1_task_reward" + p + "_No", UnityEngine.Random.Range(Res.RewardInfos[47].MiniReward, Res.RewardInfos[47].MaxReward + 1));
				}
				//rest cur_task_type1_count=0
                CryptoPrefs.SetInt("cat1_task_type"+(p+1)+"_count", 0);
				//rest cur_task_finish1_count=0
                CryptoPrefs.SetInt("cat1_task_finish"+(p+1)+"_count", 0);
				//set task_id
                CryptoPrefs.SetInt("cat1_task_id"+p, task_teams[p].Id);
                GameObject item = Instantiate(Resources.Load("task_item_")) as GameObject;//load prefabs
                item.transform.SetParent(UI_Interface[5].transform.Find("Scroll View/Viewport/Content"));
                item.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);//restart size zero
				item.transform.localPosition = new Vector3(500.0f, -75.00f, 0.000f);//set local positon
                item.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);//rest rotate zero
                // The item is filled from the id that was just saved, so what is shown matches
                // what get_tasks will rebuild later.
                item.GetComponent<TaskItem>().ShowTasks(Res.TaskInfos[CryptoPrefs.GetInt("cat1_task_id"+p,0)],p);
                CryptoPrefs.SetInt("cat1_task_id" + p + "_count", 0);
                cur_tasks.Add(item);
            }
		}
		catch (Exception)
		{
			throw;
		}
	}
    //重新排序
    public void TaskSorts()
	{
		// Redisplays the existing task items in place, ordered by finish status: status 1 first,
		// then 0, then 2. Each item's task_type minus one gives its slot index, and item i is
		// filled from the i-th slot in the new order.
		try
		{
        //sort finish
        List<int> indexSortQuery = new List<int>();
        //get cur_task.Count
        for (int i = 0; i < cur_tasks.Count; i++)
        {
            // As an example, finish statuses 0, 2, 1, 0, 0, 0 for types 1 to 6 give the order 2,
            // 0, 3, 4, 5, 1.
            int temp = CryptoPrefs.GetInt("cat1_task_finish" + cur_tasks[i].GetComponent<TaskItem>().task_type + "_count", 0);
            print(temp);
            if (CryptoPrefs.GetInt("cat1_task_finish" + cur_tasks[i].GetComponent<TaskItem>().task_type + "_count", 0) == 1)
            {
                int j = cur_tasks[i].GetComponent<TaskItem>().task_type;
                indexSortQuery.Add(j-1);
            }
        }
        //查找
        for (int i = 0; i < cur_tasks.Count; i++)
        {
			if (CryptoPrefs.GetInt("cat1_task_finish" + cur_tasks[i].GetComponent<TaskItem>().task_type + "_count", 0) == 0)
			{
				int j = cur_tasks[i].GetComponent<TaskItem>().task_type;
                j--;
                indexSortQuery.Add(j);
			}
        }
		for (int i = 0; i < cur_tasks.Count; i++)
		{
			if (CryptoPrefs.GetInt("cat1_task_finish" + cur_tasks[i].GetComponent<TaskItem>().task_type + "_count", 0) == 2)
			{
				int j = cur_tasks[i].GetComponent<TaskItem>().task_type;
				j--;
				indexSortQuery.Add(j);
			}
		}
        for (int i = 0; i < cur_tasks.Count; i++)
        {
            // Only the content shown changes. The item GameObjects stay in cur_tasks at their
            // places, and item i shows the task of slot indexSortQuery[i].
            cur_tasks[i].GetComponent<TaskItem>().ShowTasks(Res.TaskInfos[CryptoPrefs.GetInt("cat1_task_id" + indexSortQuery[i] , 0)],indexSortQuery[i]);
        }
		}
		catch (Exception)
		{
			throw;
		}
	}

    /// <summary>
    /// Restores the saved six tasks from their stored ids without rolling again, creates one item
    /// per slot, and then sorts them by finish status.
    /// </summary>
    private void get_tasks()
	{
		for (int i = 0; i <6; i++)
		{
            task_teams.Add(Res.TaskInfos[CryptoPrefs.GetInt("cat1_task_id"+i,0)]);
			//实例化Item列表
			GameObject item = Instantiate(Resources.Load("task_item_")) as GameObject;//load prefabs
			item.transform.SetParent(UI_Interface[5].transform.Find("Scroll View/Viewport/Content"));
			item.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);//restart size zero
			item.transform.localPosition = new Vector3(500.0f, -75.00f, 0.000f);//set local positon
			item.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);//rest rotate zero
			item.GetComponent<TaskItem>().ShowTasks(Res.TaskInfos[CryptoPrefs.GetInt("cat1_task_id" + i, 0)],i);
			cur_tasks.Add(item);
		}
        TaskSorts();
	}
    //点击任务按钮
    public void ShowTaskBtn()
	{
		// Opens the task panel and then calls GetStepAD.
		ShowTask();
        GetStepAD();
	}
    /// <summary>
    /// A normalized vertical position of 1 scrolls the task list back to its top each time the
    /// panel opens.
    /// </summary>
    public void ShowTask()
	{
		ManagerUI(5);
		UIRoot.Find("Task/Scroll View").GetComponent<ScrollRect>().verticalNormalizedPosition = 1;
		_GameData.GetComponent<AudioController>().PlayGameSound(10,5.0f,false);
	}
	/// <summary>
	/// Sets timetasks to the seconds left until the next 4:00 local time.
	/// </summary>
	private void online_task()
	{
		try
		{
			//获得现在时间
			DateTime nowTime = System.DateTime.Now;
			//获得今天4点的时间
			DateTime tomorrow4Time = new DateTime(nowTime.Year, nowTime.Month, nowTime.Day, 4, 0, 0);
			//来了个offset
			TimeSpan timeoffset = tomorrow4Time - nowTime;
			//获得时间差
			timetasks = System.Convert.ToInt32(timeoffset.TotalSeconds);
			// When today's 4:00 has already passed, the difference is negative and one day is
			// added. At 22:00 it gives -64800 + 86400 = 21600 seconds, and at 03:00 it gives 3600
			// with no change.
			if (timeoffset.TotalSeconds <= 0)
			{
				timetasks += 3600 * 24;
			}
		}
		catch (Exception)
		{
			throw;
		}
	}
	//check refresh task
	private void refresh_task()
	{
		// Picks between a new task set and the saved one. A new set is rolled only when the stored
		// stamp is before today's 4:00 and the current time is after it, and the stamp is updated
		// only in that case or on the first run.
		try
		{
			DateTime nowTime = System.DateTime.Now;
			if (CryptoPrefs.HasKey("cat1_task_time"))
			{
				//转化为 字符串
				DateTime oldTime = StampToDateTime(CryptoPrefs.GetInt("cat1_task_time",0).ToString());
				//cur
				DateTime nowTimetmp = new System.DateTime(nowTime.Year,nowTime.Month,nowTime.Day,4,0,0);
				//offset
				TimeSpan timeoffset = nowTimetmp - oldTime;
				TimeSpan timeoffset1 = nowTime - nowTimetmp;
				// Example: last roll yesterday at 10:00 and now 09:00 rolls again. The same last
				// roll at 03:00 today restores the saved tasks, because today's 4:00 has not come
				// yet.
				if (timeoffset.TotalSeconds > 0)
				{
					if (timeoffset1.TotalSeconds > 0)
					{
						draw_tasks();
						//更新系统时间
                        CryptoPrefs.SetInt("cat1_task_time", DateTimeToStamp(nowTime));
					}
					else
					{
						get_tasks();
					}
				}
				else
				{
					get_tasks();
				}
			}
			else//draw
			{
				draw_tasks();
				//更新系统时间
                CryptoPrefs.SetInt("cat1_task_time", DateTimeToStamp(nowTime));
			}
		}
		catch (Exception)
		{
			throw;
		}
	}
	//go to food shop
	public void GoToFoodShop()
	{
		// Opens the food tab and resets it to page 1, where the left arrow shows its end sprite.
		ShowShop(0);
		ShopFoodPage = 1;
		ShopFoodLeftBtn.sprite = Resources.Load<Sprite>("shop/turn/right_e");
		ShopFoodRightBtn.sprite = Resources.Load<Sprite>("shop/turn/left");
		OpenFoodShop();
		ChangeShopTT(1);
	}
    public void GoToGoldShop()
	{
		// Gold and stone shops stay shut while CatStateAnima is 100.
		if (_GameData.GetComponent<CatController>().CatStateAnima == 100)
		{
			return;
		}
		ShowShop(1);
		ChangeShopTT(2);
	}
	public void GoToStoneShop()
	{
		if (_GameData.GetComponent<CatController>().CatStateAnima == 100)
		{
			return;
		}
		ShowShop(2);
		ChangeShopTT(3);
	}
	public void GoToToyShop()
	{
        // Resets the toy grid to page 1 before the tab is shown.
        ShopToyPage = 1;
        ShopToyLeftBtn.sprite = Resources.Load<Sprite>("shop/turn/right_e");
        ShopToyRightBtn.sprite = Resources.Load<Sprite>("shop/turn/left");
        OpenToyShop();
		ShowShop(3);
		ChangeShopTT(4);
	}
	/// <summary>
	/// Switches the tab buttons for tabs 1 to 4 (food, gold, money, toy). The selected tab shows
	/// its Btn0 object and the others show Btn1. BG/Image is on only for the gold and money tabs,
	/// and any other id changes nothing.
	/// </summary>
	private void ChangeShopTT(int id)
	{
		try
		{
			switch (id)
			{
				case 1:
					UIRoot.Find("Shopping/Food_Btn0").gameObject.SetActive(true);
					UIRoot.Find("Shopping/Food_Btn1").gameObject.SetActive(false);
					UIRoot.Find("Shopping/Gold_Btn0").gameObject.SetActive(false);
					UIRoot.Find("Shopping/Gold_Btn1").gameObject.SetActive(true);
					UIRoot.Find("Shopping/Money_Btn0").gameObject.SetActive(false);
					UIRoot.Find("Shopping/Money_Btn1").gameObject.SetActive(true);
					UIRoot.Find("Shopping/BG/Image").gameObject.SetActive(false);
					UIRoot.Find("Shopping/Toy_Btn0").gameObject.SetActive(false);
					UIRoot.Find("Shopping/Toy_Btn1").gameObject.SetActive(true);
					break;
				case 2:
					UIRoot.Find("Shopping/Food_Btn0").gameObject.SetActive(false);
					UIRoot.Find("Shopping/Food_Btn1").gameObject.SetActive(true);
					UIRoot.Find("Shopping/Gold_Btn0").gameObject.SetActive(true);
					UIRoot.Find("Shopping/Gold_Btn1").gameObject.SetActive(false);
					UIRoot.Find("Shopping/Money_Btn0").gameObject.SetActive(false);
					UIRoot.Find("Shopping/Money_Btn1").gameObject.SetActive(true);
					UIRoot.Find("Shopping/BG/Image").gameObject.SetActive(true);
					UIRoot.Find("Shopping/Toy_Btn0").gameObject.SetActive(false);
					UIRoot.Find("Shopping/Toy_Btn1").gameObject.SetActive(true);
					break;
				case 3:
					UIRoot.Find("Shopping/Food_Btn0").gameObject.SetActive(false);
					UIRoot.Find("Shopping/Food_Btn1").gameObject.SetActive(true);
					UIRoot.Find("Shopping/Gold_Btn0").gameObject.SetActive(false);
					UIRoot.Find("Shopping/Gold_Btn1").gameObject.SetActive(true);
					UIRoot.Find("Shopping/Money_Btn0").gameObject.SetActive(true);
					UIRoot.Find("Shopping/Money_Btn1").gameObject.SetActive(false);
					UIRoot.Find("Shopping/BG/Image").gameObject.SetActive(true);
					UIRoot.Find("Shopping/Toy_Btn0").gameObject.SetActive(false);
					UIRoot.Find("Shopping/Toy_Btn1").gameObject.SetActive(true);
					break;
				case 4:
					UIRoot.Find("Shopping/Food_Btn0").gameObject.SetActive(false);
					UIRoot.Find("Shopping/Food_Btn1").gameObject.SetActive(true);
					UIRoot.Find("Shopping/Gold_Btn0").gameObject.SetActive(false);
					UIRoot.Find("Shopping/Gold_Btn1").gameObject.SetActive(true);
					UIRoot.Find("Shopping/Money_Btn0").gameObject.SetActive(false);
					UIRoot.Find("Shopping/Money_Btn1").gameObject.SetActive(true);
					UIRoot.Find("Shopping/BG/Image").gameObject.SetActive(false);
					UIRoot.Find("Shopping/Toy_Btn0").gameObject.SetActive(true);
					UIRoot.Find("Shopping/Toy_Btn1").gameObject.SetActive(false);
					break;
				default:
					break;
			}
	} catch (Exception) {
		throw;
	}
}
//展示商店
private void ShowGoldStone()
{
	// Fills the gold and money scroll lists with one item per entry, reading ShopGoldInfos and
	// ShopMoneyInfos with keys 1 through Count.
	try
	{
		for (int i = 1; i < Res.ShopGoldInfos.Count + 1; i++)
		{
			//实例化Item列表
			GameObject item = Instantiate(Resources.Load("shop_gold_")) as GameObject;//load prefabs
			item.transform.SetParent(UIRoot.Find("Shopping/Gold/Scroll View/Viewport/Content"));
			item.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);//restart size zero
			item.transform.localPosition = new Vector3(174.0f, -331.00f, 0.000f);//set local positon
			item.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);//rest rotate zero
			item.GetComponent<Shop_Gold>().Show_goods(Res.ShopGoldInfos[i]);
		}
		for (int i = 1; i < Res.ShopMoneyInfos.Count + 1; i++)
		{
			//屏蔽见面所需
			if (CryptoPrefs.GetInt("Game_AD", 0) == 1 && i == 6)
			{
			    continue;
			}
			//实例化Item列表
			GameObject item = Instantiate(Resources.Load("shop_money_")) as GameObject;//load prefabs
			item.transform.SetParent(UIRoot.Find("Shopping/Money/Scroll View/Viewport/Content"));
			item.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);//restart size zero
			item.transform.localPosition = new Vector3(174.0f, -331.00f, 0.000f);//set local positon
			item.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);//rest rotate zero
			item.GetComponent<Shop_Money>().Show_goods(Res.ShopMoneyInfos[i]);
		}
	}
	catch (Exception)
	{
		throw;
	}
}
	//商店调整
	private void ShowShop(int id)
	{
		// FristGoToShop makes the gold and money lists get built only on the first shop visit,
		// since ShowGoldStone adds items without removing the old ones. The toy grid is also set
		// to page 1 at that point.
		if (!FristGoToShop)
		{
			ShowGoldStone();
			//打开海绵宝宝界面
			//-----------------
			ShopToyPage = 1;
			ShopToyLeftBtn.sprite = Resources.Load<Sprite>("shop/turn/right_e");
			ShopToyRightBtn.sprite = Resources.Load<Sprite>("shop/turn/left");
			OpenToyShop();
			//-----------------
			FristGoToShop = true;
		}
		ManagerUI(7);
		// The shop panel is switched on directly as well, so it opens even when ManagerUI skips
		// the switch because the cat is not in state 0.
		UI_Interface[7].gameObject.SetActive(true);
		// ShopsType entries are indexed from 0 (food, gold, stone, toy), one below the
		// ChangeShopTT ids, and only the entry at id stays active.
		for (int i = 0; i < ShopsType.Length; i++)
		{
			ShopsType[i].gameObject.SetActive(false);
			if (i == id)
			{
                ShopsType[i].gameObject.SetActive(true);
			}
		}
		_GameData.GetComponent<AudioController>().PlayGameSound(10, 5.0f, false);
		//2015-10-9 加入关闭3个按钮界面
		CloseMainAll();
		// A banner that is showing is hidden while the shop is open, and the flag is cleared so it
		// is not hidden twice.
		if (IsBannerAD)
		{
			GamePay.GetInstance().HideBannerAD(); //2015-10-8 改成banner
			IsBannerAD = false;
		}
	}
	/// <summary>
	/// Goes back one food page. The _e arrow sprites are set on a button whose direction has hit an
	/// end, so on page 1 the left arrow gets right_e.
	/// </summary>
	public void ShopFoodLeft()
	{
		if (ShopFoodPage > 1)
		{
			ShopFoodPage--;
			OpenFoodShop();
			int page = (Res.FoodInfos.Count - 2) / 6;
			_GameData.GetComponent<AudioController>().PlayGameSound(70, 5.0f, false);
			if (ShopFoodPage == 1)
			{
				ShopFoodLeftBtn.sprite = Resources.Load<Sprite>("shop/turn/right_e");
				ShopFoodRightBtn.sprite = Resources.Load<Sprite>("shop/turn/left");
			}
			if (ShopFoodPage > 1)
			{
				ShopFoodLeftBtn.sprite = Resources.Load<Sprite>("shop/turn/right");
			}
			if (ShopFoodPage < 4)
			{
				ShopFoodRightBtn.sprite = Resources.Load<Sprite>("shop/turn/left");
			}
		}
	}
	/// <summary>
	/// The page count is the ceiling of (FoodInfos.Count - 2) / 6. For example, 20 entries give 18
	/// items and 3 pages.
	/// </summary>
	public void ShopFoodRight()
	{
		int page = (Res.FoodInfos.Count - 2) / 6;
		if (((Res.FoodInfos.Count - 2) % 6) > 0)
		{
			page++;
		}
		if (ShopFoodPage < page)
		{
			ShopFoodPage++;
			OpenFoodShop();
			_GameData.GetComponent<AudioController>().PlayGameSound(70, 5.0f, false);
			// On the last page the right arrow switches to its end sprite. One page before the
			// last, it gets its normal sprite back.
			if (ShopFoodPage == page)
			{
				ShopFoodLeftBtn.sprite = Resources.Load<Sprite>("shop/turn/right");
				ShopFoodRightBtn.sprite = Resources.Load<Sprite>("shop/turn/left_e");
			}
			if (ShopFoodPage > 1)
			{
				ShopFoodLeftBtn.sprite = Resources.Load<Sprite>("shop/turn/right");
			}
			if (ShopFoodPage == (page-1))
			{
				ShopFoodRightBtn.sprite = Resources.Load<Sprite>("shop/turn/left");
			}
		}
	}
	/// <summary>
	/// Fills the six fixed food slots for the current page. Slot i shows item i + (page - 1) * 6,
	/// so page 2 slot 1 shows item 7, and a slot past Count - 2 is cleared.
	/// </summary>
	private void OpenFoodShop()
	{
		int index;
		for (int i = 1; i <=6; i++)
		{
			//计算商品号
			index = i + (ShopFoodPage - 1) * 6;
			if (index <= Res.FoodInfos.Count-2)
			{
				UIRoot.Find("Shopping/Food/food_" + i).GetComponent<ShopFoodItem>().ShowFood(Res.FoodInfos[index]);
			}
			else
			{
				UIRoot.Find("Shopping/Food/food_" + i).GetComponent<ShopFoodItem>().ClearFood();
			}
		}
	}
	/// <summary>
	/// Fills the six toy slots the same way as the food grid, but it uses the full ToyInfos count
	/// with no items held back.
	/// </summary>
	private void OpenToyShop()
	{
		try
		{
			int index;
			for (int i = 1; i <= 6; i++)
			{
				//计算商品号
				index = i + (ShopToyPage - 1) * 6;
				if (index <= Res.ToyInfos.Count)
				{
					UIRoot.Find("Shopping/Toy/food_" + i).GetComponent<ShopFoodItem>().ShowToy(Res.ToyInfos[index]);
				}
				else
				{
					UIRoot.Find("Shopping/Toy/food_" + i).GetComponent<ShopFoodItem>().ClearFood();
				}
			}
		}
		catch (Exception)
		{
			throw;
		}
	}
	//海绵宝宝
	public void ShopToyLeft()
	{
		// Goes back one toy page. The right arrow always gets its normal sprite back because a
		// later page now exists, and page 1 puts the end sprite on the left arrow.
		if (ShopToyPage > 1)
		{
			ShopToyPage--;
			OpenToyShop();
			_GameData.GetComponent<AudioController>().PlayGameSound(70, 5.0f, false);
			ShopToyRightBtn.sprite = Resources.Load<Sprite>("shop/turn/left");
			if (ShopToyPage == 1)
			{
				ShopToyLeftBtn.sprite = Resources.Load<Sprite>("shop/turn/right_e");
				ShopToyRightBtn.sprite = Resources.Load<Sprite>("shop/turn/left");
			}
		}
	}
	/// <summary>
	/// The toy page count is the ceiling of Count / 6, so 14 toys give 3 pages.
	/// </summary>
	public void ShopToyRight()
	{
		int page = Res.ToyInfos.Count / 6;
		if ((Res.ToyInfos.Count % 6) > 0)
		{
			page++;
		}
		if (ShopToyPage < page)
		{
			ShopToyPage++;
			OpenToyShop();
			_GameData.GetComponent<AudioController>().PlayGameSound(70, 5.0f, false);
			ShopToyLeftBtn.sprite = Resources.Load<Sprite>("shop/turn/right");
			if (ShopToyPage == page)
			{
				ShopToyLeftBtn.sprite = Resources.Load<Sprite>("shop/turn/right");
				ShopToyRightBtn.sprite = Resources.Load<Sprite>("shop/turn/left_e");
			}
		}
	}
    //set music
    private void Setting()
	{
		//add setting value
		ismusic = CryptoPrefs.GetInt("cat1_setting_music", 0);
		// Loads the saved music and sound flags and applies music at once. A missing key reads as
		// 0, which leaves the music on.
		issound = CryptoPrefs.GetInt("cat1_setting_sound",0);
		SetMusic();
	}
	//set music
    public void SetMusic()
	{
        // A music flag of 1 turns off the AudioSource on _GameMusic, and any other value turns it
        // on.
        if (ismusic == 1)
        {
            _GameMusic.GetComponent<AudioSource>().enabled = false;
        }
        else
        {
            _GameMusic.GetComponent<AudioSource>().enabled = true;
        }
	}
	//set sound
	public void SetSound()
	{
		// Switches issound between 0 and 1 in memory only, since nothing here writes it back to
		// CryptoPrefs.
		if (issound == 0)
		{
            issound = 1;
		}
		else
		{
			issound = 0;
		}
	}

	//管理所有ui
	public void ManagerUI(int uid)
	{
		//检测猫的状态，只有清醒状态才开界面
		if (_GameData.GetComponent<CatController>().CatStateAnima == 0)
		{
			// Panels from index 2 upward are hidden and then only uid is shown. Entries 0 and 1
			// are never hidden by this loop.
			for (int i = 2; i < UI_Interface.Length; i++)
			{
				UI_Interface[i].gameObject.SetActive(false);
			}

			UI_Interface[uid].gameObject.SetActive(true);
		}
		else //睡着的状态只能关闭界面，不能打开界面2015-07-01
		{
			// When the cat is in any state other than 0, only the request for panel 0 goes
			// through. Every other uid is ignored.
			if (uid == 0)
			{
				for (int i = 2; i < UI_Interface.Length; i++)
				{
					UI_Interface[i].gameObject.SetActive(false);
				}

				UI_Interface[uid].gameObject.SetActive(true);
			}
		}
	}
	//播放圣诞装
	public void GotChritmasCloth()
	{
		// Only after new-player step 30 does this show the gift box, keep the current cat state in
		// oldstate and set the state to 311.
		if (CryptoPrefs.GetInt("cat1_newplay_step", 0) > 30)
		{
			MainGame.Find("AllGameObject/GiftBoxEffect/liwuhe").gameObject.SetActive(true);
			Animator ani = MainGame.transform.Find("AllGameObject/GiftBoxEffect/liwuhe").GetComponent<Animator>();
			ani.Play("giftboxappear");
			_GameData.GetComponent<AudioController>().PlayGameSound(33, 5.0f, false);
			oldstate = _GameData.GetComponent<CatController>().CatStateAnima;
			_GameData.GetComponent<CatController>().CatStateAnima = 311;
		}
	}
	//获得时间礼物
	public void GotTimeReward()
	{
		// Past new-player step 18 the gift needs Cat_Shit_Value of at least 20 and
		// timereward_canget set. Earlier steps skip both checks.
		if (CryptoPrefs.GetInt("cat1_newplay_step", 0) > 18)
		{
			if (Cat_Shit_Value < 20)
			{
				return;
			}
			if (!timereward_canget)
			{
				return;
			}
		}
		//生成礼包
		List<RewardInfo> enablelist = new List<RewardInfo>();
		// Reward group 10, 11 or 12 is picked by cat level (5 or less, 6 to 20, above 20).
		// RewardInfos is read with keys 1 through Count.
		for (int i = 1; i < Res.RewardInfos.Count + 1; i++)
		{
			if (cat_level <= 5)
			{
				if (Res.RewardInfos[i].RewardGroup == 10)
				{
					enablelist.Add(Res.RewardInfos[i]);
				}
			}
			else if (cat_level > 5 && cat_level <= 20)
			{
				if (Res.RewardInfos[i].RewardGroup == 11)
				{
					enablelist.Add(Res.RewardInfos[i]);
				}
			}
			else
			{
				if (Res.RewardInfos[i].RewardGroup == 12)
				{
					enablelist.Add(Res.RewardInfos[i]);
				}
			}
		}
		// Random entries are removed until three remain. Random.Range(1, Count) never picks index
		// 0, so the first match is always kept; with 5 matches two are removed, and with 3 or
		// fewer none are.
		int times = enablelist.Count - 3;
		for (int i = 0; i < times; i++)
		{
			int temp = UnityEngine.Random.Range(1, enablelist.Count);
			enablelist.RemoveAt(temp);
		}
		Got_Prop_Buffer.Clear();
		for (int i = 0; i < enablelist.Count; i++)
		{
			int number = UnityEngine.Random.Range(enablelist[i].MiniReward, enablelist[i].MaxReward + 1);
			// Each buffer entry is written as "Itemid&amount" with the amount rolled between
			// MiniReward and MaxReward, both included.
			Got_Prop_Buffer.Add(enablelist[i].Itemid +"&"+number);
		}
		MainGame.Find("AllGameObject/GiftBoxEffect/liwuhe").gameObject.SetActive(true);  
		Animator ani = MainGame.transform.Find("AllGameObject/GiftBoxEffect/liwuhe").GetComponent<Animator>();
		ani.Play("giftboxappear");
		_GameData.GetComponent<AudioController>().PlayGameSound(33, 5.0f, false);
		oldstate = _GameData.GetComponent<CatController>().CatStateAnima;
		_GameData.GetComponent<CatController>().CatStateAnima = 11;
		// Starts a 14400-second (4-hour) wait before the next gift, saves the current stamp and
		// blocks collecting until timereward_canget is set again.
		cur_timereward = new TimeSpan(0, 0, 14400);
		CryptoPrefs.SetInt("cat1_rewards_time", DateTimeToStamp(System.DateTime.Now));
		timereward_canget = false;
		Animator ani1 = UIRoot.Find("livingroom/reward").GetComponent<Animator>();
		ani1.Play("Idle");
	}
	//关闭调节界面
	public void ClosePhoto()
	{
		UI_Interface[8].gameObject.SetActive(false);
		_GameData.GetComponent<AudioController>().PlayGameSound(11, 5.0f, false);
	}
	public void OpenSpecialOff()
	{
		// Creates a new offer object under the SpecialOffer node, names it "SpecialOffer", and
		// fills it for the current language before the node is shown.
		GameObject item = Instantiate(Resources.Load("CanvasLoad/SpecialOffer")) as GameObject;
		item.transform.SetParent(UIRoot.Find("SpecialOffer").transform);
		item.name = "SpecialOffer";
		item.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);//restart size zero
		item.transform.localPosition = new Vector3(0f, 0f, 0f);//set local positon
		item.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);//rest rotate zero
		item.GetComponent<SpecialOfferScript>().ShowSpecialOff(IsChinese);
		UIRoot.Find("SpecialOffer").gameObject.SetActive(true);
	
	}
	//开启折扣商店
	public void OpenDiscount()
	{
		// The discount panel only opens while the cat is in state 0.
		if (_GameData.GetComponent<CatController>().CatStateAnima == 0)
		{
			UIRoot.Find("Discount").gameObject.SetActive(true);
			_GameData.GetComponent<AudioController>().PlayGameSound(10, 5.0f, false);
		}
	}
	//享受折扣
	public void DiscountOn()
	{
		try
		{
			// On the first call the discount keys are set up (slots 1 and 2, both unpaid, and a
			// start stamp of now) before the discount is shown. Later calls show it straight away.
			if (CryptoPrefs.HasKey("cat1_discount_one"))
			{
				_GameData.GetComponent<Discount>().ShowDiscount();
			}
			else
			{
				CryptoPrefs.SetInt("cat1_discount_one", 1);
				CryptoPrefs.SetInt("cat1_discount_two", 2);
				CryptoPrefs.SetInt("cat1_discount_onepay", 0);
				CryptoPrefs.SetInt("cat1_discount_twopay", 0);
				CryptoPrefs.SetInt("cat1_discount_time", DateTimeToStamp(System.DateTime.Now));
				_GameData.GetComponent<Discount>().ShowDiscount();
			}
		}
		catch (Exception)
		{
			throw;
		}
	}
}
