using UnityEngine;


public class MagicEffectBG : MonoBehaviour
{

    public float rotationSpeed = 30;

    // Update is called once per frame
    void Update()
    {
        // The turn is per frame rather than scaled by deltaTime, so spin speed follows frame rate.
        transform.Rotate(Vector3.forward * rotationSpeed, Space.Self);
    }
}
