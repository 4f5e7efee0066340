using UnityEngine;

/// <summary>
/// Spins the play-room ball while enabled: CatController enables it when the ball is thrown and
/// disables it when the ball is made ready again.
/// </summary>
public class ballrotate : MonoBehaviour {

    public float speed = 360f;

    void Update()
    {
        transform.Rotate(Vector3.right, speed * Time.deltaTime, Space.Self);
    }
}
