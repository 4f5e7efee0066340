/*
 * Moves the cat into and out of the slide play scene, leaves the swing scene, opens the mini game
 * scene, and handles the five need prompts. Entering the slide shrinks, turns and moves the
 * CatController's box, hides the toolbar and starts the slide animation. Each return puts the box
 * back at the origin with no rotation and unit scale, shows the toolbar and calls EndSwing. The
 * When* handlers act only while CatStateAnima is 0: they go to a room, highlight a need, request a
 * step ad, play sound 70 and raise a text flag that a named method clears four seconds later.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class GameRoot : MonoBehaviour
{
    public void SwingReturn()
    {
        UIRoot.Find("toolbar").gameObject.SetActive(true);
         _GameData.GetComponent<CatController>().box.transform.position = new Vector3(0, 0, 0);
        _GameData.GetComponent<CatController>().box.transform.localEulerAngles = new Vector3(0, 0, 0);
        _GameData.GetComponent<CatController>().box.transform.localScale = new Vector3(1, 1, 1);
        // The swing object sits under cat_qisi, while the slide object sits directly under
        // PlayCat.
        MainGame.Find("AllGameObject/PlayCat/cat_qisi/cat_qisi_74_qiuqian").gameObject.SetActive(false);
        _GameData.GetComponent<CatController>().EndSwing();
    }

    public void GoToSlider()
    {
        UIRoot.Find("toolbar").gameObject.SetActive(false);
        _GameData.GetComponent<CatController>().box.transform.position = new Vector3(-0.2f, 0, -1.15f);
        _GameData.GetComponent<CatController>().box.transform.localEulerAngles = new Vector3(0, 60, 0);
        _GameData.GetComponent<CatController>().box.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        MainGame.Find("AllGameObject/PlayCat/cat_qisi_57_huati").gameObject.SetActive(true);
        // 103 marks the cat as busy, so every When* handler below does nothing until SliderReturn
        // sets the value back to 0.
        _GameData.GetComponent<CatController>().CatStateAnima = 103;
        // Playing from normalized time 0 restarts the clip, and Update(0) applies its first pose
        // at once rather than on the next frame.
        cat_slider = GameObject.Find("MainGame").transform.Find("AllGameObject/PlayCat/cat_qisi_57_huati").GetComponent<Animator>();
        cat_slider.Play("Cat_HuaTi", -1, 0);
        cat_slider.Update(0);
        _GameData.GetComponent<AnimationController>().play("PlaySlider");
    }
    public void SliderReturn()
    {
        UIRoot.Find("toolbar").gameObject.SetActive(true);
        _GameData.GetComponent<CatController>().box.transform.position = new Vector3(0, 0, 0);
        _GameData.GetComponent<CatController>().box.transform.localEulerAngles = new Vector3(0, 0, 0);
        _GameData.GetComponent<CatController>().box.transform.localScale = new Vector3(1, 1, 1);
        MainGame.Find("AllGameObject/PlayCat/cat_qisi_57_huati").gameObject.SetActive(false);
        _GameData.GetComponent<CatController>().CatStateAnima = 0;
        _GameData.GetComponent<CatController>().EndSwing();
    }
    public void GoToMiNiGame()
    {
        // The banner is hidden and its flag cleared before the scene change, so the flag again
        // matches what is shown.
        if (IsBannerAD == true)
        {
            GamePay.GetInstance().HideBannerAD();
            IsBannerAD = false;
        }
        SceneManager.LoadScene("LoadingMini");

    }

    void WhenPlay()
    {
        if (_GameData.GetComponent<CatController>().CatStateAnima == 0)
        {
            GoToLivingRoom();
            // Selection indexes used by these handlers: 0 play, 1 eat, 2 shit, 3 bathe, 4 sleep.
            ShowSelectState(0);
            GetStepAD();
            show_play_text = true;
            // Invoke finds the method by its name string, so renaming WaitClosePlay stops this
            // call without a compile error.
            Invoke("WaitClosePlay", 4.0f);
            _GameData.GetComponent<AudioController>().PlayGameSound(70, 5.0f);
        }
    }
    void WhenEat()
    {
        if (_GameData.GetComponent<CatController>().CatStateAnima == 0)
        {
            GoToEatingRoom();
            ShowSelectState(1);
            GetStepAD();
            show_eat_text = true;
            _GameData.GetComponent<AudioController>().PlayGameSound(70, 5.0f);
            Invoke("WaitCloseEat", 4.0f);
        }
    }
    void WhenSleep()
    {
        if (_GameData.GetComponent<CatController>().CatStateAnima == 0)
        {
            GoToSleepRoom();           
            ShowSelectState(4);
            GetStepAD();
            _GameData.GetComponent<AudioController>().PlayGameSound(70, 5.0f);
            show_sleep_text = true;
            Invoke("WaitCloseSleep", 4.0f);
        }
    }
    void WhenBathe()
    {
        if (_GameData.GetComponent<CatController>().CatStateAnima == 0)
        {
            GoToWcRoom();
            ShowSelectState(3);
            GetStepAD();
            _GameData.GetComponent<AudioController>().PlayGameSound(70, 5.0f);
            // Only a bathe value under 20 also puts the cat in the bathtub, hides cangying and
            // clears the bubbles; at 20 or more the prompt only changes room.
            if (_GameData.GetComponent<GameRoot>().Cat_Bathe_Value < 20)
            {
                GoToBathtub();
                MainGame.transform.Find("AllGameObject/Cat/cangying").gameObject.SetActive(false);
                _GameData.GetComponent<CatController>().ClearAllPaoPao();
            }
            show_bathe_text = true;
            Invoke("WaitCloseBathe", 4.0f);
        }
    }

    void WhenShit()
    {
        if (_GameData.GetComponent<CatController>().CatStateAnima == 0)
        {
            GoToWcRoom();
            ShowSelectState(2);
            _GameData.GetComponent<AudioController>().PlayGameSound(70, 5.0f);

            // A value under 20 puts the cat on the WC; otherwise only the room changes.
            if (Cat_Shit_Value < 20)
            {
                _GameData.GetComponent<CatController>().PutCatToWC();
            }
            GetStepAD();
            show_shit_text = true;
            Invoke("WaitCloseShit", 4.0f);
        }
    }
}
