using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Text hint box under Canvas/TextHint. Notices (types 0 and 3) only have OK; type 1 (not enough
/// gold) and type 2 (not enough gems) offer Buy, which opens the gold or gem shop, or Cancel. Every
/// button closes the box.
/// </summary>
public class TextHintScript : MonoBehaviour {

    int hint_type;

    public void CreateTextHint(bool isChinese)
    {
        if (isChinese)
        {
            transform.Find("OK/Text").GetComponent<Text>().text = "确定";
            transform.Find("Buy/Text").GetComponent<Text>().text = "购买";
            transform.Find("Cancel/Text").GetComponent<Text>().text = "取消";
        }
        else
        {
            transform.Find("OK/Text").GetComponent<Text>().text = "OK";
            transform.Find("Buy/Text").GetComponent<Text>().text = "Buy";
            transform.Find("Cancel/Text").GetComponent<Text>().text = "Cancel";
        }
        transform.Find("OK").GetComponent<Button>().onClick.AddListener(CloseHint);
        transform.Find("Buy").GetComponent<Button>().onClick.AddListener(BuyHint);
        transform.Find("Cancel").GetComponent<Button>().onClick.AddListener(CloseHint);
    }

    public void ShowTextHint(int type, string msg)
    {
        hint_type = type;
        transform.Find("Text").GetComponent<Text>().text = msg;
        bool isbuy = type == 1 || type == 2;
        transform.Find("OK").gameObject.SetActive(!isbuy);
        transform.Find("Buy").gameObject.SetActive(isbuy);
        transform.Find("Cancel").gameObject.SetActive(isbuy);
    }

    void BuyHint()
    {
        CloseHint();
        if (hint_type == 1)
        {
            GameObject.Find("GameData").GetComponent<GameRoot>().GoToGoldShop();
        }
        else
        {
            GameObject.Find("GameData").GetComponent<GameRoot>().GoToStoneShop();
        }
    }

    /// <summary>
    /// Hides Canvas/TextHint, the holder GameRoot shows before each hint.
    /// </summary>
    void CloseHint()
    {
        transform.parent.gameObject.SetActive(false);
    }
}
