/*
 * Lets the object be dragged with the mouse in world space at the depth it had when the drag
 * began.
 */
using UnityEngine;
using System.Collections;

public class move : MonoBehaviour
{
		// Use this for initialization
		void Start ()
		{

		}
	
		// Update is called once per frame
		void Update ()
		{
				// A new coroutine starts every frame, and each one that begins while the button is
				// held keeps moving the object until release.
				StartCoroutine (f_MouseDragModelMove ());
		}

		void LateUpdate ()
		{

		}

		IEnumerator f_MouseDragModelMove ()
		{
				Vector3 m_modelScreenPosition = Camera.main.WorldToScreenPoint (transform.position);
				// The offset stops the object jumping so its pivot sits under the cursor.
				Vector3 m_offset = transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, 
			Input.mousePosition.y, m_modelScreenPosition.z));
				while (Input.GetMouseButton (0)) {
						Vector3 m_curMouseScreenPosition = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, m_modelScreenPosition.z);

						Vector3 m_curMouseWorldPosition = Camera.main.ScreenToWorldPoint (m_curMouseScreenPosition) + m_offset;

			transform.position = m_curMouseWorldPosition;
						yield return new WaitForFixedUpdate ();
				}
		}
}
