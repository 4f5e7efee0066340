/*
 * Touching the flower plays sound 26 and asks GameRoot for the flower reward.
 */
using UnityEngine;

public class FlowerScript : MonoBehaviour {



    public void Touched()
    {
        GameObject.Find("GameData").GetComponent<AudioController>().PlayGameSound(26, 3f, false);
        GameObject.Find("GameData").GetComponent<GameRoot>().GotFlowerReward();
    }
}
