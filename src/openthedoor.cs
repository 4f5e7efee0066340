/*
 * Eases two hinged doors open and shut by slerping each door's local rotation toward an open pose,
 * then a rest pose, with a sound as each move starts. A busy flag per door blocks reopening until
 * Update sees that door back at rest. The open methods set flags that Update polls each frame,
 * then schedule the close with Invoke: after 3 s for the upper door and 10 s for the lower one,
 * which also restarts the FlyFood animation.
 */
using UnityEngine;

public class openthedoor : MonoBehaviour {
	GameObject LivingDoor;
	
	public Animator FlyFoods;

	public GameObject IcetargetUpPosition;
	public GameObject IcerestUpPosition;
	public GameObject IceUpDoor;
	bool IsIceUpDoor=false;
	bool IsIceUpOpen=false;
	bool IsIceUpClose=false;
	
	public GameObject IcetargetDownPosition;
	public GameObject IcerestDownPosition;
	/// <summary>
	/// These are cached once in Awake, so moving the lower pose objects later has no effect. The
	/// upper door's pose transforms, by contrast, are read every frame.
	/// </summary>
	Quaternion IceDtargetRotation;
	Quaternion IceDrestRotation;
	public GameObject IceDownDoor;
	bool IsIceDownDoor=false;
	bool IsIceDownOpen=false;
	bool IsIceDownClose=false;
	
	void Awake(){
		IceDtargetRotation=IcetargetDownPosition.transform.localRotation;
		IceDrestRotation=IcerestDownPosition.transform.localRotation;
		// Registers this instance with CatController, so an object named GameData must exist when
		// this wakes.
		GameObject.Find("GameData").GetComponent<CatController>().opendoors=gameObject.GetComponent<openthedoor>();
	}
	
	public void OpenIceUpDoor(){
		if(IsIceUpDoor==false){

			GameObject.Find("GameData").GetComponent<CatController>().CatStateAnima=103;  
			
			IsIceUpOpen=true;
			IsIceUpDoor=true;
			GameObject.Find("GameData").GetComponent<AudioController>().PlayGameSound(24,5,false);
			Invoke("CloseIceUpDoor",3f);
		}
	}
	void CloseIceUpDoor(){
		IsIceUpClose=true;
		GameObject.Find("GameData").GetComponent<CatController>().CatStateAnima=0;        //wancheng zhege dongzuo  
		GameObject.Find("GameData").GetComponent<AudioController>().PlayGameSound(23,5,false);
	}
	public void OpenIceDownDoor(){
		if(IsIceDownDoor==false){
			IsIceDownOpen=true;
			IsIceDownDoor=true;
			GameObject.Find("GameData").GetComponent<AudioController>().PlayGameSound(24,5,false);
		GameObject.Find("GameData").GetComponent<CatController>().CatStateAnima=103;  
		GameObject.Find("GameData").GetComponent<AnimationController>().play("PlayIce");
		FlyFoods.Play("FlyFood",-1,0.0f);
		// Updating by zero time applies the restarted first frame at once, instead of waiting for
		// the next animator tick.
		FlyFoods.Update(0f);
			Invoke("CloseIceDownDoor",10f);
		}
	}
	void CloseIceDownDoor(){
		IsIceDownClose=true;
	
		GameObject.Find("GameData").GetComponent<AudioController>().PlayGameSound(23,5,false);
	}
	void Update(){
		
		if(IsIceUpOpen){
			// With t = deltaTime*3 at 60 fps, each frame closes about 5% of the remaining angle,
			// an ease-out that slows near the target.
			IceUpDoor.transform.localRotation=Quaternion.Slerp(IceUpDoor.transform.localRotation, IcetargetUpPosition.transform.localRotation, Time.deltaTime*3f);
			// Unity's quaternion equality allows a small tolerance, so this ends the easing once
			// the door is almost at the pose.
			if(IceUpDoor.transform.localRotation==IcetargetUpPosition.transform.localRotation){
				IsIceUpOpen=false;
			}
		}
		if(IsIceUpClose){
			IceUpDoor.transform.localRotation=Quaternion.Slerp(IceUpDoor.transform.localRotation, IcerestUpPosition.transform.localRotation, Time.deltaTime*3f);
			if(IceUpDoor.transform.localRotation==IcerestUpPosition.transform.localRotation){
				IsIceUpClose=false;
				IsIceUpDoor=false;
			}
		}

		if(IsIceDownOpen){
			IceDownDoor.transform.localRotation=Quaternion.Slerp(IceDownDoor.transform.localRotation, IceDtargetRotation, Time.deltaTime*3f);
			if(IceDownDoor.transform.localRotation==IceDtargetRotation){
				IsIceDownOpen=false;
			}
		}
		if(IsIceDownClose){
			IceDownDoor.transform.localRotation=Quaternion.Slerp(IceDownDoor.transform.localRotation, IceDrestRotation, Time.deltaTime*3f);
			if(IceDownDoor.transform.localRotation==IceDrestRotation){
				IsIceDownClose=false;
				IsIceDownDoor=false;
			}
		}
	}
}
