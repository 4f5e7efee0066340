/*
 * Draws a random integer from 0 to 9 when SelectHat runs.
 */
using UnityEngine;

public class MagicHat : MonoBehaviour
{
    int SelectId;
    
    public void SelectHat()
    {
        int selectId = Random.Range(0, 10);
        
    }
    void gotreward()
    { }
}
