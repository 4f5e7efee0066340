/*
 * Drags the bathroom shower head horizontally while it is held, turning on the spray object and
 * looping the water sound, then snaps it back to fixedposition on release.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class movelinyu : MonoBehaviour
{
		private Vector3 _vec3TargetScreenSpace;
		private Vector3 _vec3TargetWorldSpace;
		private Transform _trans;
		private Vector3 _vec3MouseScreenSpace;
		private Vector3 _vec3Offset;
		public  Transform fixedposition;
		private Transform _MainGame;
		/// <summary>
		/// Makes sure the looping water sound starts only once per drag.
		/// </summary>
		private bool isopenwater;

		void Awake ()
		{
				_trans = transform;
				_MainGame = GameObject.Find ("MainGame").transform;

				// Starts hidden, so something else must activate it before it can be dragged.
				gameObject.SetActive (false);	
		}

		/// <summary>
		/// Unity runs OnMouseDown as a coroutine here, so the loop lasts for the whole press.
		/// </summary>
		IEnumerator OnMouseDown ()
		{
				_vec3TargetScreenSpace = Camera.main.WorldToScreenPoint (_trans.position);
				_vec3MouseScreenSpace = new Vector3 (Input.mousePosition.x, _trans.position.y, _vec3TargetScreenSpace.z);
				_vec3Offset = _trans.position - Camera.main.ScreenToWorldPoint (_vec3MouseScreenSpace);
				
				while (Input.GetMouseButton (0)) {
			_MainGame.Find ("AllGameObject/bath_room/weishengjian/huasa/huasa").gameObject.SetActive (true);
			if(isopenwater==false){			
	GameObject.Find ("GameData").GetComponent<AudioController> ().PlaySound (0, true);
			isopenwater = true;
			}
						// Only the mouse x follows the cursor; the depth is pushed 0.45 closer to
						// the camera.
						_vec3MouseScreenSpace = new Vector3 (Input.mousePosition.x, _vec3TargetScreenSpace.y, _vec3TargetScreenSpace.z-0.45f);
						_vec3TargetWorldSpace = Camera.main.ScreenToWorldPoint (_vec3MouseScreenSpace) + _vec3Offset;
						float tempp;
			// Keeps x within 0.35 to 0.8 in world units: a target of 0.9 becomes 0.8.
			if (_vec3TargetWorldSpace.x<0.35f) {
			tempp=0.35f;
			}else if(_vec3TargetWorldSpace.x>0.8f){
			tempp=0.8f;
			}else{
			tempp = _vec3TargetWorldSpace.x;
			}
			// Height is fixed at 0.763, so the head slides along a rail.
			_trans.position= new Vector3(tempp, 0.763f, _vec3TargetWorldSpace.z) ;
						yield return new WaitForFixedUpdate ();
				}
			// On release the spray and sound stop and the flag resets so the next drag starts the
			// sound again.
			_MainGame.Find ("AllGameObject/bath_room/weishengjian/huasa/huasa").gameObject.SetActive (false);
				GameObject.Find ("GameData").GetComponent<AudioController> ().SoundStop ();
				isopenwater = false;	
				_trans.position = fixedposition.position;
		}
}
