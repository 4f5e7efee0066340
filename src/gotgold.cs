using UnityEngine;

/// <summary>
/// Reward coin ("jinbi"): flies from one local position to another, then removes itself.
/// </summary>
public class gotgold : MonoBehaviour {

    public float speed = 1f;
    Vector3 target;

    public void ShowGold(Vector3 from, Vector3 to)
    {
        transform.localPosition = from;
        target = to;
    }

    void Update()
    {
        transform.localPosition = Vector3.MoveTowards(transform.localPosition, target, speed * Time.deltaTime);
        if (transform.localPosition == target)
        {
            Destroy(gameObject);
        }
    }
}
