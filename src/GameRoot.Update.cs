/*
 * Runs the cat game's per-frame logic, choosing between two modes by the saved tutorial step
 * "cat1_newplay_step". Below 18 it drives a scripted new-player guide: it forces which rooms and
 * cat-state panels are visible and places a finger sprite and a highlight rectangle, with the
 * sub-step held in GuideStep. From 18 up it runs the normal loop instead: idle wander animations,
 * ad and popup countdowns, the cat's wanted state, task and time-reward timers, stat decay,
 * offline timestamps and the Escape key. Stats do not decay and popups do not fire while the guide
 * runs. After either mode, the frame ends by stepping any pending stat gain and fading several
 * CanvasGroups, unless an earlier return skipped them.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public partial class GameRoot : MonoBehaviour
{
    /// <summary>
    /// Called by Unity once per frame. The saved step is re-read in each branch test, and with a
    /// default of 0 a missing key starts the guide from its first step.
    /// </summary>
    void Update()
    {
        //如果在游戏中则需要进行如下处理
        //这里是目前找的最好办法
        if (CryptoPrefs.GetInt("cat1_newplay_step", 0) < 18) //新手指引
        {
            // Guide step 0: only places the pointer and hides the two room panels. Neither
            // GuideStep nor the saved step changes here, so this repeats each frame until other
            // code moves on.
            if (CryptoPrefs.GetInt("cat1_newplay_step", 0) == 0)
            {
                if (GuideStep == 0)
                {
                    FingerGuide.gameObject.SetActive(true);
                    // Finger and highlight positions are local to their parents and differ per
                    // step. The finger sits beside the highlight, not on its centre.
                    FingerGuide.transform.localPosition = new Vector3(79f, -103f, 0f);

                    GuidePoint.gameObject.SetActive(true);
                    GuidePoint.transform.localPosition = new Vector3(-78f, -17f, 0f);
                    // sizeDelta sets the highlight's width and height, here 279 by 481.
                    GuidePoint.GetComponent<RectTransform>().sizeDelta = new Vector2(279f, 481f);

                    // Transform.Find by name runs every frame. The activeSelf checks mean
                    // SetActive is only called when a panel is actually showing.
                    if(UIRoot.Find("livingroom").gameObject.activeSelf)
                        UIRoot.Find("livingroom").gameObject.SetActive(false);
                    if(UIRoot.Find("sleeproom").gameObject.activeSelf)
                        UIRoot.Find("sleeproom").gameObject.SetActive(false);
                }
            }
            else if (CryptoPrefs.GetInt("cat1_newplay_step", 0) == 1)
            {
                // Guide step 1 needs no tap. It waits for the animation controller to be idle,
                // then shows only cat-state panel 1.
                if (UIRoot.Find("livingroom").gameObject.activeSelf)
                    UIRoot.Find("livingroom").gameObject.SetActive(false);
                if (UIRoot.Find("sleeproom").gameObject.activeSelf)
                    UIRoot.Find("sleeproom").gameObject.SetActive(false);
                if (_GameData.GetComponent<AnimationController>().isIdle())
                {
                    CatStates[0].gameObject.SetActive(false);
                    CatStates[1].gameObject.SetActive(true);
                    CatStates[2].gameObject.SetActive(false);
                    CatStates[3].gameObject.SetActive(false);
                    CatStates[4].gameObject.SetActive(false);
                    // Saving 2 here means the next frame enters the step 2 branch. The change is
                    // persisted, so a restart resumes from there.
                    CryptoPrefs.SetInt("cat1_newplay_step", 2);
                }
            }
            else if (CryptoPrefs.GetInt("cat1_newplay_step", 0) == 2)
            {
                if (UIRoot.Find("livingroom").gameObject.activeSelf)
                    UIRoot.Find("livingroom").gameObject.SetActive(false);
                if (UIRoot.Find("sleeproom").gameObject.activeSelf)
                    UIRoot.Find("sleeproom").gameObject.SetActive(false);
                // Each panel is checked before it is set, so only CatStates[1] is kept visible
                // while the other four are hidden, without redundant calls.
                if (CatStates[0].gameObject.activeSelf)
                    CatStates[0].gameObject.SetActive(false);
                if(!CatStates[1].gameObject.activeSelf)
                    CatStates[1].gameObject.SetActive(true);
                if (CatStates[2].gameObject.activeSelf)
                    CatStates[2].gameObject.SetActive(false);
                if (CatStates[3].gameObject.activeSelf)
                    CatStates[3].gameObject.SetActive(false);
                if (CatStates[4].gameObject.activeSelf)
                    CatStates[4].gameObject.SetActive(false);
                FingerGuide.gameObject.SetActive(true);
                FingerGuide.transform.localPosition = new Vector3(58f, 350f, 0f);
                GuidePoint.gameObject.SetActive(true);
                GuidePoint.transform.localPosition = new Vector3(-45f, 425f, 0f);
                GuidePoint.GetComponent<RectTransform>().sizeDelta = new Vector2(200f, 200f);
                // Re-requested every frame while in step 2. This holds the cat in special state 3
                // until the step changes.
                _GameData.GetComponent<AnimationController>().GoToSpecialState(3);
            }
            else if (CryptoPrefs.GetInt("cat1_newplay_step", 0) == 3)
            {
                // Guide step 3 uses GuideStep 0 to 3. Sub-step 0 does a one-time setup, and
                // sub-steps 1 to 3 only move the pointer.
                if (UIRoot.Find("livingroom").gameObject.activeSelf)
                    UIRoot.Find("livingroom").gameObject.SetActive(false);
                if (UIRoot.Find("sleeproom").gameObject.activeSelf)
                    UIRoot.Find("sleeproom").gameObject.SetActive(false);
                if (GuideStep == 0)
                {
                    // Same single-panel layout as step 2: only CatStates[1] stays on.
                    if (CatStates[0].gameObject.activeSelf)
                        CatStates[0].gameObject.SetActive(false);
                    if (!CatStates[1].gameObject.activeSelf)
                        CatStates[1].gameObject.SetActive(true);
                    if (CatStates[2].gameObject.activeSelf)
                        CatStates[2].gameObject.SetActive(false);
                    if (CatStates[3].gameObject.activeSelf)
                        CatStates[3].gameObject.SetActive(false);
                    if (CatStates[4].gameObject.activeSelf)
                        CatStates[4].gameObject.SetActive(false);
                    // Clears the saved count under "cat1_items_10" once, as part of the setup.
                    CryptoPrefs.SetInt("cat1_items_10", 0);

                    // The eating room is entered only if Rooms[1] is not active. Without this
                    // check GoToEatingRoom would be called on every frame of the step.
                    if (Rooms[1].gameObject.activeSelf == false)
                    {
                        GoToEatingRoom();
                        ShowSelectState(1);
                    }
                    // Setting GuideStep to 1 before leaving makes the setup run once. Later frames
                    // fall through to the pointer-only branches.
                    GuideStep = 1;
                    _GameData.GetComponent<AnimationController>().GoToSpecialState(3);
                }
                else if (GuideStep == 1)
                {
                    // GuideStep 1 to 3 never advance GuideStep in this method. Each one only
                    // re-places the finger and highlight each frame.
                    FingerGuide.gameObject.SetActive(true);
                    FingerGuide.transform.localPosition = new Vector3(885f, 166f, 0f);
                    FingerGuide.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
                    GuidePoint.gameObject.SetActive(true);
                    GuidePoint.transform.localPosition = new Vector3(776f, 273f, 0f);
                    GuidePoint.GetComponent<RectTransform>().sizeDelta = new Vector2(200f, 200f);
                }
                else if (GuideStep == 2)
                {
                    FingerGuide.gameObject.SetActive(true);
                    FingerGuide.transform.localPosition = new Vector3(575f, 26f, 0f);
                    FingerGuide.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
                    GuidePoint.gameObject.SetActive(true);
                    GuidePoint.transform.localPosition = new Vector3(450f, 151f, 0f);
                    GuidePoint.GetComponent<RectTransform>().sizeDelta = new Vector2(200f, 200f);
                }
                else if (GuideStep == 3)
                {
                    FingerGuide.gameObject.SetActive(true);
                    FingerGuide.transform.localPosition = new Vector3(808f, 208f, 0f);
                    FingerGuide.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
                    GuidePoint.gameObject.SetActive(true);
                    GuidePoint.transform.localPosition = new Vector3(714f, 326f, 0f);
                    GuidePoint.GetComponent<RectTransform>().sizeDelta = new Vector2(200f, 200f);
                }
            }
            else if (CryptoPrefs.GetInt("cat1_newplay_step", 0) == 4)
            {
                // Guide step 4 has no sub-steps. It re-applies the single-panel layout, the eating
                // room and special state 3 each frame, and then points at one spot.
                if (UIRoot.Find("livingroom").gameObject.activeSelf)
                    UIRoot.Find("livingroom").gameObject.SetActive(false);
                if (UIRoot.Find("sleeproom").gameObject.activeSelf)
                    UIRoot.Find("sleeproom").gameObject.SetActive(false);
                if (CatStates[0].gameObject.activeSelf)
                    CatStates[0].gameObject.SetActive(false);
                if (!CatStates[1].gameObject.activeSelf)
                    CatStates[1].gameObject.SetActive(true);
                if (CatStates[2].gameObject.activeSelf)
                    CatStates[2].gameObject.SetActive(false);
                if (CatStates[3].gameObject.activeSelf)
                    CatStates[3].gameObject.SetActive(false);
                if (CatStates[4].gameObject.activeSelf)
                    CatStates[4].gameObject.SetActive(false);

                // If the player has left the eating room, this pulls them back to it and
                // re-selects tab 1.
                if (Rooms[1].gameObject.activeSelf == false)
                {
                    GoToEatingRoom();
                    ShowSelectState(1);
                }
                _GameData.GetComponent<AnimationController>().GoToSpecialState(3);
                FingerGuide.gameObject.SetActive(true);
                FingerGuide.transform.localPosition = new Vector3(899f, 147f, 0f);
                FingerGuide.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
                GuidePoint.gameObject.SetActive(true);
                GuidePoint.transform.localPosition = new Vector3(783f, 278f, 0f);
                GuidePoint.GetComponent<RectTransform>().sizeDelta = new Vector2(200f, 200f);
            }
            else if (CryptoPrefs.GetInt("cat1_newplay_step", 0) == 5)
            {
                if (UIRoot.Find("livingroom").gameObject.activeSelf)
                    UIRoot.Find("livingroom").gameObject.SetActive(false);
                if (UIRoot.Find("sleeproom").gameObject.activeSelf)
                    UIRoot.Find("sleeproom").gameObject.SetActive(false);
                // Guide step 5 acts only once the cat controller reports CatStateAnima 0. Until
                // then the pointer is left as the previous step placed it.
                if (_GameData.GetComponent<CatController>().CatStateAnima == 0)
                {
                    if (CatStates[0].gameObject.activeSelf)
                        CatStates[0].gameObject.SetActive(false);
                    if (!CatStates[1].gameObject.activeSelf)
                        CatStates[1].gameObject.SetActive(true);
                    if (CatStates[2].gameObject.activeSelf)
                        CatStates[2].gameObject.SetActive(false);
                    if (CatStates[3].gameObject.activeSelf)
                        CatStates[3].gameObject.SetActive(false);
                    // Unlike earlier steps, panel 4 is now shown as well as panel 1.
                    if (!CatStates[4].gameObject.activeSelf)
                        CatStates[4].gameObject.SetActive(true);
                    // The requested special state changes from 3 to 1 at this step.
                    _GameData.GetComponent<AnimationController>().GoToSpecialState(1);
                    FingerGuide.gameObject.SetActive(true);
                    FingerGuide.transform.localPosition = new Vector3(244f, 345f, 0f);
                    FingerGuide.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
                    GuidePoint.gameObject.SetActive(true);
                    GuidePoint.transform.localPosition = new Vector3(131f, 438f, 0f);
                    GuidePoint.GetComponent<RectTransform>().sizeDelta = new Vector2(200f, 200f);
                }
            }
            else if (CryptoPrefs.GetInt("cat1_newplay_step", 0) == 6)
            {
                // Guide steps 6 to 8 take place in the room at Rooms[3], entered through
                // GoToWcRoom with tab 2 selected.
                if (Rooms[3].gameObject.activeSelf == false)
                {
                    GoToWcRoom();
                    ShowSelectState(2);
                }

                if (CatStates[0].gameObject.activeSelf)
                    CatStates[0].gameObject.SetActive(false);
                if (!CatStates[1].gameObject.activeSelf)
                    CatStates[1].gameObject.SetActive(true);
                if (CatStates[2].gameObject.activeSelf)
                    CatStates[2].gameObject.SetActive(false);
                if (CatStates[3].gameObject.activeSelf)
                    CatStates[3].gameObject.SetActive(false);
                if (!CatStates[4].gameObject.activeSelf)
                    CatStates[4].gameObject.SetActive(true);
                // Special state 1 is requested every frame of step 6, whatever CatStateAnima is.
                _GameData.GetComponent<AnimationController>().GoToSpecialState(1);
                FingerGuide.gameObject.SetActive(true);
                FingerGuide.transform.localPosition = new Vector3(277f, -5f, 0f);
                FingerGuide.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
                GuidePoint.gameObject.SetActive(true);
                GuidePoint.transform.localPosition = new Vector3(185f, 62f, 0f);
                GuidePoint.GetComponent<RectTransform>().sizeDelta = new Vector2(350f, 350f);
            }
            else if (CryptoPrefs.GetInt("cat1_newplay_step", 0) == 7)
            {
                // Guide step 7 keeps the wc room and panels 1 and 4 on.
                if (Rooms[3].gameObject.activeSelf == false)
                {
                    GoToWcRoom();
                    ShowSelectState(2);
                }

                if (CatStates[0].gameObject.activeSelf)
                    CatStates[0].gameObject.SetActive(false);
                if (!CatStates[1].gameObject.activeSelf)
                    CatStates[1].gameObject.SetActive(true);
                if (CatStates[2].gameObject.activeSelf)
                    CatStates[2].gameObject.SetActive(false);
                if (!CatStates[3].gameObject.activeSelf)
                    CatStates[3].gameObject.SetActive(false);
                if (!CatStates[4].gameObject.activeSelf)
                    CatStates[4].gameObject.SetActive(true);
                // Once the cat is free (CatStateAnima 0), panel 3 is revealed and special state 2
                // is requested. A wide 800 by 350 highlight marks the target.
                if (_GameData.GetComponent<CatController>().CatStateAnima == 0)
                {
                    if (!CatStates[3].gameObject.activeSelf)
                        CatStates[3].gameObject.SetActive(true);
                    _GameData.GetComponent<AnimationController>().GoToSpecialState(2);
                    FingerGuide.gameObject.SetActive(true);
                    FingerGuide.transform.localPosition = new Vector3(-372f, -130f, 0f);
                    FingerGuide.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
                    GuidePoint.gameObject.SetActive(true);
                    GuidePoint.transform.localPosition = new Vector3(-465f, -39f, 0f);
                    GuidePoint.GetComponent<RectTransform>().sizeDelta = new Vector2(800f, 350f);
                }
            }
            else if (CryptoPrefs.GetInt("cat1_newplay_step", 0) == 8)
            {
                // On entering step 8 outside Rooms[3], this runs a one-time setup. It moves to the
                // wc room and bathtub, hides the "cangying" child of the cat, and clears all
                // PaoPao.
                if (Rooms[3].gameObject.activeSelf == false)
                {
                    GoToWcRoom();
                    ShowSelectState(2);
                    GoToBathtub();
                    MainGame.Find("AllGameObject/Cat/cangying").gameObject.SetActive(false);
                    _GameData.GetComponent<CatController>().ClearAllPaoPao();
                }
                // The bath guide advances only while CatStateAnima is 30. Any other value leaves
                // every sub-step frozen.
                if (_GameData.GetComponent<CatController>().CatStateAnima == 30)
                {
                    // Bath sub-step 0 shows the BatheBg background and points at the first target.
                    if (GuideStep == 0)
                    {
                        FingerGuide.gameObject.SetActive(true);
                        FingerGuide.transform.localPosition = new Vector3(569f, -123f, 0f);
                        FingerGuide.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
                        GuidePoint.gameObject.SetActive(true);
                        GuidePoint.transform.localPosition = new Vector3(465f, 4f, 0f);
                        GuidePoint.GetComponent<RectTransform>().sizeDelta = new Vector2(300f, 300f);
                        UIRoot.Find("Guides/BG").gameObject.SetActive(false);
                        UIRoot.Find("Guides/BatheBg").gameObject.SetActive(true);
                        UIRoot.Find("Guides/LinYuBg").gameObject.SetActive(false);
                        UIRoot.Find("Guides/LinYuBg2").gameObject.SetActive(false);
                        // The first PaoPao hides the pointer and moves to sub-step 1.
                        if (PaoPaoCount > 0)
                        {
                            FingerGuide.gameObject.SetActive(false);
                            GuidePoint.gameObject.SetActive(false);
                            GuideStep = 1;
                            //給猫泡泡
                        }
                    }
                    else if (GuideStep == 1)
                    {
                        // Sub-step 1 waits until PaoPaoCount reaches at least 50 (more than 49).
                        // It then swaps to both LinYu backgrounds, points at the next target and
                        // moves to sub-step 2.
                        if (PaoPaoCount > 49)
                        {
                            FingerGuide.gameObject.SetActive(true);
                            FingerGuide.transform.localPosition = new Vector3(151f, 238f, 0f);
                            FingerGuide.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
                            GuidePoint.gameObject.SetActive(true);
                            GuidePoint.transform.localPosition = new Vector3(29f, 350f, 0f);
                            GuidePoint.GetComponent<RectTransform>().sizeDelta = new Vector2(300f, 300f);
                            UIRoot.Find("Guides/BG").gameObject.SetActive(false);
                            UIRoot.Find("Guides/BatheBg").gameObject.SetActive(false);
                            UIRoot.Find("Guides/LinYuBg").gameObject.SetActive(true);
                            UIRoot.Find("Guides/LinYuBg2").gameObject.SetActive(true);
                            GuideStep = 2;
                        }
                    }
                    else if (GuideStep == 2)
                    {
                        // Sub-step 2 reads the remaining PaoPao. From 6 to 49 it hides the
                        // pointer, and at 50 or more it changes nothing. At 5 or fewer it shows
                        // the final pointer with the plain BG and sets GuideStep 3, where no
                        // branch here acts. Example: a count of 30 hides the pointer, and a count
                        // of 4 finishes the sub-steps.
                        if (PaoPaoCount > 5)
                        {
                            if (PaoPaoCount < 50)
                            {
                                FingerGuide.gameObject.SetActive(false);
                                GuidePoint.gameObject.SetActive(false);
                            }
                        }
                        else
                        {
                            FingerGuide.gameObject.SetActive(true);
                            FingerGuide.transform.localPosition = new Vector3(-699f, 334f, 0f);
                            FingerGuide.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
                            GuidePoint.gameObject.SetActive(true);
                            GuidePoint.transform.localPosition = new Vector3(-807f, 388f, 0f);
                            GuidePoint.GetComponent<RectTransform>().sizeDelta = new Vector2(300f, 300f);
                            UIRoot.Find("Guides/BG").gameObject.SetActive(true);
                            UIRoot.Find("Guides/BatheBg").gameObject.SetActive(false);
                            UIRoot.Find("Guides/LinYuBg").gameObject.SetActive(false);
                            UIRoot.Find("Guides/LinYuBg2").gameObject.SetActive(false);
                            GuideStep = 3;
                        }
                    }
                }
            }
            else if (CryptoPrefs.GetInt("cat1_newplay_step", 0) == 9)
            {
                // Guide step 9 waits for the cat to be both free (CatStateAnima 0) and idle in the
                // animation controller before it changes the layout.
                if (UIRoot.Find("livingroom").gameObject.activeSelf)
                    UIRoot.Find("livingroom").gameObject.SetActive(false);
                if (UIRoot.Find("sleeproom").gameObject.activeSelf)
                    UIRoot.Find("sleeproom").gameObject.SetActive(false);
                if (_GameData.GetComponent<CatController>().CatStateAnima == 0 && _GameData.GetComponent<AnimationController>().isIdle())
                {
                    if (CatStates[0].gameObject.activeSelf)
                        CatStates[0].gameObject.SetActive(false);
                    // Panels 1 to 4 are all shown from here on, and panel 0 is hidden.
                    if (!CatStates[1].gameObject.activeSelf)
                        CatStates[1].gameObject.SetActive(true);
                    if (!CatStates[2].gameObject.activeSelf)
                        CatStates[2].gameObject.SetActive(true);
                    if (!CatStates[3].gameObject.activeSelf)
                        CatStates[3].gameObject.SetActive(true);
                    if (!CatStates[4].gameObject.activeSelf)
                        CatStates[4].gameObject.SetActive(true);
                    _GameData.GetComponent<AnimationController>().GoToSpecialState(4);
                    // Special state 4 and tab 4 are requested together on every qualifying frame.
                    ShowSelectState(4);
                    FingerGuide.gameObject.SetActive(true);
                    FingerGuide.transform.localPosition = new Vector3(582f, 334f, 0f);
                    FingerGuide.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
                    GuidePoint.gameObject.SetActive(true);
                    GuidePoint.transform.localPosition = new Vector3(470f, 442f, 0f);
                    GuidePoint.GetComponent<RectTransform>().sizeDelta = new Vector2(200f, 200f);
                }
            }
            else if (CryptoPrefs.GetInt("cat1_newplay_step", 0) == 10)
            {
                // Guide step 10 uses sub-steps 0 and 1 to lead into the sleep room.
                if (UIRoot.Find("livingroom").gameObject.activeSelf)
                    UIRoot.Find("livingroom").gameObject.SetActive(false);
                if (UIRoot.Find("sleeproom").gameObject.activeSelf)
                    UIRoot.Find("sleeproom").gameObject.SetActive(false);
                if (GuideStep == 0)
                {
                    // ShowSelectState(4) is called before GoToSleepRoom, and only when Rooms[2] is
                    // not already active.
                    if (!Rooms[2].gameObject.activeSelf)
                    {
                        ShowSelectState(4);
                        GoToSleepRoom();
                    }
                    if (CatStates[0].gameObject.activeSelf)
                        CatStates[0].gameObject.SetActive(false);
                    if (!CatStates[1].gameObject.activeSelf)
                        CatStates[1].gameObject.SetActive(true);
                    if (!CatStates[2].gameObject.activeSelf)
                        CatStates[2].gameObject.SetActive(true);
                    if (!CatStates[3].gameObject.activeSelf)
                        CatStates[3].gameObject.SetActive(true);
                    if (!CatStates[4].gameObject.activeSelf)
                        CatStates[4].gameObject.SetActive(true);
                    _GameData.GetComponent<AnimationController>().GoToSpecialState(4);
                    FingerGuide.gameObject.SetActive(true);
                    FingerGuide.transform.localPosition = new Vector3(-560f, -7f, 0f);
                    FingerGuide.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
                    GuidePoint.gameObject.SetActive(true);
                    GuidePoint.transform.localPosition = new Vector3(-672f, 78f, 0f);
                    GuidePoint.GetComponent<RectTransform>().sizeDelta = new Vector2(300f, 300f);
                }
                else if (GuideStep == 1)
                {
                    // Sub-step 1 waits for the "sleepidle" animation state. This return ends
                    // Update for the frame, so the stat-gain and fade code at the end is also
                    // skipped until sleepidle is on.
                    if (!_GameData.GetComponent<AnimationController>().isStateOn("sleepidle"))
                    {
                        return;
                    }
                    FingerGuide.gameObject.SetActive(true);
                    FingerGuide.transform.localPosition = new Vector3(683f, -301f, 0f);
                    FingerGuide.transform.localRotation = new Quaternion(0f, 0f, 180f, 0f);
                    // The guide's "potion1" object is shown along with the pointer.
                    UIRoot.Find("Guides/potion1").gameObject.SetActive(true);
                    GuidePoint.gameObject.SetActive(true);
                    GuidePoint.transform.localPosition = new Vector3(782f, -366f, 0f);
                    GuidePoint.GetComponent<RectTransform>().sizeDelta = new Vector2(300f, 300f);
                }
            }
            else if (CryptoPrefs.GetInt("cat1_newplay_step", 0) == 11)
            {
                if (UIRoot.Find("livingroom").gameObject.activeSelf)
                    UIRoot.Find("livingroom").gameObject.SetActive(false);
                if (UIRoot.Find("sleeproom").gameObject.activeSelf)
                    UIRoot.Find("sleeproom").gameObject.SetActive(false);
                // Guide step 11 enters the sleep room if needed. Tab 4 is also re-selected every
                // frame, not only on entry.
                if (!Rooms[2].gameObject.activeSelf)
                {
                    ShowSelectState(4);
                    GoToSleepRoom();
                }
                ShowSelectState(4);
                // Special state 5 is requested every frame of this step.
                _GameData.GetComponent<AnimationController>().GoToSpecialState(5);
                // Only panel 0 is tested. If it is hidden, all five panels are switched on
                // together.
                if (!CatStates[0].gameObject.activeSelf)
                {
                    CatStates[0].gameObject.SetActive(true);
                    CatStates[1].gameObject.SetActive(true);
                    CatStates[2].gameObject.SetActive(true);
                    CatStates[3].gameObject.SetActive(true);
                    CatStates[4].gameObject.SetActive(true);
                }
                FingerGuide.gameObject.SetActive(true);
                FingerGuide.transform.localPosition = new Vector3(-80f, 333f, 0f);
                FingerGuide.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
                GuidePoint.gameObject.SetActive(true);
                GuidePoint.transform.localPosition = new Vector3(-223f, 436f, 0f);
                GuidePoint.GetComponent<RectTransform>().sizeDelta = new Vector2(200f, 200f);
            }
            else if (CryptoPrefs.GetInt("cat1_newplay_step", 0) == 12)
            {
                if (UIRoot.Find("livingroom").gameObject.activeSelf)
                    UIRoot.Find("livingroom").gameObject.SetActive(false);
                if (UIRoot.Find("sleeproom").gameObject.activeSelf)
                    UIRoot.Find("sleeproom").gameObject.SetActive(false);
                // Guide step 12 uses sub-steps 0 to 3. Sub-step 0 waits while CatStateAnima is 100
                // by returning, which also skips the end-of-frame stat and fade code.
                if (GuideStep == 0)
                {
                    if (_GameData.GetComponent<CatController>().CatStateAnima == 100)
                        return;
                    // Writes 1 to "cat1_items_53" on every frame of this sub-step, then selects
                    // tab 0.
                    CryptoPrefs.SetInt("cat1_items_53", 1);
                    ShowSelectState(0);
                    FingerGuide.gameObject.SetActive(true);
                    FingerGuide.transform.localPosition = new Vector3(-596f, 38f, 0f);
                    FingerGuide.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
                    GuidePoint.gameObject.SetActive(true);
                    GuidePoint.transform.localPosition = new Vector3(-742f, 302f, 0f);
                    GuidePoint.GetComponent<RectTransform>().sizeDelta = new Vector2(400f, 800f);
                }
                else if (GuideStep == 1)
                {
                    FingerGuide.transform.localPosition = new Vector3(885f, 177f, 0f);
                    FingerGuide.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
                    FingerGuide.gameObject.SetActive(true);
                    GuidePoint.gameObject.SetActive(true);
                    GuidePoint.transform.localPosition = new Vector3(789f, 276f, 0f);
                    GuidePoint.GetComponent<RectTransform>().sizeDelta = new Vector2(200f, 200f);
                }
                else if (GuideStep == 2)
                {
                    // The pointer is shown only while the ball's collider is enabled, and the
                    // guide BG is hidden while it is. If the collider is off, nothing is changed.
                    if (_GameData.GetComponent<CatController>().ball.GetComponent<Collider>().enabled)
                    {
                        FingerGuide.gameObject.SetActive(true);
                        FingerGuide.transform.localPosition = new Vector3(460f, -260f, 0f);
                        FingerGuide.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
                        GuidePoint.gameObject.SetActive(true);
                        GuidePoint.transform.localPosition = new Vector3(355f, -176f, 0f);
                        GuidePoint.GetComponent<RectTransform>().sizeDelta = new Vector2(300f, 300f);
                        UIRoot.Find("Guides/BG").gameObject.SetActive(false);
                    }
                }
                else if (GuideStep == 3)
                {
                    // Sub-step 3 restores the guide BG and points at the last target once the cat
                    // is free again.
                    if (_GameData.GetComponent<CatController>().CatStateAnima == 0)
                    {
                        FingerGuide.gameObject.SetActive(true);
                        FingerGuide.transform.localPosition = new Vector3(-703f, 338f, 0f);
                        FingerGuide.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
                        GuidePoint.gameObject.SetActive(true);
                        GuidePoint.transform.localPosition = new Vector3(-832f, 417f, 0f);
                        GuidePoint.GetComponent<RectTransform>().sizeDelta = new Vector2(250f, 250f);
                        UIRoot.Find("Guides/BG").gameObject.SetActive(true);
                    }
                }
            }
            else if (CryptoPrefs.GetInt("cat1_newplay_step", 0) == 13)
            {
                // Guide step 13 is the first guide step that shows the living-room panel instead
                // of hiding it.
                if (!UIRoot.Find("livingroom").gameObject.activeSelf)
                    UIRoot.Find("livingroom").gameObject.SetActive(true);
                // GuideStep is set to 1 before GuideIntAdd is scheduled, so the reward and the
                // Invoke happen once. GuideIntAdd runs about one second later through Unity's
                // Invoke by name. No branch acts on GuideStep 1, so frames in between do nothing
                // here.
                if (GuideStep == 0)
                {
                    FingerGuide.gameObject.SetActive(false);
                    GuidePoint.gameObject.SetActive(false);
                    UIRoot.Find("Guides/BG").gameObject.SetActive(false);
                    GotTimeReward();
                    GuideStep = 1;
                    Invoke("GuideIntAdd", 1f);
                }
                else if (GuideStep == 2)
                {
                    // CatStateAnima is forced to 11 every frame of this sub-step.
                    _GameData.GetComponent<CatController>().CatStateAnima = 11;
                    FingerGuide.gameObject.SetActive(true);
                    UIRoot.Find("Guides/BG").gameObject.SetActive(true);
                    FingerGuide.transform.localPosition = new Vector3(457f, -295f, 0f);
                    FingerGuide.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
                    GuidePoint.gameObject.SetActive(true);
                    GuidePoint.transform.localPosition = new Vector3(316f, -213f, 0f);
                    GuidePoint.GetComponent<RectTransform>().sizeDelta = new Vector2(400f, 400f);
                }
            }
            else
            {
                // Any other value below 18 lands here, such as 14 to 17 or a negative value, and
                // the whole Guides root is hidden.
                UIRoot.Find("Guides").gameObject.SetActive(false);
            }
        }
        else //已完成新手緑加除了新手緑
        {
            //防止用户长久没有操作导致的锁屏行为
            if (Input.anyKeyDown)
            {
                // Any key or mouse/touch press in this frame restarts the idle timer.
                frameCount = 0;
            }
            else if (_GameData.GetComponent<AnimationController>().isIdle() && _GameData.GetComponent<CatController>().CatStateAnima == 0) //猫处于idle状态
            {
                // Outside room 4 the idle timer triggers a wander animation. In room 4 it replays
                // a move hint instead.
                if (roomid != 4)
                {
                    // frameCount holds seconds, not frames, because it sums Time.deltaTime.
                    // Fifteen idle seconds trigger the action.
                    frameCount += Time.deltaTime;
                    if (frameCount >= 15f)
                    {
                        // Setting CatStateAnima to 103 breaks the idle condition above, so the
                        // timer stops counting until CatStateAnima is set back to 0.
                        _GameData.GetComponent<CatController>().CatStateAnima = 103; //避免解锁后触发随机动作
                        if (roomid == 0)
                        {
                            // In room 0 the animations cycle door, sofa, camera, then back to
                            // door. NoTouchAnimaId 0 plays GoToTheDoor and becomes 1, 1 plays
                            // GoToShaFa and becomes 2, and 2 plays GoToCamera and returns to 0.
                            if (NoTouchAnimaId == 0)
                            {
                                NoTouchAnimaId = 1;
                                _GameData.GetComponent<AnimationController>().play("GoToTheDoor");
                            }
                            else if (NoTouchAnimaId == 1)
                            {
                                NoTouchAnimaId = 2;
                                _GameData.GetComponent<AnimationController>().play("GoToShaFa");
                            }
                            else if (NoTouchAnimaId == 2)
                            {
                                NoTouchAnimaId = 0;
                                _GameData.GetComponent<AnimationController>().play("GoToCamera");
                            }
                        }
                        else
                        {
                            // Every other room except 0 and 4 always plays GoToCamera.
                            _GameData.GetComponent<AnimationController>().play("GoToCamera");
                        }
                        frameCount = 0;
                    }
                }
                else
                {
                    frameCount += Time.deltaTime;
                    // In room 4 the hint replays every 15 idle seconds, but only once the saved
                    // step is above 20. The timer is reset only when it actually fires.
                    if(frameCount>=15f && CryptoPrefs.GetInt("cat1_newplay_step", 0) > 20)
                    {
                        var _Animator = MainGameObject.transform.Find("play_room/youlechang/MoveIndicator").GetComponent<Animator>();
                        // Layer -1 with normalized time 0 restarts IndicatorMove from its first
                        // frame. Animator.Update(0) applies that pose in this same frame.
                        _Animator.Play("IndicatorMove", -1, 0f);
                        _Animator.Update(0f);
                        frameCount = 0;
                    }
                }
            }

            // The suspended-ad countdown runs only while the device reports some network
            // reachability, and only when the "MoreIconAD" flag is 1.
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
            }
            else
            {
                if(CryptoPrefs.GetInt("MoreIconAD", 0) == 1)
                {
                    if(SuspendTime > 0f)
                    {
                        // The countdown is paused while roomid is 1. Crossing zero sets
                        // SuspendFinish once.
                        if (roomid != 1)
                        {
                            SuspendTime -= Time.deltaTime;
                            if(SuspendTime <= 0f)
                            {
                                SuspendFinish = 1;
                            }
                        }
                    }
                    else
                    {
                        // The suspended ad is shown on the first frame MainUI is visible after the
                        // countdown ends. Clearing SuspendFinish stops it from showing again until
                        // the flag is set once more.
                        if(SuspendFinish == 1)
                        {
                            if (UIRoot.Find("MainUI").gameObject.activeSelf)
                            {
                                ShowADSuspend();
                                SuspendFinish = 0;
                            }
                        }
                    }
                }
            }
            //悬挂图标渡过
            if (!SuspendIcon1)
                UIRoot.Find("MainUI/SuspendAD/Icon1").GetComponent<CanvasGroup>().alpha -= Time.deltaTime;
            // Each suspended icon whose flag is false loses one unit of CanvasGroup alpha per
            // second.
            if (!SuspendIcon2)
                UIRoot.Find("MainUI/SuspendAD/Icon2").GetComponent<CanvasGroup>().alpha -= Time.deltaTime;
            if (!SuspendIcon3)
                UIRoot.Find("MainUI/SuspendAD/Icon3").GetComponent<CanvasGroup>().alpha -= Time.deltaTime;
            // specialtime counts down to the special-offer popup. The flag is set before the
            // purchase check below, so a countdown that ends in the same frame still sets
            // FinishSpecialGiftShow.
            if (specialtime > 0f)
            {
                specialtime -= Time.deltaTime;
                if (specialtime <= 0f)
                {
                    FinishSpecialGiftShow = 1;
                }
                if (CryptoPrefs.HasKey("cat1_special_gift")) //用户已经领取了特惠促销的完成就取消倒计时
                {
                    // -100 keeps specialtime below zero, so this block never runs again once the
                    // "cat1_special_gift" key exists.
                    specialtime = -100f;
                }
            }

            // ratetime counts down to the rate popup, and FinishRateShow is set on the frame it
            // crosses zero.
            if (ratetime > 0f)
            {
                ratetime -= Time.deltaTime;
                if (ratetime <= 0f)
                {
                    FinishRateShow = 1;
                }
            }

            if(_GameData.GetComponent<CatController>().CatStateAnima == 0) //猫咪完全空闲 就执行获得道具动画 等
            {
                // A pending level-up plays Action41 and marks the cat busy (103). The return skips
                // everything after it this frame, including timers, stat decay and fades.
                if (LevelUpAnima)
                {
                    _GameData.GetComponent<AnimationController>().play("Action41");
                    _GameData.GetComponent<CatController>().CatStateAnima = 103;
                    LevelUpAnima = false;
                    return;
                }
                // In room 0 a ready time reward is granted automatically, unless the SignReward
                // panel is open. The return again skips the rest of the frame.
                if(timereward_canget && roomid == 0)
                {
                    if(!UIRoot.Find("SignReward").gameObject.activeSelf)
                    {
                        GotTimeReward();
                        return;
                    }
                }
                if (MainGame.Find("AllGameObject").gameObject.activeSelf) //在游戏界面
                {
                    if (FinishSpecialGiftShow == 1 && !UIRoot.Find("Rate").gameObject.activeSelf) //优选第一级提示 限时特惠提示 要在好评提示后再出现
                    {
                        OpenSpecialOff();
                        FinishSpecialGiftShow = 0;
                    }
                    else if(!UIRoot.Find("SpecialOffer").gameObject.activeSelf) //好评第二级提示
                    {
                        if (FinishRateShow == 1) //在优惠提示没有出现的情况下出现好评
                        {
                            ShowRate(); 
                            FinishRateShow = 0;
                        }
                    }
                }
                // The task popup needs the game view active and the cat idle, and it clears its
                // flag so it shows once.
                if (FinishTaskShow == 1 && MainGame.Find("AllGameObject").gameObject.activeSelf && _GameData.GetComponent<AnimationController>().isIdle())
                {
                    ShowTask();
                    FinishTaskShow = 0;
                }
                // Later checks overwrite earlier ones, so the lowest-priority need is tested
                // first. The winner runs shit (1), then bathe (2), eat (3), sleep (4), play (5),
                // with 0 when every value is at least 20. Example: play 10 and eat 15 give 3. The
                // result is sent to GoToSpecialState on every free frame outside room 4.
                if (roomid != 4) //出阳台
                {
                    cat_want_state = 0;
                    if (cat_play_value < 20)
                    {
                        cat_want_state = 5;
                    }
                    if (cat_sleep_value < 20)
                    {
                        cat_want_state = 4;
                    }
                    if (cat_eat_value < 20)
                    {
                        cat_want_state = 3;
                    }
                    if (cat_bathe_value < 20)
                    {
                        cat_want_state = 2;
                    }
                    if (cat_shit_value < 20)
                    {
                        cat_want_state = 1;
                    }
                    _GameData.GetComponent<AnimationController>().GoToSpecialState(cat_want_state);
                }
            }

            // When timetasks reaches zero, the block in the else branch runs on that frame.
            if (timetasks > 0f)
            {
                timetasks -= Time.deltaTime;
            }
            else
            {
                draw_tasks();
                // When the task timer runs out, tasks are drawn, the time is saved and
                // online_task restarts timetasks.
                CryptoPrefs.SetInt("cat1_task_time", DateTimeToStamp(System.DateTime.Now));
                online_task();
            }

            // cur_timereward is counted down in whole seconds. del_reward_time absorbs the
            // fractions, and each time it runs out one second is removed and it is refilled to 1.
            // When no seconds remain, the reward becomes collectable.
            if(!timereward_canget)
            {
                if (cur_timereward.TotalSeconds > 0)
                {
                    if (del_reward_time > 0f && cur_timereward.TotalSeconds > 0)
                    {
                        del_reward_time -= Time.deltaTime;
                    }
                    else
                    {
                        del_reward_time = 1f;
                        cur_timereward-=new System.TimeSpan(0,0,1);
                    }
                }
                else
                {
                    timereward_canget = true;
                }
            }

            // Stat timer pattern, repeated for all five stats. While the timer is between 0 and 2
            // it drains at del_play/60 per second. At 0 or below it lowers the stat by one and
            // refills to 1. At 2 or above it raises the stat by one and refills to 1. Example:
            // del_play 6 drains 0.1 per second, so play drops 1 about every 10 seconds. A rate of
            // 0 freezes the timer, and a negative rate pushes it up to 2 so the stat rises
            // instead.
            if (del_play_time > 0f && del_play_time < 2f)
            {
                del_play_time -= del_play / 60f * Time.deltaTime;
            }
            else if (del_play_time <= 0f)
            {
                del_play_time = 1f;
                Cat_Play_Value--;
            }
            else
            {
                del_play_time = 1f;
                Cat_Play_Value++;
            }

            // Same pattern for the eat stat, driven by del_eat.
            if (del_eat_time > 0f && del_eat_time < 2f)
            {
                del_eat_time -= del_eat / 60f * Time.deltaTime;
            }
            else if (del_eat_time <= 0f)
            {
                del_eat_time = 1f;
                Cat_Eat_Value--;
            }
            else
            {
                del_eat_time = 1f;
                Cat_Eat_Value++;
            }

            // Same pattern for the bathe stat, driven by del_bathe.
            if (del_bathe_time > 0f && del_bathe_time < 2f)
            {
                del_bathe_time -= del_bathe / 60f * Time.deltaTime;
            }
            else if (del_bathe_time <= 0f)
            {
                del_bathe_time = 1f;
                Cat_Bathe_Value--;
            }
            else
            {
                del_bathe_time = 1f;
                Cat_Bathe_Value++;
            }

            // Same pattern for the shit stat, driven by del_shit.
            if (del_shit_time > 0f && del_shit_time < 2f)
            {
                del_shit_time -= del_shit / 60f * Time.deltaTime;
            }
            else if (del_shit_time <= 0f)
            {
                del_shit_time = 1f;
                Cat_Shit_Value--;
            }
            else
            {
                del_shit_time = 1f;
                Cat_Shit_Value++;
            }

            // Same pattern for the sleep stat, driven by del_sleep.
            if (del_sleep_time > 0f && del_sleep_time < 2f)
            {
                del_sleep_time -= del_sleep / 60f * Time.deltaTime;
            }
            else if (del_sleep_time <= 0f)
            {
                del_sleep_time = 1f;
                Cat_Sleep_Value--;
            }
            else
            {
                del_sleep_time = 1f;
                Cat_Sleep_Value++;
            }

            // The current local time is saved as a stamp under "cat1_offline_time" once every 60
            // seconds of play.
            if (del_offline_time > 0f)
            {
                del_offline_time -= Time.deltaTime;
            }
            else
            {
                del_offline_time = 60f;
                CryptoPrefs.SetInt("cat1_offline_time", DateTimeToStamp(System.DateTime.Now));
            }

            // Escape plays sound 70 first. In LittleGame it then closes through CloseSignReward
            // and restarts music track 0. In every other case it shows the LittleGame return
            // prompt.
            if (Input.GetKeyDown(KeyCode.Escape)) //退出游戏
            {
                _GameData.GetComponent<AudioController>().PlayGameSound(70, 5f, false);
                if (UIRoot.Find("LittleGame").gameObject.activeSelf)
                {
                    CloseSignReward();
                    _GameData.GetComponent<AudioController>().PlayMusic(0, 1f); //播放背景音乐
                }
                else if (UIRoot.Find("Jigsaw").gameObject.activeSelf)
                {
                    ShowLittleGameReturn();
                }
                else if (!UIRoot.Find("LittleGame").gameObject.activeSelf && !UIRoot.Find("Jigsaw").gameObject.activeSelf) //退出游戏
                {
                    ShowLittleGameReturn();
                }
            }
        }
        //这里处理属性改变时的速度
        if (now_value > 0)
        {
            // This steps a stat gain toward its target. old_value climbs one point at a time to
            // now_value, and changeintime drops by 40 per second from 1. At 60 fps that is about
            // 0.67 per frame, so one point is added every second frame. Example: old_value 0 and
            // now_value 5 add five points to the stat chosen by changevaluetype.
            if (old_value != now_value)
            {
                changeintime -= Time.deltaTime * 40f;
                if (changeintime < 0f)
                {
                    old_value++;
                    // changevaluetype picks the stat: 1 play, 2 eat, 3 shit, 4 sleep, 5 bathe.
                    // Only play also shows the play-room effect.
                    switch (changevaluetype)
                    {
                        case 1: Cat_Play_Value++;
                            UIRoot.Find("playroom/play/effect").gameObject.SetActive(true);
                            break;
                        case 2: Cat_Eat_Value++; break;
                        case 3: Cat_Shit_Value++; break;
                        case 4: Cat_Sleep_Value++; break;
                        case 5: Cat_Bathe_Value++; break;
                    }
                    changeintime = 1f;
                }
            }
            else
            {
                // Once the target is reached, both counters and the type are cleared, which ends
                // the gain. The play effect is hidden.
                old_value = now_value = 0;
                changevaluetype = 0;
                UIRoot.Find("playroom/play/effect").gameObject.SetActive(false);
            }
        }
        //得到道具的时候开启 和 隐藏
        if (IsGotItemFinish)
        {
            // The got-item panel fades in at 3 alpha per second, taking about a third of a second.
            // It fades out at 1 per second.
            GotItGameObject.GetComponent<CanvasGroup>().alpha += 3f * Time.deltaTime;
        }
        else
        {
            GotItGameObject.GetComponent<CanvasGroup>().alpha -= 1f * Time.deltaTime;
        }

        if (show_play_text)
        {
            // Each stat hint text fades in or out at 1 alpha per second, following its show_ flag
            // every frame.
            play_text.gameObject.GetComponent<CanvasGroup>().alpha += 1f * Time.deltaTime;
        }
        else
        {
            play_text.gameObject.GetComponent<CanvasGroup>().alpha -= 1f * Time.deltaTime;
        }

        if (show_eat_text)
        {
            eat_text.gameObject.GetComponent<CanvasGroup>().alpha += 1f * Time.deltaTime;
        }
        else
        {
            eat_text.gameObject.GetComponent<CanvasGroup>().alpha -= 1f * Time.deltaTime;
        }

        if (show_sleep_text)
        {
            sleep_text.gameObject.GetComponent<CanvasGroup>().alpha += 1f * Time.deltaTime;
        }
        else
        {
            sleep_text.gameObject.GetComponent<CanvasGroup>().alpha -= 1f * Time.deltaTime;
        }

        if (show_bathe_text)
        {
            bathe_text.gameObject.GetComponent<CanvasGroup>().alpha += 1f * Time.deltaTime;
        }
        else
        {
            bathe_text.gameObject.GetComponent<CanvasGroup>().alpha -= 1f * Time.deltaTime;
        }

        if (show_shit_text)
        {
            shit_text.gameObject.GetComponent<CanvasGroup>().alpha += 1f * Time.deltaTime;
        }
        else
        {
            shit_text.gameObject.GetComponent<CanvasGroup>().alpha -= 1f * Time.deltaTime;
        }
    }
}
