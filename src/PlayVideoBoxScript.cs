/*
 * Runs a video offer box. ShowBox shows the Chinese or the English title and button by switching
 * paired child objects, and the two button handlers forward to GameRoot on GameData, which plays
 * the video or closes the box.
 */
using UnityEngine;

public class PlayVideoBoxScript : MonoBehaviour
{
    
    Transform UIRoot;
    GameObject _GameData;
    GameRoot _gameroot;
    void Awake()
    {
        UIRoot = GameObject.Find("Canvas").transform;
        _GameData = GameObject.Find("GameData");
        _gameroot = _GameData.GetComponent<GameRoot>();
    }

    public void ShowBox(bool isChinese)
    {
        
        // Each branch sets all four children, so only one language shows whatever state the box
        // was left in.
        if (isChinese)
        {
            gameObject.transform.Find("tittle").gameObject.SetActive(true);
            gameObject.transform.Find("tittle_e").gameObject.SetActive(false);
            gameObject.transform.Find("btn").gameObject.SetActive(true);
            gameObject.transform.Find("btn_e").gameObject.SetActive(false);

        }
        else {
            gameObject.transform.Find("tittle").gameObject.SetActive(false);
            gameObject.transform.Find("tittle_e").gameObject.SetActive(true);
            gameObject.transform.Find("btn").gameObject.SetActive(false);
            gameObject.transform.Find("btn_e").gameObject.SetActive(true);

        }
        
    }
    public void WatchVideo()
    {
        
        _GameData.GetComponent<GameRoot>().PlayVideoBoxBtn();
    }
    public void CloseThis()
    {
        _GameData.GetComponent<GameRoot>().CloseVideoBox();
    }
}
