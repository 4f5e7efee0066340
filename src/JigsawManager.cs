/*
 * Runs a nine-piece jigsaw that cycles through three pictures. ShowJigsaw clears old pieces, picks
 * the next picture and a shuffled piece order, then spawns the first piece. Each piece that hits a
 * trigger reaches PathDistance, which finds the nearest of ten target objects and calls
 * put_picture. A match snaps the piece into its slot and spawns the next piece; a miss sends it
 * back to the spawn point. After nine matches the round adds to JigsawCount and the buttons
 * appear; GotOneFinish starts another round, and FinishGotReward pays by rounds done.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class JigsawManager : MonoBehaviour
{

    int CurPictureId;
    int TagPictureId;
    int Jigsaw_No;
    string ColliderName;

    Transform _UIRoot;
    /// <summary>
    /// Indexes 0 to 8 hold the slot targets and index 9 the white object, so a piece dropped
    /// nearest to white never matches.
    /// </summary>
    GameObject[] Jigsaws = new GameObject[10];
    GameObject TagPicture;
    List<int> cur_jigsaw;
    List<GameObject> got_jigsaws;
    GameObject jigsaw_manager;
    Image TagJigsaw;
    Image ShowJigsawBg;
    int finish_count = 0;
    GameRoot _gameroot;
    GameObject Finish_btn;
    GameObject Next_btn;
    int JigsawCount = 0;

    void Start()
    {
        _UIRoot = GameObject.Find("Canvas").transform;
        for (int i = 0; i < 9; i++)
        {
            Jigsaws[i] = _UIRoot.Find("Jigsaw/Jigsaw/jigsaw_" + i).gameObject;
        }
        Jigsaws[9] = _UIRoot.Find("Jigsaw/Jigsaw/white").gameObject;
        jigsaw_manager = _UIRoot.Find("Jigsaw").gameObject;
        // Starting at 2 makes the first set_new_jigsaw pick picture 0, the dog.
        Jigsaw_No = 2;
        cur_jigsaw = new List<int>();
        got_jigsaws = new List<GameObject>();
        TagJigsaw = _UIRoot.Find("Jigsaw/Jigsaw/ImageTag").GetComponent<Image>();
        _gameroot = GameObject.Find("GameData").GetComponent<GameRoot>();
        ShowJigsawBg = _UIRoot.Find("Jigsaw/Jigsaw/JsBg/Js").GetComponent<Image>();
        Finish_btn = _UIRoot.Find("Jigsaw/Jigsaw/ToNext/Finish").gameObject;
        Next_btn = _UIRoot.Find("Jigsaw/Jigsaw/ToNext/Next").gameObject;
    }
    public void ShowJigsaw()
    {
        _gameroot.ManagerUI(2);
        gameObject.GetComponent<AudioController>().PlayGameSound(10, 5.0f);
        finish_count = 0;
        for (int i = 0; i < got_jigsaws.Count; i++)
        {
            GameObject.Destroy(got_jigsaws[i]);
        }
        GameObject.Destroy(TagPicture);
        got_jigsaws.Clear();

        // set_new_jigsaw must run first, since create_piece reads the new Jigsaw_No and the fresh
        // piece order.
        set_new_jigsaw();
        create_piece();
        Finish_btn.gameObject.SetActive(false);
        Next_btn.gameObject.SetActive(false);
        JigsawCount = 0;
    }

    void put_picture()
    {
        // Pieces are named after Jigsaw_No when created, so only a piece of the current picture
        // gets past this check.
        if (ColliderName != Jigsaw_No.ToString())
        {
            return;
        }
        if (CurPictureId == TagPictureId)
        {
            // Slot positions are hand-set local coordinates of a 3×3 grid read row by row: 0 to 2
            // top, 3 to 5 middle, 6 to 8 bottom.
            switch (CurPictureId)
            {
                case 0:
                    TagPicture.transform.localPosition = new Vector3(-96, 272, 0);
                    break;
                case 1:
                    TagPicture.transform.localPosition = new Vector3(267, 234, 0);
                    break;
                case 2:
                    TagPicture.transform.localPosition = new Vector3(629, 272, 0);
                    break;
                case 3:
                    TagPicture.transform.localPosition = new Vector3(-132.5f, -16, 0);
                    break;
                case 4:
                    TagPicture.transform.localPosition = new Vector3(267, -16, 0);
                    break;
                case 5:
                    TagPicture.transform.localPosition = new Vector3(669, -16, 0);
                    break;
                case 6:
                    TagPicture.transform.localPosition = new Vector3(-93, -302, 0);
                    break;
                case 7:
                    TagPicture.transform.localPosition = new Vector3(268, -264, 0);
                    break;
                case 8:
                    TagPicture.transform.localPosition = new Vector3(629, -302, 0);
                    break;

                default:
                    break;
            }
            // With drag and collider off the placed piece stays put and raises no more triggers;
            // got_jigsaws keeps it for later destruction.
            TagPicture.GetComponent<UGUIDrag>().enabled = false;
            TagPicture.GetComponent<Collider>().enabled = false;
            got_jigsaws.Add(TagPicture);
            finish_count++;
            if (finish_count >= 9)
            {
                // Resetting here lets GotOneFinish start the next round from zero matches.
                finish_count = 0;
                for (int i = 0; i < _gameroot.cur_tasks.Count; i++)
                {
                    // Every current task gets IsFinish(2), whichever task it is.
                    _gameroot.cur_tasks[i].GetComponent<TaskItem>().IsFinish(2);
                }
                GetComponent<AudioController>().PlayGameSound(75, 5.0f);
                JigsawCount++;
                ShowNextButton();
            }
            else
            {
                create_piece();
            }
            gameObject.GetComponent<AudioController>().PlayGameSound(77, 5.0f);
        }
        else
        {
            // The missed piece goes back to the spawn point used in create_piece, and its Shadow,
            // which PathDistance turned off, comes back on.
            TagPicture.transform.localPosition = new Vector3(-674, -256, 0);
            TagPicture.GetComponent<Shadow>().enabled = true;
            gameObject.GetComponent<AudioController>().PlayGameSound(11, 5.0f);
        }
    }

    void ShowNextButton()
    {
        Finish_btn.gameObject.SetActive(true);
        // Next appears only while fewer than three rounds are done, so one ShowJigsaw session
        // allows at most three rounds.
        if(JigsawCount<3)
        Next_btn.gameObject.SetActive(true);
        gameObject.GetComponent<AudioController>().PlayGameSound(14, 5.0f);
    }
    public void GotOneFinish() 
    {
        set_new_jigsaw();
        for (int i = 0; i < got_jigsaws.Count; i++)
        {
            GameObject.Destroy(got_jigsaws[i]);
        }
        got_jigsaws.Clear();

        create_piece();
        Finish_btn.gameObject.SetActive(false);
        Next_btn.gameObject.SetActive(false);
        gameObject.GetComponent<AudioController>().PlayGameSound(70, 5.0f);
    }
    public void FinishGotReward() 
    {
        // Round counts map to ShowGotGoldBox arguments: 1 gives (20, 10), 2 gives (45, 20), 3
        // gives (70, 30); 0 gives no call, though the sound still plays.
        if (JigsawCount == 1)
        {
            _gameroot.ShowGotGoldBox(20, 10);
        }
        else if (JigsawCount == 2)
        {
            _gameroot.ShowGotGoldBox(45, 20);
        }
        else if (JigsawCount == 3)
        {
            _gameroot.ShowGotGoldBox(70, 30);
        }
        gameObject.GetComponent<AudioController>().PlayGameSound(70, 5.0f);
    }

    void set_new_jigsaw()
    {
        // Pictures cycle 2 → 0 (dog) → 1 (cat) → 2 (fish) → 0, and each case loads the matching
        // target and background sprites.
        switch (Jigsaw_No)
        {
            case 0:
                Jigsaw_No = 1;
                TagJigsaw.sprite = Resources.Load<Sprite>("Jigsaw/cat");
                ShowJigsawBg.sprite = Resources.Load<Sprite>("Jigsaw/cat_bg");
                break;
            case 1:
                Jigsaw_No = 2;
                TagJigsaw.sprite = Resources.Load<Sprite>("Jigsaw/fish");
                ShowJigsawBg.sprite = Resources.Load<Sprite>("Jigsaw/fish_bg");
                break;
            case 2:
                Jigsaw_No = 0;
                TagJigsaw.sprite = Resources.Load<Sprite>("Jigsaw/dog");
                ShowJigsawBg.sprite = Resources.Load<Sprite>("Jigsaw/dog_bg");
                break;
            default:
                break;
        }


        cur_jigsaw.Clear();
        List<int> _list = new List<int>() { 0, 1, 2, 3, 4, 5, 6, 7, 8 };
        for (int i = 0; i < 9; i++)
        {
            // Random.Range with ints excludes the upper bound, so each pass takes one of the 9 − i
            // remaining ids and removes it, giving a shuffled order of all nine, such as 4, 0, 7,
            // ….
            int tempIndex = Random.Range(0, 9 - i);
            cur_jigsaw.Add(_list[tempIndex]);
            _list.RemoveAt(tempIndex);
        }
    }

    void create_piece()
    {
        // With the queue empty no piece is made and TagPicture keeps pointing at the last one.
        if (cur_jigsaw.Count > 0)
        {
            TagPictureId = cur_jigsaw[0];
            cur_jigsaw.RemoveAt(0);
            TagPicture = (GameObject)GameObject.Instantiate(Resources.Load("piece_"));
            TagPicture.transform.SetParent(jigsaw_manager.transform);
            TagPicture.transform.localScale = new Vector3(1, 1, 1);
            TagPicture.transform.localPosition = new Vector3(-674, -256, 0);
            TagPicture.transform.localRotation = new Quaternion(0, 0, 0, 0);
            TagPicture.name = Jigsaw_No.ToString();
            switch (Jigsaw_No)
            {
                case 0:
                    // The sprite name is the picture prefix plus the slot id, e.g. dog_5, and
                    // SetNativeSize sizes the image to that sprite.
                    TagPicture.GetComponent<Image>().sprite = Resources.Load<Sprite>("Jigsaw/dog_" + TagPictureId);
                    TagPicture.GetComponent<Image>().SetNativeSize();
                    break;
                case 1:
                    TagPicture.GetComponent<Image>().sprite = Resources.Load<Sprite>("Jigsaw/cat_" + TagPictureId);
                    TagPicture.GetComponent<Image>().SetNativeSize();
                    break;
                case 2:
                    TagPicture.GetComponent<Image>().sprite = Resources.Load<Sprite>("Jigsaw/fish_" + TagPictureId);
                    TagPicture.GetComponent<Image>().SetNativeSize();
                    break;
                default:
                    break;
            }
        }
    }

    public void PathDistance(GameObject cur_collider)
    {
        ColliderName = cur_collider.name;
        // The nearest target within 100 units wins; if every target is farther, CurPictureId keeps
        // its value from the previous call.
        float dis = 100f;
        for (int i = 0; i < Jigsaws.Length; i++)
        {
            float tagdis = Vector3.Distance(cur_collider.transform.position, Jigsaws[i].transform.position);
            if (tagdis < dis)
            {
                dis = tagdis;
                CurPictureId = i;
            }
        }
        cur_collider.GetComponent<Shadow>().enabled = false;
        put_picture();
    }
    public void CloseJigsaw()
    {
        _gameroot.CloseSignReward();
        if (!_gameroot.IsBannerAD)
        {
            GamePay.GetInstance().MyShowToast();
            _gameroot.IsBannerAD = true;
        }
    }
}
