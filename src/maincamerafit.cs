/*
 * Chooses how the CanvasScaler fits the 1920x1080 design to the device screen, once at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class maincamerafit : MonoBehaviour
{
		// Use this for initialization
		void Start ()
		{
				//获取游戏设计比
				float currentScreenWidth = 1920f;
				float currentScreenHeight = 1080f;
				float ScreenWidth = 0;
				float ScreenHeight = 0;
				float ScreenHeightWidthScale = 0;
				float matchScale = 0;

				ScreenWidth = Screen.width;
				ScreenHeight = Screen.height;

				float currentScreenScale = currentScreenWidth / currentScreenHeight;
				float screenScale = ScreenWidth / ScreenHeight;


				//方案一
				//如果游戏比例大于设备比例
				if (screenScale < currentScreenScale) {

						// A 4:3 screen gives 1.3333 < 1.7778, so matchScale is 1.3333 and the
						// scaler matches width.
						matchScale = currentScreenScale / screenScale;
				}

				CanvasScaler UIControlS = transform.GetComponent<CanvasScaler> ();

				//重新调整设备宽高的适配比例

				if (matchScale == 0) {

						// Screens at 16:9 or wider keep matchScale at 0 and match height.
						UIControlS.matchWidthOrHeight = 1;
				} else {

						UIControlS.matchWidthOrHeight = 0;
				}
		}

}
