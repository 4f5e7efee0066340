using UnityEngine;

/// <summary>
/// Icon of a bought item ("food_buy_item"), a child of the shop's ShoppingTrolley: flies from the
/// shop slot into the trolley, then removes itself.
/// </summary>
public class flytocar : MonoBehaviour {

    public float speed = 2000f;

    public void StartMove(Vector2 from)
    {
        transform.localPosition = new Vector3(from.x, from.y, 0);
    }

    void Update()
    {
        transform.localPosition = Vector3.MoveTowards(transform.localPosition, Vector3.zero, speed * Time.deltaTime);
        if (transform.localPosition == Vector3.zero)
        {
            Destroy(gameObject);
        }
    }
}
