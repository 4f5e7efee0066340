/*
 * Each frame, snaps the object named Main Camera to one of two fixed positions. While IsCameraUp
 * is set by EndSwing it goes to height 4.63 if it is lower; after DownCamera it goes to height 4
 * if it is higher.
 */
using UnityEngine;

public class SwingCamera : MonoBehaviour
{
	bool IsCameraUp;
	public void EndSwing()
	{
		IsCameraUp = true;
	}
	
	public void DownCamera()
	{
		IsCameraUp = false;
	}
    public void EndToIdle()
    {
        GameObject.Find("GameData").GetComponent<GameRoot>().SwingReturn();
    }
	void Update ()
	{
		if(IsCameraUp)
		{
			if(GameObject.Find("Main Camera").transform.position.y<4.63f)
			{
				GameObject.Find("Main Camera").transform.position = new Vector3(0,4.63f,-22.5f);
			}
		}
		else
		{
			if(GameObject.Find("Main Camera").transform.position.y>4)
			{
				GameObject.Find("Main Camera").transform.position =	new Vector3(0,4f,-22.5f);
			}
		}
	}
}
