/*
 * A tab button for the fitting room: a click switches FittingRoom to this item's type and plays a
 * sound, while SelectYes and SelectNo swap its selected and unselected looks.
 */
using UnityEngine;
using UnityEngine.UI;

public class FitItem : MonoBehaviour {

    public GameObject SelectY;
    public GameObject SelectN;
    public int type;
    public FittingRoom fitroom;

    void Awake()
    {
        gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            ShowFitItem();
        });
    }
    public void ShowFitItem()
    {
        // Clicking the type that is already active does nothing, so the sound plays only on a real
        // change.
        if (fitroom.FitItemId != type)
        {
            fitroom.SelectType(type); 
            fitroom.FitItemId = type;
            GameObject.Find("GameData").GetComponent<AudioController>().PlayGameSound(70, 5.0f, false); 
        }
    }
    public void SelectYes()
    {
        SelectY.gameObject.SetActive(true);
        SelectN.gameObject.SetActive(false);
    }
    public void SelectNo()
    {
        SelectY.gameObject.SetActive(false);
        SelectN.gameObject.SetActive(true);
    }
}
