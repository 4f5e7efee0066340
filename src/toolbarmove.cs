/*
 * Slides the toolbar between a raised y of -350 and a lowered y of -1270 at 1840 units per second,
 * swapping which of the Up and Down buttons is shown when a move ends. Awake starts it raised,
 * with only DownBtn visible.
 */
using UnityEngine;

public class toolbarmove : MonoBehaviour {
	public GameObject UpBtn;
	public GameObject DownBtn;
	//游戏开始初始时数值
	//工具栏初始位置(-400,-350) 工具栏位置突变(-400,-1270) 工具栏结束位置(-400,-2220)
	//游戏开始游戏界面(-422,-568) 游戏突变位置(-422,47) 游戏结束位置(-422,556)
	//游戏开始暂停界面(-422,-933) 开始突变位置(-422,47) 游戏结束位置(-422,556)
	//游戏开始商店界面(-422,-1250) 开始突变位置(-422,47) 游戏结束位置(-422,556)
	bool StartMoveUp=false;
	bool StartMoveDown=false;
	void Awake(){
		transform.localPosition=new Vector3(1374f,-350f,0f);
		UpBtn.gameObject.SetActive(false);
		DownBtn.gameObject.SetActive(true);
	}
	public void MoveUp(){
		StartMoveUp=true;
		GameObject.Find("GameData").GetComponent<AudioController>().PlayGameSound(70,5,false);
	}
	public void MoveDown(){
		StartMoveDown=true;
		GameObject.Find("GameData").GetComponent<AudioController>().PlayGameSound(70,5,false);
	}
	// Update is called once per frame
	void Update () {
		if(StartMoveUp){
			// Keeps stepping while at or below -350, then snaps to exactly -350; the 920-unit trip
			// takes about half a second.
			if(transform.localPosition.y<=-350){
				transform.localPosition=new Vector3(transform.localPosition.x, transform.localPosition.y+Time.deltaTime*1840,transform.localPosition.z);
			}else{
				transform.localPosition=new Vector3(transform.localPosition.x, -350f,transform.localPosition.z);
				StartMoveUp=false;
				UpBtn.gameObject.SetActive(false);
				DownBtn.gameObject.SetActive(true);
			}
		}
		if(StartMoveDown){
			// The last step may overshoot -1270 by up to one frame's movement before the else
			// branch snaps it back.
			if(transform.localPosition.y>=-1270){
				transform.localPosition=new Vector3(transform.localPosition.x, transform.localPosition.y-Time.deltaTime*1840,transform.localPosition.z);
			}else{
				transform.localPosition=new Vector3(transform.localPosition.x, -1270, transform.localPosition.z);
				StartMoveDown=false;
				UpBtn.gameObject.SetActive(true);
				DownBtn.gameObject.SetActive(false);
			}
		}
	}
}
