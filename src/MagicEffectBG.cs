using UnityEngine;


public class MagicEffectBG : MonoBehaviour
{

    public float rotationSpeed = 30;

    // Update is called once per frame
    void Update()
    {
        // rotationSpeed is in degrees per second.
        transform.Rotate(Vector3.forward * rotationSpeed * Time.deltaTime, Space.Self);
    }
}
