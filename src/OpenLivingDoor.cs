/*
 * Animates the separate door object under living_room rather than the object that holds this
 * script: OpenDoor starts an eased swing toward the door_open marker's rotation, and RestDoor
 * snaps the door to the door_close marker's rotation and stops any swing in progress.
 */
using UnityEngine;

public class OpenLivingDoor : MonoBehaviour
{
    Quaternion targetRotation;
    Quaternion restRotation;
    GameObject LivingDoor;
    Transform _MainGame;

    bool isopen;
    // Use this for initialization
    void Awake()
    {
        _MainGame = GameObject.Find("MainGame").transform;
        targetRotation = _MainGame.Find("AllGameObject/living_room/keting/door_open").rotation;
        restRotation = _MainGame.Find("AllGameObject/living_room/keting/door_close").rotation;
        LivingDoor = _MainGame.Find("AllGameObject/living_room/keting/door").gameObject;
    }

    public void RestDoor()
    {
        LivingDoor.transform.rotation = restRotation;
        isopen = false;
    }
    public void OpenDoor()
    {
        isopen = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (isopen)
        {
            // Each frame covers a share of the remaining angle set by deltaTime × 3; the loose
            // Quaternion equality then ends the swing once the two are near enough.
            LivingDoor.transform.rotation = Quaternion.Slerp(LivingDoor.transform.rotation, targetRotation, Time.deltaTime * 3);
            if (LivingDoor.transform.rotation == targetRotation)
            {
                isopen = false;
            }
        }
    }
}
