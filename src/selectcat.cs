/*
 * Arranges five cat images as a wrap-around carousel. Horizontal mouse movement steps the
 * selection by one, and select_cat places the chosen image at (0,-150), its neighbours at x -500
 * and +500, and the other two at x 5000.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class selectcat : MonoBehaviour{
	private Transform UI_root;

	/// <summary>
	/// select_cat touches all five slots, so each must hold an Image before it runs.
	/// </summary>
	private Image[] _allcats = new Image[5];
	private int selected;
	void Awake ()
	{
		UI_root = GameObject.Find("Canvas").transform;
		for (int dragIndex = 0; dragIndex < _allcats.Length; dragIndex ++)
		{
		}
		selected=0;
	}


	void SetDraggedRotation(PointerEventData eventData){
		// Positive Mouse X moves right and wraps 4 to 0; negative moves left and wraps 0 to 4;
		// zero changes nothing.
		if(Input.GetAxis("Mouse X")>0.0f){
			if(selected<4){
				selected++;
			}else{
				selected=0;
			}
			select_cat(selected);
		}
		if(Input.GetAxis("Mouse X")<0.0f){
			if(selected>0){
				selected--;
			}else{
				selected=4;
			}
			select_cat(selected);
		}
	}

	void select_cat(int catid){
		// Example: catid 0 puts cat 0 in the centre, cat 1 to the right, cat 4 to the left because
		// the ring wraps, and cats 2 and 3 out at 5000. Ids outside 0 to 4 hit default and move
		// nothing.
		switch(catid){
		case 0:
			_allcats[0].transform.localPosition=new Vector3(0,-150f,0);
			_allcats[1].transform.localPosition=new Vector3(500,0,0);
			_allcats[2].transform.localPosition=new Vector3(5000,0,0);
			_allcats[3].transform.localPosition=new Vector3(5000,0,0);
			_allcats[4].transform.localPosition=new Vector3(-500,0,0);
			break;
		case 1:
			_allcats[1].transform.localPosition=new Vector3(0,-150f,0);
			_allcats[0].transform.localPosition=new Vector3(-500,0,0);
			_allcats[2].transform.localPosition=new Vector3(500,0,0);
			_allcats[3].transform.localPosition=new Vector3(5000,0,0);
			_allcats[4].transform.localPosition=new Vector3(5000,0,0);
			break;
		case 2:
			_allcats[2].transform.localPosition=new Vector3(0,-150f,0);
			_allcats[1].transform.localPosition=new Vector3(-500,0,0);
			_allcats[0].transform.localPosition=new Vector3(5000,0,0);
			_allcats[3].transform.localPosition=new Vector3(500,0,0);
			_allcats[4].transform.localPosition=new Vector3(5000,0,0);
			break;
		case 3:
			_allcats[3].transform.localPosition=new Vector3(0,-150f,0);
			_allcats[1].transform.localPosition=new Vector3(5000,0,0);
			_allcats[2].transform.localPosition=new Vector3(-500,0,0);
			_allcats[0].transform.localPosition=new Vector3(5000,0,0);
			_allcats[4].transform.localPosition=new Vector3(500,0,0);
			break;
		case 4:
			_allcats[4].transform.localPosition=new Vector3(0,-150f,0);
			_allcats[1].transform.localPosition=new Vector3(5000,0,0);
			_allcats[2].transform.localPosition=new Vector3(5000,0,0);
			_allcats[3].transform.localPosition=new Vector3(-500,0,0);
			_allcats[0].transform.localPosition=new Vector3(500,0,0);
			break;
		default:
			break;
		}
	}
}
