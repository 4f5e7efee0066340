using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Toy slot on the play-room toy bar: shows one toy and how many the player owns. The slot's button
/// calls SelectToy: an owned toy is played with, with none owned the toy shop opens.
/// </summary>
public class ToyItem : MonoBehaviour {

    GameObject _GameData;
    public Image toy_icon;
    public Text toy_count;
    ToyInfo cur_toy;

    public void ShowToy(ToyInfo toyinfo)
    {
        cur_toy = toyinfo;
        toy_icon.sprite = Resources.Load<Sprite>("Props/prop_" + toyinfo.ItemId);
        _GameData = GameObject.Find("GameData");
        SyncToy();
    }

    public void SyncToy()
    {
        toy_count.text = CryptoPrefs.GetInt("cat1_items_" + cur_toy.ItemId, 0).ToString();
    }

    public void SelectToy()
    {
        // Only a free cat (state 0) takes a toy; testplaytoy would overwrite any other state.
        if (_GameData.GetComponent<CatController>().CatStateAnima != 0)
        {
            return;
        }
        if (CryptoPrefs.GetInt("cat1_items_" + cur_toy.ItemId, 0) <= 0)
        {
            _GameData.GetComponent<GameRoot>().GoToToyShop();
            return;
        }
        CryptoPrefs.SetInt("cat1_items_" + cur_toy.ItemId, CryptoPrefs.GetInt("cat1_items_" + cur_toy.ItemId, 0) - 1);
        SyncToy();
        _GameData.GetComponent<CatController>().testplaytoy(cur_toy.Id);
        // Action 5 (toys) is reported to every current task, as CatController does for sleep.
        for (int i = 0; i < _GameData.GetComponent<GameRoot>().cur_tasks.Count; i++)
        {
            _GameData.GetComponent<GameRoot>().cur_tasks[i].GetComponent<TaskItem>().IsFinish(5);
        }
        _GameData.GetComponent<AudioController>().PlayGameSound(70, 5.0f, false);
    }
}
