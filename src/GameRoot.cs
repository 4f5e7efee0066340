/*
 * Drives the main pet-care screen. In Awake it finds the canvas panels, rooms, status icons and
 * text fields by their hierarchy paths and stores them in arrays indexed by slot. It then loads
 * the cat's saved stats, level, experience and reward timestamp from CryptoPrefs, runs task, sign,
 * magic and toy setup, and places the cat in the living room. The room methods share the roomid
 * field and the Rooms and UI_Interface arrays, keeping exactly one room object active. Most entry
 * points do nothing while CatController.CatStateAnima is nonzero, so a running cat animation
 * blocks room changes until happyplayend clears it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class GameRoot : MonoBehaviour
{
    public bool IsChinese;
    public GameObject MainGameObject;
    private Transform UIRoot;
    private Transform MainGame;
    private GameObject _GameData;
    private Camera MainCamera;
    private GameObject Player;
    private Image head_exp;
    // UI界面
    GameObject[] UI_Interface = new GameObject[13];
    //图标物体
    GameObject[] ToolBars = new GameObject[2];
    //场景
    GameObject[] Rooms = new GameObject[5];
    //商店类别
    GameObject[] ShopsType = new GameObject[4];
    //状态按钮
    Image[] CatStates = new Image[15];
    //状态箭头标识
    GameObject[] Select_State = new GameObject[5];
    //花花特殊状态容器
    public GameObject wc_water_uv;
    //食物和玩具表数据容器
    List<FoodInfo> item_foods = new List<FoodInfo>();
    List<ItemInfo> item_toys = new List<ItemInfo>();
    List<ItemInfo> item_sleeps = new List<ItemInfo>();
    //魔术数据容器
    List<ItemInfo> item_magic_rewards = new List<ItemInfo>();
    List<GameObject> magic_rewards = new List<GameObject>();

    //连续签到
    List<SignRewardInfo> sign_rewards = new List<SignRewardInfo>();
    //任务容器
    List<TaskInfo> task_teams = new List<TaskInfo>();
    public List<GameObject> cur_tasks = new List<GameObject>();
    // 配置文件
    public TextAsset ConfigAsset;
    //魔术蒙版
    public GameObject magic_shade;
    public GameObject got_magic_btn;
    public Image magic_close;
    private Text play_text, eat_text, bathe_text, shit_text, sleep_text;
    private Text cat_lv_text;
    private Transform tools_loop;
    //游戏内状态
    private int cur_state;
    //状态衰减值
    private float del_play, del_eat, del_bathe, del_shit, del_sleep;
    /// <summary>
    /// Read in Awake from the cat1_property_level key, defaulting to 0, and shown in cat_lv_text.
    /// </summary>
    private int cat_level;
    /// <summary>
    /// Read in Awake from the cat1_property_exp key, defaulting to 0, then passed to Cat_Exp_Value
    /// so that property's setter sees the saved value.
    /// </summary>
    private int cat_exp;
    private Text gold_text, money_text;
    private Text shop_gold_text, shop_money_text;
    private int magic_coin;
    //默认场景
    public int roomid = 0;
    /// <summary>
    /// GoToGameScence opens the sign reward panel (UI_Interface slot 11) only when this is true and
    /// the tutorial step is above 18.
    /// </summary>
    private bool IsGetSign;
    //---时间奖励
    private DateTime timereward;
    private float timetasks;
    /// <summary>
    /// Time left until the timed reward, set in Awake as four hours (14400 s) minus the time since
    /// timereward. A stamp saved one hour ago gives 3:00:00; one saved five hours ago gives
    /// -1:00:00.
    /// </summary>
    private TimeSpan cur_timereward;
    private bool timereward_canget;
    //音乐和音效
    private int ismusic, issound;
    //打开猫砂盆门
    private OpenLivingDoor openlivingdoor;
    //食盆的食物显示
    public int FoodOfPen;
    /*
     * 重构（猫状态）
     */
    private int cat_want_state;
    /// <summary>
    /// Of these, Awake sets only del_offline_time, to 60, just before offline_delstate runs for
    /// players past tutorial step 20.
    /// </summary>
    private float del_play_time, del_eat_time, del_bathe_time, del_shit_time, del_sleep_time,
    del_reward_time, changeintime=1f, del_offline_time;
    /*
      * 重构
      */
    private int old_value, now_value;
    /// <summary>
    /// A latch filled by value_change: while it is 0, the first qualifying call stores its type and
    /// values here, and later calls change nothing until something sets it back to 0.
    /// </summary>
    private int changevaluetype;
    /*
     * 升级动画
     */
    private float lashenheight;
    public int oldstate;
    public bool IsBannerAD=true;
    public float specialtime = 180f;
    public int TakedTaskId;

    private bool SignAD;
    private int StepAD;
    /*
     * 引导
     */
    private GameObject GuidesUI;
    private GameObject FingerGuide, GuidePoint;
    private int GuideStep;
    /*
     * 新物品
     */
    private bool IsGotItemFinish;
    public int FinishTaskShow;
    private int FinishSpecialGiftShow, FinishRateShow;
    private GameObject GotItGameObject;
    private float ratetime=360f;
    /*
     * 升级
     */
    private bool LevelUpAnima;
    /*
     * 音乐播放
     */
    public GameObject _GameMusic;
    /*
     * 抚摸动作
     */
    private int NoTouchAnimaId;
    private bool FristGoToEatingRoom, FristGoToWCRoom, FristGoToSleepRoom, FristGoToPlayRoom;

    /// <summary>
    /// Raw stat values loaded in Awake from the cat1_state_* keys, each defaulting to 0 when the
    /// key is absent.
    /// </summary>
    private int stateid, cat_play_value, cat_eat_value, cat_sleep_value, cat_bathe_value, cat_shit_value;
    private float frameCount; //帧计数，n秒执行一次

    /// <summary>
    /// Each of these is set true by its status button, whose WaitClose callback is invoked four
    /// seconds later.
    /// </summary>
    private bool show_play_text, show_eat_text;
    private bool show_sleep_text, show_bathe_text, show_shit_text;
    private bool tooltra;

    public Image ShopFoodLeftBtn, ShopFoodRightBtn,ShopToyLeftBtn,ShopToyRightBtn;
    private bool FristGoToShop;
    private int ShopFoodPage, ShopToyPage;

    public bool isfromplayroom;
    /*
     * 泡泡
     */
    public int PaoPaoCount;
    public int PaoPaoHead;
    /*
     * 解锁
     */
    private int UnLockType, UnLockMoney, UnLockId;
    /*
     * 主界面游戏返回按钮
     */
    private bool fristGameReturn;
    public GameObject GameReturn;
    /*
     * 拼图金币
     */
    private int GotGoldCount;
    private int GotGoldPlayCount;
    private bool IsFristHint;
    public GameObject TextHintPerfab;
    /*
     * 记录玩过得视频Id
     */
    private int playvideoid;
    private bool FristShowPlayVideo;
    //悬浮广告
    private float SuspendTime;
    private int SuspendId;
    private int DisappearId;
    private int SuspendFinish;
    private bool SuspendIcon1;
    private bool SuspendIcon2;
    private bool SuspendIcon3;

    /*
     * 记录暂停时间
     */
    private DateTime onPauseTime;
    private bool IsOnLoading;

    /*
     * 生病动画控制
     */
    private Animator cat_beng;
    private bool FristCatBeng;
    /*
     * 奖励跳动带
     */
    public List<string> Got_Prop_Buffer = new List<string>();

    /*
     * 解锁动画控制
     */
    private Animator cat_qiuqian;

    private Animator cat_slider;

    private void Awake()
    {
        // The screen's width over its height: 1920/1080 gives about 1.78, so lashenheight is
        // about 1742.
        float screenRatio = (float)Screen.width / Screen.height;
        lashenheight = 980f * screenRatio;
        // Every lookup below works by name or path. If a node is renamed or moved, Find returns
        // null, the next member access throws, and the rest of Awake does not run.
        UIRoot = GameObject.Find("Canvas").transform;
        _GameData = GameObject.Find("GameData");
        cat_lv_text = UIRoot.Find("MainUI/head/lv").GetComponent<Text>();
        MainGame = GameObject.Find("MainGame").transform;
        head_exp = UIRoot.Find("MainUI/head/exp").GetComponent<Image>();
        MainCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
        // The door component sits on the GameData object; GoToLivingRoom calls its RestDoor each
        // time the living room is entered from another room.
        openlivingdoor = GameObject.Find("GameData").GetComponent<OpenLivingDoor>();
        gold_text = UIRoot.Find("MainUI/gold/Text").GetComponent<Text>();
        money_text = UIRoot.Find("MainUI/money/Text").GetComponent<Text>();
        tools_loop = UIRoot.Find("MainUI/cointool");
        shop_gold_text = UIRoot.Find("Shopping/GoldTittle/Text").GetComponent<Text>();
        shop_money_text = UIRoot.Find("Shopping/MoneyTittle/Text").GetComponent<Text>();

        ReadItem();
        magic_shade = UIRoot.Find("MagicCat/Shade").gameObject;
        got_magic_btn = UIRoot.Find("MagicCat/Btn").gameObject;
        magic_close = UIRoot.Find("MagicCat/Close").GetComponent<Image>();
        //UI集合
        UI_Interface[0] = UIRoot.Find("MainUI").gameObject;
        UI_Interface[1] = UIRoot.Find("toolbar").gameObject;
        UI_Interface[2] = UIRoot.Find("Jigsaw").gameObject;
        UI_Interface[3] = UIRoot.Find("TimeReward").gameObject;
        UI_Interface[4] = UIRoot.Find("MagicCat").gameObject;
        UI_Interface[5] = UIRoot.Find("Task").gameObject;
        UI_Interface[6] = UIRoot.Find("Setting").gameObject;
        UI_Interface[7] = UIRoot.Find("Shopping").gameObject;
        UI_Interface[8] = UIRoot.Find("Photo").gameObject;
        UI_Interface[9] = UIRoot.Find("Fitting Room").gameObject;
        UI_Interface[10] = UIRoot.Find("Furnitures").gameObject;
        UI_Interface[11] = UIRoot.Find("SignReward").gameObject;
        UI_Interface[12] = UIRoot.Find("LittleGame").gameObject;
        //底部栏和场景
        ToolBars[1] = UIRoot.Find("toolbar/foods").gameObject;
        ToolBars[0] = UIRoot.Find("toolbar/plays").gameObject;
        // A Rooms index is the room id kept in roomid: 0 living, 1 eating, 2 sleep, 3 bath, 4
        // play. SelectRoom activates only the matching entry.
        Rooms[0] = MainGame.Find("AllGameObject/living_room").gameObject;
        Rooms[1] = MainGame.Find("AllGameObject/eat_room").gameObject;
        Rooms[2] = MainGame.Find("AllGameObject/sleep_room").gameObject;
        Rooms[3] = MainGame.Find("AllGameObject/bath_room").gameObject;
        Rooms[4] = MainGame.Find("AllGameObject/play_room").gameObject;
        //状态小箭头
        Select_State[0] = UIRoot.Find("MainUI/play/select").gameObject;
        Select_State[1] = UIRoot.Find("MainUI/eat/select").gameObject;
        Select_State[2] = UIRoot.Find("MainUI/shit/select").gameObject;
        Select_State[3] = UIRoot.Find("MainUI/bathe/select").gameObject;
        Select_State[4] = UIRoot.Find("MainUI/sleep/select").gameObject;

        //状态值
        play_text = UIRoot.Find("MainUI/play/value").GetComponent<Text>();
        eat_text = UIRoot.Find("MainUI/eat/value").GetComponent<Text>();
        shit_text = UIRoot.Find("MainUI/shit/value").GetComponent<Text>();
        bathe_text = UIRoot.Find("MainUI/bathe/value").GetComponent<Text>();
        sleep_text = UIRoot.Find("MainUI/sleep/value").GetComponent<Text>();

        //状态图标(包括声音特效)
        CatStates[0] = UIRoot.Find("MainUI/play").GetComponent<Image>();
        CatStates[1] = UIRoot.Find("MainUI/eat").GetComponent<Image>();
        CatStates[2] = UIRoot.Find("MainUI/sleep").GetComponent<Image>();
        CatStates[3] = UIRoot.Find("MainUI/bathe").GetComponent<Image>();
        CatStates[4] = UIRoot.Find("MainUI/shit").GetComponent<Image>();
        CatStates[5] = UIRoot.Find("MainUI/play/play2").GetComponent<Image>();
        CatStates[6] = UIRoot.Find("MainUI/eat/eat2").GetComponent<Image>();
        CatStates[7] = UIRoot.Find("MainUI/sleep/sleep2").GetComponent<Image>();
        CatStates[8] = UIRoot.Find("MainUI/bathe/bathe2").GetComponent<Image>();
        CatStates[9] = UIRoot.Find("MainUI/shit/shit2").GetComponent<Image>();
        CatStates[10] = UIRoot.Find("MainUI/play/bg").GetComponent<Image>();
        CatStates[11] = UIRoot.Find("MainUI/eat/bg").GetComponent<Image>();
        CatStates[12] = UIRoot.Find("MainUI/sleep/bg").GetComponent<Image>();
        CatStates[13] = UIRoot.Find("MainUI/bathe/bg").GetComponent<Image>();
        CatStates[14] = UIRoot.Find("MainUI/shit/bg").GetComponent<Image>();

        //商店类别
        ShopsType[0] = UIRoot.Find("Shopping/Food").gameObject;
        ShopsType[1] = UIRoot.Find("Shopping/Gold").gameObject;
        ShopsType[2] = UIRoot.Find("Shopping/Money").gameObject;
        ShopsType[3] = UIRoot.Find("Shopping/Toy").gameObject;

        // testGuide shows or hides this overlay according to the saved tutorial step.
        GuidesUI = UIRoot.Find("Guides").gameObject;
        FingerGuide = UIRoot.Find("Guides/Finger").gameObject;
        GuidePoint = UIRoot.Find("Guides/Point").gameObject;


        GotItGameObject = UIRoot.Find("GotShow").gameObject;

        testLangu();

        //游戏场景四大状态
        CatStates[0].gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            if (_GameData.GetComponent<CatController>().CatStateAnima != 0)
            {
                return;
            }
            // GoToLivingRoom returns early when roomid is already 0, so a tap there only updates
            // the arrow, the flag, the sound and the timer.
            GoToLivingRoom();
            ShowSelectState(0);
            GetStepAD(); 
            show_play_text = true;
            Invoke("WaitClosePlay", 4f);

            _GameData.GetComponent<AudioController>().PlayGameSound(70, 5f, false);
        });
        CatStates[1].gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            if (_GameData.GetComponent<CatController>().CatStateAnima != 0)
            {
                return;
            }
            GoToEatingRoom();
            ShowSelectState(1);
            GetStepAD();
            show_eat_text = true;
            _GameData.GetComponent<AudioController>().PlayGameSound(70, 5f, false);
            Invoke("WaitCloseEat", 4f);
        });
        CatStates[2].gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            if (_GameData.GetComponent<CatController>().CatStateAnima != 0)
            {
                return;
            }
            GoToSleepRoom();
            ShowSelectState(4);
            GetStepAD(); 
            _GameData.GetComponent<AudioController>().PlayGameSound(70, 5f, false);
            show_sleep_text = true;
            Invoke("WaitCloseSleep", 4f);
        });
        CatStates[3].gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            if (_GameData.GetComponent<CatController>().CatStateAnima != 0)
            {
                return;
            }
            GoToWcRoom();
            ShowSelectState(3);
            GetStepAD();

            _GameData.GetComponent<AudioController>().PlayGameSound(70, 5f, false);

            //花花在浴缸 
            if (_GameData.GetComponent<GameRoot>().Cat_Bathe_Value < 20)
            {
                GoToBathtub();
                MainGame.transform.Find("AllGameObject/Cat/cangying").gameObject.SetActive(false);
                _GameData.GetComponent<CatController>().ClearAllPaoPao();
            }
            show_bathe_text = true;
            Invoke("WaitCloseBathe", 4f);
        });
        CatStates[4].gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            if (_GameData.GetComponent<CatController>().CatStateAnima != 0)
            {
                return;
            }
            GoToWcRoom();
            ShowSelectState(2);
            _GameData.GetComponent<AudioController>().PlayGameSound(70, 5f, false);
            // The same threshold of 20 applies to this stat: below it, PutCatToWC moves the cat to
            // the litter box after the room switch.
            if (Cat_Shit_Value < 20)
            {
                _GameData.GetComponent<CatController>().PutCatToWC();
            }
            GetStepAD(); 
            show_shit_text = true;
            Invoke("WaitCloseShit", 4f);
        });

        //状态
        try
        {
            // cur_state is set to 1 and state_change runs before any saved stat is read.
            cur_state = 1;
            state_change();
            // With no saved keys, as on first launch, all five stats start at 0.
            cat_play_value = CryptoPrefs.GetInt("cat1_state_play", 0);
            cat_eat_value = CryptoPrefs.GetInt("cat1_state_eat", 0);
            cat_shit_value = CryptoPrefs.GetInt("cat1_state_shit", 0);
            cat_bathe_value = CryptoPrefs.GetInt("cat1_state_bathe", 0);
            cat_sleep_value = CryptoPrefs.GetInt("cat1_state_sleep", 0);
            // The first argument is the CatStates slot of the stat's second icon (5 play, 6 eat, 7
            // sleep, 8 bathe, 9 shit). Note that sleep is 7 here but shit is 9, following the
            // CatStates order.
            set_state_value(5, cat_play_value,false);
            set_state_value(6, cat_eat_value,false);
            set_state_value(7, cat_sleep_value,false);
            set_state_value(8, cat_bathe_value,false);
            set_state_value(9, cat_shit_value,false);

            // These self-assignments are not empty steps: each one runs the property's getter and
            // then its setter, so the setter's work happens once with the loaded value.
            Cat_Play_Value = Cat_Play_Value;
            Cat_Bathe_Value = Cat_Bathe_Value;
            Cat_Eat_Value = Cat_Eat_Value;
            Cat_Shit_Value = Cat_Shit_Value;
            Cat_Sleep_Value = Cat_Sleep_Value;
           
            cat_level = CryptoPrefs.GetInt("cat1_property_level", 0);
            cat_lv_text.text = cat_level.ToString();
            cat_exp = CryptoPrefs.GetInt("cat1_property_exp", 0);
            Cat_Exp_Value = cat_exp;


            //计算时间奖励
            if (CryptoPrefs.HasKey("cat1_rewards_time"))
            {
                timereward = StampToDateTime(CryptoPrefs.GetInt("cat1_rewards_time", 0).ToString());
            }
            else
            {
                timereward_canget = true;
            }
            cur_timereward = new TimeSpan(0, 0, 14400) - (DateTime.Now - timereward);
            timereward_canget = false;

            // The bottom option bar is shown before any task or sign setup.
            ShowAllBar();//显示底部选项
            // Offline decay applies only once the tutorial step is above 20, and del_offline_time
            // must be set before offline_delstate runs.
            if (CryptoPrefs.GetInt("cat1_newplay_step", 0) > 20)
            {
                del_offline_time = 60f;
                offline_delstate();
            }
            // Tasks are rebuilt first, and only then checked for completion against the current
            // state.
            refresh_task();//初始化任务
            online_task();//判断任务是否完成
            Setting();
            ManagerUI(0);//初始化UI

            // The sign reward flow starts on the GameData component before SyncSignRewards updates
            // this screen from it.
            _GameData.GetComponent<SignReward>().StartSignReward();//开始签到

            SyncSignRewards();
            Start_Magic();
            SyncToyItems();

            // The cat's appearance is chosen before its clothing is put on.
            _GameData.GetComponent<CatController>().SelectCatShow();
            _GameData.GetComponent<CatController>().PutOnCloth();
            //初始化场景
            GoToGameScence();

            Invoke("WaitCloseState", 4f);

            // Multi-touch is turned off for the whole app, so only one touch is reported at a
            // time.
            Input.multiTouchEnabled = false;

            // The four full-screen backgrounds are stretched to 1920 by lashenheight, e.g. about
            // 1742 on a 16:9 screen.
            UIRoot.Find("MagicCat/BG").GetComponent<RectTransform>().sizeDelta = new Vector2(1920f, lashenheight);
            UIRoot.Find("Jigsaw/Jigsaw_bg").GetComponent<RectTransform>().sizeDelta = new Vector2(1920f, lashenheight);
            UIRoot.Find("LittleGame/BG").GetComponent<RectTransform>().sizeDelta = new Vector2(1920f, lashenheight);
            UIRoot.Find("Photo/BG").GetComponent<RectTransform>().sizeDelta = new Vector2(1920f, lashenheight);


            // The guide check runs after the scene is built, because at step 0 it hides the status
            // buttons that were set up above.
            testGuide();

            SyncCoins();

            SuspendOn();

        }
        catch (Exception)
        {
            throw;
        }
    }

    /// <summary>
    /// Chooses tutorial or normal mode from cat1_newplay_step. Below 18, the guide overlay shows,
    /// two effect objects are hidden, and at step 0 all five status buttons are hidden as well. At
    /// 18 or more, the overlay hides, the effects show, task and magic markers sync, the skin
    /// changes and DiscountOn runs. At exactly 18 this counts as finished here, but GoToGameScence
    /// needs a step above 18 to open the sign panel.
    /// </summary>
    void testGuide()
    {
        if (CryptoPrefs.GetInt("cat1_newplay_step", 0) < 18)
        {
            GuidesUI.gameObject.SetActive(true);
            if (CryptoPrefs.GetInt("cat1_newplay_step", 0) == 0)
            {
                CatStates[0].gameObject.SetActive(false);
                CatStates[1].gameObject.SetActive(false);
                CatStates[2].gameObject.SetActive(false);
                CatStates[3].gameObject.SetActive(false);
                CatStates[4].gameObject.SetActive(false);
            }
            UIRoot.Find("MainUI/cointool/setting/effect").gameObject.SetActive(false);
            MainGame.Find("AllGameObject/living_room/keting/game_machines/effect").gameObject.SetActive(false);
        }
        else
        {
            GuidesUI.gameObject.SetActive(false);
            UIRoot.Find("MainUI/cointool/setting/effect").gameObject.SetActive(true);
            MainGame.Find("AllGameObject/living_room/keting/game_machines/effect").gameObject.SetActive(true);
            SyncTaskPoint();
            SyncMagicPoint();
            ChangeCatSkin();
            DiscountOn();
        }
    }

    /// <summary>
    /// Records one pending stat change. For example, value_change(30, 50, 2) with the latch at 0
    /// stores type 2, old 30 and new 50; a later value_change(50, 70, 3) is ignored. Calls with now
    /// at 0 or below, or with type 0, never record anything.
    /// </summary>
    public void value_change(int old, int now, int type)
    {
        if (now > 0)
        {
            if (type != 0)
            {
                if (changevaluetype == 0)
                {
                    changevaluetype = type;
                    old_value = old;
                    now_value = now;
                }
            }
        }
    }


    /// <summary>
    /// Reads gold and money from CryptoPrefs on every call and writes them to the main UI and shop
    /// labels; the magic panel label shows gold only. Call it after any coin change, because the
    /// labels are not updated any other way in this class.
    /// </summary>
    public void SyncCoins()
    {
        gold_text.text = CryptoPrefs.GetInt("cat1_coin_golds", 0).ToString();
        money_text.text = CryptoPrefs.GetInt("cat1_coin_money", 0).ToString();

        shop_gold_text.text = CryptoPrefs.GetInt("cat1_coin_golds", 0).ToString();
        shop_money_text.text = CryptoPrefs.GetInt("cat1_coin_money", 0).ToString();
        UIRoot.Find("MagicCat/gold/Text").GetComponent<Text>().text = CryptoPrefs.GetInt("cat1_coin_golds", 0).ToString();
    }

    /// <summary>
    /// Activates only the arrow at selectid. An id outside 0–4 leaves all five arrows hidden.
    /// </summary>
    public void ShowSelectState(int selectid)
    {
        for (int i = 0; i < 5; i++)
        {
            if (i == selectid)
            {
                Select_State[i].gameObject.SetActive(true);
            }
            else
            {
                Select_State[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Hides every room and then shows Rooms[room]. An id outside 0–4 throws after all rooms are
    /// already hidden. The food toolbar is shown only for room 1, where it is refreshed and placed
    /// at the fixed local position (1374, -350).
    /// </summary>
    private void SelectRoom(int room)
    {
        for (int i = 0; i < Rooms.Length; i++)
        {
            Rooms[i].gameObject.SetActive(false);
        }
        Rooms[room].gameObject.SetActive(true);
        //食物工具栏 
        if (room == 1)
        {
            UI_Interface[1].gameObject.SetActive(true);
            SyncFoodItems();
            UI_Interface[1].transform.localPosition = new Vector3(1374f, -350, 0);
        }
        else
        {
            UI_Interface[1].gameObject.SetActive(false);
        }
    }

    ///<summary>
    ///default start 
    ///</summary>
    public void GoToGameScence()
    {
        SelectRoom(0);
        roomid = 0;
        UIRoot.Find("livingroom").gameObject.SetActive(true);
        UIRoot.Find("sleeproom").gameObject.SetActive(false);
        _GameData.GetComponent<CatController>().box.SetActive(true);

        MainGame.Find("AllGameObject/Cat").GetComponent<playball>().cat_paomo.gameObject.SetActive(false);
        MainGame.Find("AllGameObject/Cat").GetComponent<playball>().cat_papmo1.gameObject.SetActive(false);

        SelectToolBar(roomid);
        ShowSelectState(0);
        _GameData.GetComponent<AudioController>().PlayMusic(0, 1f);
        _GameData.GetComponent<CatController>().CatInRooms(new Vector3(-0.018f, 0f, 0.063f), new Vector3(0f, 0f, 0f));

        if (CryptoPrefs.GetInt("cat1_newplay_step", 0) > 18)
        {
            if (IsGetSign)
            {
                ManagerUI(11);
            }
        }
    }

    ///<summary>
    ///go to livingroom
    ///</summary>
    public void GoToLivingRoom()
    {

        if (_GameData.GetComponent<CatController>().CatStateAnima != 0)
        {
            return;
        }

        if (roomid == 0)
        {
            return;
        }

        SelectRoom(0);
        UIRoot.Find("livingroom").gameObject.SetActive(true);
        UIRoot.Find("sleeproom").gameObject.SetActive(false);
        roomid = 0;
        SelectToolBar(roomid);
        openlivingdoor.RestDoor();
        _GameData.GetComponent<CatController>().box.SetActive(true);
        _GameData.GetComponent<CatController>().CatInRooms(new Vector3(-0.018f, 0f, 0.063f), new Vector3(0f, 0f, 0f));
        UIRoot.Find("playroom").gameObject.SetActive(false);
        UIRoot.Find("toolbar").gameObject.SetActive(false);

        UIRoot.Find("MainUI").gameObject.SetActive(true);
        UIRoot.Find("MainUI/SuspendAD").gameObject.SetActive(true);
        // The living room TV animator is sent back to its Idle state on every entry from another
        // room.
        Animator tvAnimator = MainGame.Find("AllGameObject/living_room/keting/tv_keting").GetComponent<Animator>();
        tvAnimator.Play("Idle");

    }

    /// <summary>
    /// <各种游戏播放结束到回家对话/>
    /// </summary>
    public void PlayEndToLive()
    {
        if (_GameData.GetComponent<CatController>().CatStateAnima != 0)
        {
            return;
        }
        GoToLivingRoom();
        _GameData.GetComponent<AudioController>().PlayGameSound(11, 5f, false);
        _GameData.GetComponent<AudioController>().PlayMusic(0, 1f); 
        happyplayend();
        MainGame.Find("AllGameObject/CarCamera").gameObject.SetActive(false);
        if(this.IsBannerAD==false )
        {
            GamePay.GetInstance().MyShowToast();
            this.IsBannerAD = true;
        }
    }


    /// <summary>
    /// Zeroing CatStateAnima and special_state reopens the guards in the status buttons,
    /// GoToLivingRoom and PlayEndToLive.
    /// </summary>
    private void happyplayend()
    {
        _GameData.GetComponent<CatController>().CatStateAnima = 0;
        _GameData.GetComponent<AnimationController>().special_state = 0;
    }
    ///<summary>
    ///go to eatingroom
    ///</summary>
    public void GoToEatingRoom()
    {
        if (roomid == 1)
        {
            return;
        }

        SyncFoodItems();

        UIRoot.Find("MainUI/SuspendAD").gameObject.SetActive(false);

        SelectRoom(1);
        roomid = 1;
        UIRoot.Find("livingroom").gameObject.SetActive(false);
        UIRoot.Find("sleeproom").gameObject.SetActive(false);
        _GameData.GetComponent<CatController>().box.SetActive(true);
        SelectToolBar(roomid);
        UIRoot.Find("playroom").gameObject.SetActive(false);
        //食物工具栏
        UIRoot.Find("toolbar").GetComponent<toolbarmove>().MoveUp();

        _GameData.GetComponent<CatController>().CatInRooms(new Vector3(0.11f, 0f, -0.45f), new Vector3(0f, 0f, 0f));

    }
}
