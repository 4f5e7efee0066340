/*
 * Moves the game between its rooms and keeps the cat's five need values in step with the UI and
 * saved prefs. Room methods check roomid (2 sleep room, 3 bathroom, 4 play room, 30 bathtub),
 * switch the matching UI panels and scene colliders, and place the cat. GoToPlayRoom and
 * GoToWcRoom also use Invoke to finish work after a delay. Each need property clamps to 0..100,
 * turns an increase into experience through Cat_Exp_Value, refreshes bars and percentages through
 * set_state_value, and writes the result to CryptoPrefs. offline_delstate charges decay for time
 * away, and state_change loads the current decay rates.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public partial class GameRoot : MonoBehaviour
{
    /// <summary>
    /// Sets up the bathroom. It rebinds CatController's door fields, switches to room 3, shows only
    /// the matching UI, turns off the bathing colliders and turns on the door collider. If the cat
    /// was still bathing (CatStateAnima 30, set by GoToBathtub), it plays the end-of-bath animation
    /// and clears that state three seconds later through EndBatheToWC.
    /// </summary>
    public void GoToWcRoom()
    {
        // Already in the bathroom, so nothing is rebuilt. GoToBathtub sets roomid to 30, so a
        // return from the tub passes this check.
        if(roomid == 3)
        {
            return;
        }
        // CatController's door references are looked up again by path on every entry that passes
        // the guard.
        _GameData.GetComponent<CatController>().wc_door = MainGame.transform.Find("AllGameObject/bath_room/weishengjian/wc_door").gameObject;
        wc_water_uv = MainGame.Find("AllGameObject/bath_room/weishengjian/Cylinder001").gameObject;
        _GameData.GetComponent<CatController>().wc_door_close = MainGame.transform.Find("AllGameObject/bath_room/weishengjian/wc_door_close");
        _GameData.GetComponent<CatController>().wc_door_open = MainGame.transform.Find("AllGameObject/bath_room/weishengjian/wc_door_open");

        SelectRoom(3);
        UIRoot.Find("MainUI/SuspendAD").gameObject.SetActive(true);

        roomid = 3;
        
        UIRoot.Find("livingroom").gameObject.SetActive(false);
        UIRoot.Find("sleeproom").gameObject.SetActive(false);
        _GameData.GetComponent<CatController>().box.SetActive(true);
        wc_water_uv.gameObject.SetActive(false);
        _GameData.GetComponent<AudioController>().SoundStop();

        // Soap and shower colliders stay off outside the tub while the door collider is on.
        // GoToBathtub reverses these four settings.
        Rooms[3].transform.Find("weishengjian/zaojin").GetComponent<Collider>().enabled = false;
        Rooms[3].transform.Find("weishengjian/huasa").GetComponent<Collider>().enabled = false;
        Rooms[3].transform.Find("weishengjian/huasa").gameObject.SetActive(false);
        Rooms[3].transform.Find("weishengjian/wc_door").GetComponent<Collider>().enabled = true;

        UIRoot.Find("batheroom").gameObject.SetActive(false);
        ManagerUI(0);

        // 30 is the bathing state written by GoToBathtub. BatheToWC does not reset it, so a return
        // from the tub arrives here with it still set.
        if (_GameData.GetComponent<CatController>().CatStateAnima == 30)
        {
            UI_Interface[0].gameObject.SetActive(true);
            _GameData.GetComponent<AnimationController>().play("endbathe");
            MainGame.Find("AllGameObject/Cat/shuaishui").gameObject.SetActive(true);
            // Invoke finds the method by its name string, so renaming EndBatheToWC stops the
            // delayed reset without any compile error.
            Invoke("EndBatheToWC", 3f);
        }

        _GameData.GetComponent<CatController>().CatInRooms(new Vector3(-1.11f, 0, -1.06f), new Vector3(0, 0, 0));

    }

    /// <summary>
    /// Leaves the tub. It restores the wider camera, hides the foam on the cat, shows miaobian
    /// again, resets the box position and then runs GoToWcRoom. The toast appears only while
    /// IsBannerAD is false. Entering the play room or the tub clears that flag again.
    /// </summary>
    public void BatheToWC()
    {
        // Undoes the close-up that GoToBathtub sets: its camera position and field of view 14.
        MainCamera.transform.localPosition = new Vector3(0.0f, 0.8f, 2.15f);
        MainCamera.fieldOfView = 24;

        MainGame.Find("AllGameObject/Cat").GetComponent<playball>().cat_paomo.gameObject.SetActive(false);
        MainGame.Find("AllGameObject/Cat").GetComponent<playball>().cat_papmo1.gameObject.SetActive(false);
        MainGame.Find("AllGameObject/bath_room/miaobian").gameObject.SetActive(true);
        _GameData.GetComponent<CatController>().box.transform.position = new Vector3(0f, 0f, 0f);
        // Runs while CatStateAnima is still 30, so GoToWcRoom takes its end-of-bath branch.
        GoToWcRoom();
        if (!IsBannerAD)
        {
            GamePay.GetInstance().MyShowToast();
            IsBannerAD = true;
        }
    }

    /// <summary>
    /// Called by name three seconds after GoToWcRoom starts the end-of-bath animation. It returns
    /// the cat to state 0, hides the shuaishui object and clears special_state.
    /// </summary>
    private void EndBatheToWC()
    {
        _GameData.GetComponent<CatController>().CatStateAnima = 0;
        MainGame.Find("AllGameObject/Cat/shuaishui").gameObject.SetActive(false);
        EndSpecialState();
    }

    /// <summary>
    /// Switches to room 2, shows the sleep-room UI, hides the play-room UI and places the cat.
    /// Unlike the play room, there is no door step and no delay.
    /// </summary>
    public void GoToSleepRoom()
    {
        if (roomid == 2)
        {
            return;
        }

        SelectRoom(2);

        roomid = 2;
        UIRoot.Find("MainUI/SuspendAD").gameObject.SetActive(true);
        UIRoot.Find("livingroom").gameObject.SetActive(false);
        UIRoot.Find("sleeproom").gameObject.SetActive(true);
        _GameData.GetComponent<CatController>().box.SetActive(true);

        UIRoot.Find("playroom").gameObject.SetActive(false);
        _GameData.GetComponent<CatController>().CatInRooms(new Vector3(0.39f, 0f, 0.3f), new Vector3(0, 0, 0));

    }

    /// <summary>
    /// Called directly from EndBatheToWC and by name four seconds after a refusal in GoToPlayRoom.
    /// </summary>
    private void EndSpecialState()
    {
        _GameData.GetComponent<AnimationController>().special_state = 0;
    }


    /// <summary>
    /// Hides the hint panel that GoToPlayRoom opens when the cat is too tired to play.
    /// </summary>
    public void CloseHint()
    {
        UIRoot.Find("Hint").gameObject.SetActive(false);
    }

    /// <summary>
    /// Entering the play room needs Cat_Sleep_Value of at least 20. Below that, it plays the
    /// refusal animation, shows a hint naming the cat and suggesting an energy potion, and returns.
    /// Otherwise it opens the living-room door, plays sound 8 and switches rooms one second later
    /// in WaitGoToPlayRoom.
    /// </summary>
    public void GoToPlayRoom()
    {
        if (Cat_Sleep_Value < 20)
        {
            _GameData.GetComponent<AnimationController>().play("nottoeat");
            MainGame.transform.Find("AllGameObject/Cat/catwant").gameObject.SetActive(false);
            // special_state is cleared four seconds later, after the refusal animation.
            Invoke("EndSpecialState", 4f);

            UIRoot.Find("Hint").gameObject.SetActive(true);
            _GameData.GetComponent<CatController>().CatStateAnima = 0;
            // The hint text is picked first by language, then by the saved cat id. Ids 0 and 1
            // each get their own name, and any other id gets the third name.
            if (IsChinese)
            {

                if (CryptoPrefs.GetInt("player_cat1_catid", 0) == 0)
                {
                    UIRoot.Find("Hint/wantplay/Text").GetComponent<Text>().text = "露娜累了";
                }
                else if (CryptoPrefs.GetInt("player_cat1_catid", 0) == 1)
                {
                    UIRoot.Find("Hint/wantplay/Text").GetComponent<Text>().text = "珍妮累了";
                }
                else
                {
                    UIRoot.Find("Hint/wantplay/Text").GetComponent<Text>().text = "瑞克累了";
                }

                UIRoot.Find("Hint/wantplay/Text2").GetComponent<Text>().text = "来一瓶能量药水吧！";
            }
            else
            {

                if (CryptoPrefs.GetInt("player_cat1_catid", 0) == 0)
                {
                    UIRoot.Find("Hint/wantplay/Text").GetComponent<Text>().text = "Luna is tired";
                }
                else if (CryptoPrefs.GetInt("player_cat1_catid", 0) == 1)
                {
                    UIRoot.Find("Hint/wantplay/Text").GetComponent<Text>().text = "Jane is tired";
                }
                else
                {
                    UIRoot.Find("Hint/wantplay/Text").GetComponent<Text>().text = "Rick is tired";
                }
                UIRoot.Find("Hint/wantplay/Text2").GetComponent<Text>().text = "Get her a bottle of Energy Potion.";
            }

            return;
        }

        // The room switch is deferred by one second, after the door opening and the sound have
        // started.
        openlivingdoor.OpenDoor();
        _GameData.GetComponent<AudioController>().PlayGameSound(8, 5, false);
        Invoke("WaitGoToPlayRoom", 1f);
    }

    /// <summary>
    /// Completes the play-room switch. It selects room 4, shows the play UI and the tool bar in
    /// place of MainUI, selects tool bar 0, starts music 1, enables the car camera and hides the
    /// banner if one is shown. The roomid check makes a second delayed call do nothing.
    /// </summary>
    public void WaitGoToPlayRoom()
    {
        if (roomid == 4)
        {
            return;
        }

        SelectRoom(4);

        UIRoot.Find("livingroom").gameObject.SetActive(false);
        UIRoot.Find("sleeproom").gameObject.SetActive(false);
        _GameData.GetComponent<CatController>().box.SetActive(true);

        roomid = 4;

        _GameData.GetComponent<CatController>().CatInRooms(new Vector3(0f, 0f, 0f), new Vector3(0, 0, 0));

        _GameData.GetComponent<AnimationController>().GoToSpecialState(0);

        UIRoot.Find("playroom").gameObject.SetActive(true);

        UIRoot.Find("playroom/play").gameObject.SetActive(true);
        UIRoot.Find("playroom/beng").gameObject.SetActive(false);

        UIRoot.Find("toolbar").gameObject.SetActive(true);
        UIRoot.Find("MainUI").gameObject.SetActive(false);
        SelectToolBar(0);
        _GameData.GetComponent<CatController>().CatStateAnima = 0;
        UIRoot.Find("MainUI/SuspendAD").gameObject.SetActive(true);
        _GameData.GetComponent<AudioController>().PlayMusic(1, 1);

        MainGame.Find("AllGameObject/CarCamera").gameObject.SetActive(true);

        UIRoot.transform.Find("toolbar").GetComponent<toolbarmove>().MoveUp();

        // The indicator animation restarts from time zero only once the new-player step counter is
        // past 20. Update(0) applies its first frame at once.
        if (CryptoPrefs.GetInt("cat1_newplay_step", 0) > 20)
        {
            Animator anim = MainGameObject.transform.Find("play_room/youlechang/MoveIndicator").GetComponent<Animator>();
            anim.Play("IndicatorMove", -1, 0.0f); anim.Update(0.0f);
        }

        if (IsBannerAD)
        {
            GamePay.GetInstance().HideBannerAD();
            IsBannerAD = false;
        }
    }

    /// <summary>
    /// Acts only when the cat is idle (CatStateAnima 0). It moves the camera close, shows the foam,
    /// hides miaobian and clears the bubbles. It then enables the soap and shower colliders,
    /// disables the door, shows the bathroom UI and sets both CatStateAnima and roomid to 30, which
    /// BatheToWC and GoToWcRoom rely on when leaving.
    /// </summary>
    public void GoToBathtub()
    {
        if (_GameData.GetComponent<CatController>().CatStateAnima == 0)
        {
            MainCamera.transform.localPosition = new Vector3(0.675f, 1.16f, 2.37f - 0.31f);
            MainGame.transform.Find("AllGameObject/Cat/catwant").gameObject.SetActive(false);

            MainGame.Find("AllGameObject/Cat").GetComponent<playball>().cat_paomo.gameObject.SetActive(true);
            MainGame.Find("AllGameObject/Cat").GetComponent<playball>().cat_papmo1.gameObject.SetActive(true);

            MainGame.Find("AllGameObject/bath_room/miaobian").gameObject.SetActive(false);
            _GameData.GetComponent<CatController>().ClearAllPaoPao();

            MainCamera.fieldOfView = 14;
            _GameData.GetComponent<CatController>().box.transform.position = new Vector3(0.69f, 0.122f, -0.78f);

            _GameData.GetComponent<AnimationController>().play("batheidle");

            Rooms[3].transform.Find("weishengjian/huasa").gameObject.SetActive(true);
            Rooms[3].transform.Find("weishengjian/zaojin").GetComponent<Collider>().enabled = true;
            Rooms[3].transform.Find("weishengjian/huasa").GetComponent<Collider>().enabled = true;
            Rooms[3].transform.Find("weishengjian/wc_door").GetComponent<Collider>().enabled = false;

            _GameData.GetComponent<CatController>().CatStateAnima = 30;
            UIRoot.Find("livingroom").gameObject.SetActive(false);
            UIRoot.Find("sleeproom").gameObject.SetActive(false);
            UIRoot.Find("batheroom").gameObject.SetActive(true);
            UIRoot.Find("playroom").gameObject.SetActive(false);
            ManagerUI(0);
            UIRoot.Find("MainUI").gameObject.SetActive(false);

            if (IsBannerAD)
            {
                GamePay.GetInstance().HideBannerAD();
                IsBannerAD = false;
            }

            // The bubble count starts from zero for each bath.
            PaoPaoCount = 0;
            roomid = 30;

        }
    }

    /// <summary>
    /// Shows only the tool bar at index rid. An rid outside ToolBars throws
    /// IndexOutOfRangeException after every bar has already been hidden.
    /// </summary>
    private void SelectToolBar(int rid)
    {
        for (int i = 0; i < ToolBars.Length; i++)
        {
            ToolBars[i].gameObject.SetActive(false);
        }
        ToolBars[rid].gameObject.SetActive(true);
    }

    /// <summary>
    /// Shows a need value from 0 to 100 on its state icon as value/100. Ids 5 to 9 also update
    /// their percentage text, and ids 5 and 8 drive the room bars. The effect marker sits at
    /// value*3.4-170, so 0 gives -170, 50 gives 0 and 100 gives 170.
    /// </summary>
    private void set_state_value(int id, int value, bool isadd = false)
    {
        CatStates[id].fillAmount = 1f * value / 100;
        if (id == 5)
        {
            UIRoot.Find("playroom/play/fill").GetComponent<Image>().fillAmount = 1f * value / 100;
            UIRoot.Find("playroom/play/effect").localPosition = new Vector3(0, value * 3.4f - 170, 0);
            UIRoot.Find("playroom/play/Value").GetComponent<Text>().text = value + "%";
            play_text.text = value + "%";
        }
        if (id == 6)
        {
            eat_text.text = value + "%";
        }
        if (id == 7)
        {
            sleep_text.text = value + "%";
        }
        if (id == 8)
        {
            UIRoot.Find("batheroom/bathe/fill").GetComponent<Image>().fillAmount = 1f * value / 100;
            UIRoot.Find("batheroom/bathe/effect").localPosition = new Vector3(0, value * 3.4f - 170, 0);
            UIRoot.Find("batheroom/Value").GetComponent<Text>().text = value + "%";
            bathe_text.text = value + "%";
        }
        if (id == 9)
        {
            shit_text.text = value + "%";
        }

        // The sprite changes only at the ends of the range. An increase that leaves the fill above
        // 0.5 turns it white, and a non-increase below 0.2 turns it red. Anything else keeps the
        // current sprite, so a rise to 0.4 stays red if it was red.
        if (isadd)
        {
            if (CatStates[id].fillAmount > 0.5f)
            {
                CatStates[id].sprite = Resources.Load<Sprite>("State/white");
            }
        }
        else
        {
            if (CatStates[id].fillAmount < 0.2f)
            {
                CatStates[id].sprite = Resources.Load<Sprite>("State/red");
            }
        }
    }

    /// <summary>
    /// Called by name four seconds after GotItFinish.
    /// </summary>
    void WaitCloseGotIt()
    {
        IsGotItemFinish = false;
    }

    /// <summary>
    /// Sets IsGotItemFinish, plays sound 74 and lets WaitCloseGotIt clear the flag four seconds
    /// later.
    /// </summary>
    public void GotItFinish()
    {
        IsGotItemFinish = true;
        _GameData.GetComponent<AudioController>().PlayGameSound(74, 5, false);
        Invoke("WaitCloseGotIt", 4f);

    }

    /// <summary>
    /// This and the next four methods clear the text flags that the need setters raise on an
    /// increase. Their names must match the Invoke strings.
    /// </summary>
    void WaitClosePlay()
    {
        show_play_text = false;
    }

    void WaitCloseEat()
    {
        show_eat_text = false;
    }

    void WaitCloseSleep()
    {
        show_sleep_text = false;
    }

    void WaitCloseBathe()
    {
        show_bathe_text = false;
    }

    void WaitCloseShit()
    {
        show_shit_text = false;
    }

    /// <summary>
    /// Scheduled by the bathe setter, so a bath increase clears all five text flags, not only
    /// show_bathe_text.
    /// </summary>
    void WaitCloseState()
    {
        WaitCloseShit();
        WaitCloseBathe();
        WaitCloseSleep();
        WaitCloseEat();
        WaitClosePlay();
    }

    /// <summary>
    /// Charges decay for time spent away. The first time, it only stores the current timestamp.
    /// After that, each need loses the StateInfos[4] rate times the elapsed minutes, and the
    /// timestamp is stored again. For example, 90 minutes at rate 0.1 takes 9 points.
    /// </summary>
    private void offline_delstate() {
        try
        {
            if (CryptoPrefs.HasKey("cat1_offline_time"))
            {
                // The stamp is saved as an int and turned into a string for StampToDateTime.
                TimeSpan time = DateTime.Now - StampToDateTime(Convert.ToString(CryptoPrefs.GetInt("cat1_offline_time", 0)));
                // Convert.ToInt32 rounds to the nearest whole minute, with ties going to the even
                // number, so 2.5 minutes counts as 2.
                int total_mun = Convert.ToInt32(time.TotalMinutes);
                // These go through the property setters, which clamp at 0, refresh the UI and
                // persist each result. A decrease never adds experience.
                Cat_Play_Value  -= Convert.ToInt32(Res.StateInfos[4].Play * total_mun);
                Cat_Eat_Value   -= Convert.ToInt32(Res.StateInfos[4].Eat * total_mun);
                Cat_Bathe_Value -= Convert.ToInt32(Res.StateInfos[4].Bathe * total_mun);
                Cat_Shit_Value  -= Convert.ToInt32(Res.StateInfos[4].Shit * total_mun);
                Cat_Sleep_Value -= Convert.ToInt32(Res.StateInfos[4].Sleep * total_mun);

                // Saving now, after subtracting, stops the same minutes from being charged again
                // on the next call.
                CryptoPrefs.SetInt("cat1_offline_time", DateTimeToStamp(DateTime.Now));

            }
            else
            {
                // 插入
                CryptoPrefs.SetInt("cat1_offline_time", DateTimeToStamp(DateTime.Now));
            }
        }
        catch (Exception)
        {

            throw;
        }

    }

    /// <summary>
    /// Loads the decay amount for each need from Res.StateInfos[cur_state] and resets all five
    /// counters to 1. catrest is the public way to change cur_state and reload these amounts.
    /// </summary>
    private void state_change()
    {
        del_play = Res.StateInfos[cur_state].Play;
        del_eat = Res.StateInfos[cur_state].Eat;
        del_bathe = Res.StateInfos[cur_state].Bathe;
        del_shit = Res.StateInfos[cur_state].Shit;
        del_sleep = Res.StateInfos[cur_state].Sleep;
        del_play_time = del_eat_time = del_bathe_time = del_shit_time = del_sleep_time = 1;
    }

    public void catrest(int id)
    {
        cur_state = id;
        state_change();
    }

    /// <summary>
    /// When the new total reaches the current level's threshold, the setter subtracts that
    /// threshold, raises the level once, saves it, plays sound 14 and sets LevelUpAnima. With a
    /// threshold of 100, exp 90 plus 25 gives a new level and exp 15. Only one level is gained per
    /// set, and the bar is then filled against the new level's threshold.
    /// </summary>
    public int Cat_Exp_Value
    {
        get
        {
            return cat_exp;
        }
        set
        {
            int cur_exp_value = cat_exp;
            cat_exp = value;
            if (cat_exp >= Res.PropertyInfos[cat_level].Exp)
            {
                cat_exp = cat_exp - Res.PropertyInfos[cat_level].Exp;
                cat_level++;
                CryptoPrefs.SetInt("cat1_property_level", cat_level);
                _GameData.GetComponent<AudioController>().PlayGameSound(14, 5, false);
                cat_lv_text.text = cat_level.ToString();
                LevelUpAnima = true;
            }
            // Res.PropertyInfos needs an entry for the new level, or this index throws.
            head_exp.fillAmount = 1f * cat_exp / Res.PropertyInfos[cat_level].Exp;
            CryptoPrefs.SetInt("cat1_property_exp", cat_exp);
        }
    }

    /// <summary>
    /// Values of 0 or less store 0, and values above 100 store 100. Only a real rise grants
    /// experience, equal to the clamped gain: 80 set to 120 stores 100 and adds 20.
    /// </summary>
    public int Cat_Play_Value
    {
        get
        {
            return cat_play_value;
        }
        set
        {
            bool isadd = false;
            if (value > 0)
            {

                int cur_play_value = cat_play_value;
                if (value > 100)
                {
                    cat_play_value = 100;
                }
                else
                {
                    cat_play_value = value;
                }

                if (cat_play_value > cur_play_value)
                {
                    // Going through Cat_Exp_Value keeps level-up handling in one place.
                    Cat_Exp_Value = Cat_Exp_Value + (cat_play_value - cur_play_value);
                    show_play_text = true;
                    Invoke("WaitClosePlay", 4f);
                    isadd = true;

                }
            }
            else
            {
                cat_play_value = 0;
            }
            set_state_value(5, cat_play_value, isadd);
            CryptoPrefs.SetInt("cat1_state_play", cat_play_value);

        }
    }

    /// <summary>
    /// Clamps and grants experience as play does. An increase also reports task kind 1 to every
    /// current task.
    /// </summary>
    public int Cat_Eat_Value
    {
        get
        {
            return cat_eat_value;
        }
        set
        {
            bool isadd = false;
            if (value > 0)
            {

                int cur_eat_value = cat_eat_value;
                if (value > 100)
                {
                    cat_eat_value = 100;
                }
                else
                {
                    cat_eat_value = value;
                }

                if (cat_eat_value > cur_eat_value)
                {
                    Cat_Exp_Value = Cat_Exp_Value + (cat_eat_value - cur_eat_value);

                    for (int i = 0; i < cur_tasks.Count; i++)
                    {
                        cur_tasks[i].GetComponent<TaskItem>().IsFinish(1);
                    }

                    show_eat_text = true;
                    Invoke("WaitCloseEat", 4f);
                    isadd = true;
                }
            }
            else
            {
                cat_eat_value = 0;
            }
            set_state_value(6, cat_eat_value, isadd);

            CryptoPrefs.SetInt("cat1_state_eat", cat_eat_value);

        }
    }

    /// <summary>
    /// Clamps and grants experience as the other needs do. Reaching 100 while roomid is 2 ends
    /// sleep through CatController. The potion buttons in both rooms show while the value is under
    /// 50 and hide at 50 or more.
    /// </summary>
    public int Cat_Sleep_Value
    {
        get
        {
            return cat_sleep_value;
        }
        set
        {
            bool isadd = false;
            // The old value is read before clamping so the gain can be measured.
            int cur_sleep_value = cat_sleep_value;
            if (value > 0)
            {


                if (value > 100)
                {
                    cat_sleep_value = 100;
                }
                else
                {
                    cat_sleep_value = value;
                }
                if (cat_sleep_value == 100 && roomid == 2)
                {
                    _GameData.GetComponent<CatController>().CatSleepEndTo();
                }


                if (cat_sleep_value > cur_sleep_value)
                {
                    Cat_Exp_Value = Cat_Exp_Value + (cat_sleep_value - cur_sleep_value);
                    show_sleep_text = true;
                    Invoke("WaitCloseSleep", 4f);
                    isadd = true;
                }

                if (value < 50)
                {
                    UIRoot.Find("sleeproom/potion1").gameObject.SetActive(true);
                    UIRoot.Find("livingroom/potion1").gameObject.SetActive(true);
                }
                else
                {
                    UIRoot.Find("sleeproom/potion1").gameObject.SetActive(false);
                    UIRoot.Find("livingroom/potion1").gameObject.SetActive(false);
                }
            }
            else
            {
                cat_sleep_value = 0;
                UIRoot.Find("sleeproom/potion1").gameObject.SetActive(true);
                UIRoot.Find("livingroom/potion1").gameObject.SetActive(true);
            }
            set_state_value(7, cat_sleep_value, isadd);

            CryptoPrefs.SetInt("cat1_state_sleep", cat_sleep_value);
        }
    }

    /// <summary>
    /// Invoked 1.5 seconds after a bathe increase to hide the effect the setter showed.
    /// </summary>
    private void del_bathe_effect()
    {
        UIRoot.Find("batheroom/bathe/effect").gameObject.SetActive(false);
    }

    /// <summary>
    /// An increase shows the bathe effect for 1.5 seconds and schedules WaitCloseState, and
    /// reaching 100 reports task kind 3. A positive value above 50 makes the cat clean and one of
    /// 50 or below makes it dirty. Values of 0 or less store 0 and leave the skin unchanged.
    /// </summary>
    public int Cat_Bathe_Value
    {
        get
        {
            return cat_bathe_value;
        }
        set
        {
            bool isadd = false;
            if (value > 0)
            {
                int cur_bathe_value = cat_bathe_value;
                if (value > 100)
                {
                    cat_bathe_value = 100;
                }
                else
                {
                    cat_bathe_value = value;
                }

                if (cat_bathe_value > cur_bathe_value)
                {
                    Cat_Exp_Value = Cat_Exp_Value + (cat_bathe_value - cur_bathe_value);
                    show_bathe_text = true;
                    Invoke("WaitCloseState", 4f);
                    isadd = true;
                    UIRoot.Find("batheroom/bathe/effect").gameObject.SetActive(true);
                    Invoke("del_bathe_effect", 1.5f);
                }

                if (cat_bathe_value == 100)
                {
                    for (int i = 0; i < cur_tasks.Count; i++)
                    {
                        cur_tasks[i].GetComponent<TaskItem>().IsFinish(3);
                    }
                }

                if (cat_bathe_value > 50)
                {
                    _GameData.GetComponent<CatController>().CatClear();
                }
                else
                {
                    _GameData.GetComponent<CatController>().CatDirty();
                }
            }
            else
            {
                cat_bathe_value = 0;
            }
            set_state_value(8, cat_bathe_value, isadd);

            CryptoPrefs.SetInt("cat1_state_bathe", cat_bathe_value);

        }
    }

    /// <summary>
    /// Applies the same skin rule as the bathe setter (above 50 is clean) from the stored value,
    /// without changing that value.
    /// </summary>
    private void ChangeCatSkin()
    {
        if (Cat_Bathe_Value > 50)
        {
            _GameData.GetComponent<CatController>().CatClear();
        }
        else
        {
            _GameData.GetComponent<CatController>().CatDirty();
        }
    }

    /// <summary>
    /// Follows the same clamp, experience and save pattern as play and is shown through
    /// set_state_value id 9.
    /// </summary>
    public int Cat_Shit_Value
    {
        get
        {
            return cat_shit_value;
        }
        set
        {
            bool isadd = false;
            if (value > 0)
            {
                int cur_shit_value = cat_shit_value;
                if (value > 100)
                {
                    cat_shit_value = 100;
                }
                else
                {
                    cat_shit_value = value;
                }

                if (cat_shit_value > cur_shit_value)
                {
                    Cat_Exp_Value = Cat_Exp_Value + (cat_shit_value - cur_shit_value);
                    show_shit_text = true;
                    Invoke("WaitCloseShit", 4f);
                    isadd = true;
                }
            }
            else
            {
                cat_shit_value = 0;
            }
            set_state_value(9, cat_shit_value, isadd);

            CryptoPrefs.SetInt("cat1_state_shit", cat_shit_value);

        }
    }

    /// <summary>
    /// Passes the current shit value, 100 and 3 to value_change.
    /// </summary>
    public void GoToShit()
    {
        value_change(Cat_Shit_Value, 100, 3);
    }

}
