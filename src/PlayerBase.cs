using UnityEngine;

public class PlayerBase : MonoBehaviour 
{
    private bool  isBeDraged = false;
    private RaycastHit hit;
  
    /// <summary>
    /// While the left button is held, a raycast hit on this object's collider starts a drag; the
    /// flag stays set until release, even after the ray leaves the object.
    /// </summary>
    void Update ()
	{
        if (Input.GetMouseButton(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                if (null != hit.collider && hit.collider.gameObject == gameObject)
                {
                    isBeDraged = true;
                }
            }
            if (isBeDraged)
            {
                //改变物体的坐标  
                Vector3 pos = new Vector3(ray.origin.x, ray.origin.y, transform.position.z);
                transform.position = pos;

            }
        }
        else
        {
            isBeDraged = false;
        }
	}

}
