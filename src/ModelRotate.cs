/*
 * Turns the FitCat model about its parent's vertical axis during each drag event, by the mouse X
 * axis delta times speed, with the sign flipped.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class ModelRotate : MonoBehaviour, IDragHandler {

    public float speed;
    GameObject Model;
	void Awake () {
        Model=GameObject.Find("MainGame").transform.Find("Fit/FitCat").gameObject;
	}
	
	public void OnDrag(PointerEventData eventData)
    {
        SetDraggedRotation(eventData);
    }
    void SetDraggedRotation(PointerEventData eventData)
    {
        Model.transform.localRotation = Quaternion.Euler(0, -Input.GetAxis("Mouse X") * speed, 0) * Model.transform.localRotation;
    }
 
}
