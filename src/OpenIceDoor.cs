/*
 * Swings this object toward a door_open marker's world rotation after OpenDoor, while RestDoor
 * snaps it back to the door_close marker's rotation at once.
 */
using UnityEngine;


public class OpenIceDoor : MonoBehaviour
{
    Quaternion targetRotation;
    Quaternion restRotation;
    Transform _MainGame;
    bool isopen;

    // Use this for initialization
    void Awake()
    {
        _MainGame = GameObject.Find("MainGame").transform;
        targetRotation = _MainGame.Find("living_room/keting/door_open").rotation;
        restRotation = _MainGame.Find("living_room/keting/door_close").rotation;
    }

    public void OpenDoor()
    {

        isopen = true;
    }
    public void RestDoor()
    {
        transform.rotation = restRotation;
        isopen = false;
    }

    // Update is called once per frame
    void Update()
    {

        if (isopen)
        {
            // Slerp covers a fixed share of the remaining angle each frame, easing out; Quaternion
            // == allows tiny differences, so the animation ends once it is close enough.
            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * 3);
            if (transform.rotation == targetRotation)
            {
                isopen = false;
            }
        }
    }
}
