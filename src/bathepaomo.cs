using UnityEngine;

/// <summary>
/// One foam bubble on the bathing cat, a child of CatController.PaoPao (head) or PaoPao1 (body).
/// The soap ("zaojin") makes it show and the shower's water ("huasa") rinses it off; GameRoot's
/// PaoPaoCount and PaoPaoHead count the bubbles showing. Rinsing off the last one finishes the
/// bath. The bubble stays active so its trigger keeps working; only its Renderer is switched.
/// </summary>
public class bathepaomo : MonoBehaviour {

    GameRoot gameroot;
    bool ishead;
    bool isshow;

    void Awake()
    {
        GameObject _GameData = GameObject.Find("GameData");
        gameroot = _GameData.GetComponent<GameRoot>();
        ishead = transform.parent.gameObject == _GameData.GetComponent<CatController>().PaoPao;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.name == "zaojin" && !isshow)
        {
            isshow = true;
            GetComponent<Renderer>().enabled = true;
            gameroot.PaoPaoCount++;
            if (ishead)
            {
                gameroot.PaoPaoHead++;
            }
        }
        else if (other.name == "huasa" && isshow)
        {
            HidePaoPao();
            if (gameroot.PaoPaoCount == 0)
            {
                gameroot.value_change(gameroot.Cat_Bathe_Value, 100, 5);
                gameroot.GotBatheReward();
            }
        }
    }

    /// <summary>
    /// The cat shakes the foam off its head: the bubble goes without finishing the bath.
    /// </summary>
    public void ClearPaoPao()
    {
        if (isshow)
        {
            HidePaoPao();
        }
    }

    /// <summary>
    /// Bath reset: hides the bubble whatever its state, without finishing the bath.
    /// </summary>
    public void DestroyPaoPao()
    {
        if (isshow)
        {
            HidePaoPao();
        }
        GetComponent<Renderer>().enabled = false;
    }

    void HidePaoPao()
    {
        isshow = false;
        GetComponent<Renderer>().enabled = false;
        gameroot.PaoPaoCount--;
        if (ishead)
        {
            gameroot.PaoPaoHead--;
        }
    }
}
