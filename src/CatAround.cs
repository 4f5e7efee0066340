/*
 * Runs a ball-play sequence in three phases from Update. ShowCaiQiu resets the flags, picks a
 * duration and starts JumpBall on both this object's Animator and the cat. Update first spins this
 * object and CatController's box until the box's yaw reaches 120 degrees, then orbits both around
 * TagPosition until the duration runs out, and then cross-fades once to DownBall. GoToIdle hands
 * control back to CatController and hides this object.
 */
using UnityEngine;

public class CatAround : MonoBehaviour {

    public Transform TagPosition;
    private bool IsAround = false;
    private bool IsRotate = false;
    private bool IsEndPlay = false;
    private bool IsStartPlay = false;
    private double EndTime = 0.0f;
    private Vector3 StartPosition;
    private Animator catcai;

    public void ShowCaiQiu()
    {

        // The Animator is fetched on the first call and reused afterwards.
        if (catcai == null)
        {
            StartPosition = new Vector3(0f, 0f, 0f);
            catcai = this.gameObject.GetComponent<Animator>();
        }
        IsRotate = false;
        IsAround = false;
        IsStartPlay = true;
        IsEndPlay = false;
        // Random.Range with ints excludes the maximum, so the orbit lasts 13, 14 or 15 seconds.
        int xunhuancishu = Random.Range(13, 16);
        EndTime = 1.0f * xunhuancishu;
        catcai.Play("JumpBall");
        GameObject.Find("GameData").GetComponent<AnimationController>().play("JumpBall");

        print("随机到的值为======" + EndTime);
    }

    public void GoToIdle()
    {
        GameObject.Find("GameData").GetComponent<CatController>().EndCaiBall();
        this.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

        if(IsStartPlay == true)
        {
            if (IsRotate == false)
            {
                // eulerAngles.y lies in 0 to 360, so a box already at 120 degrees or more starts
                // orbiting at once. The spin adds 2 degrees per frame, e.g. about 60 frames from
                // 0.
                if(GameObject.Find("GameData").GetComponent<CatController>().box.transform.eulerAngles.y < 120f)
                {
                    GameObject.Find("GameData").GetComponent<CatController>().box.transform.Rotate(Vector3.up * 2.0f, Space.Self);
                    this.gameObject.transform.Rotate(Vector3.up * 2.0f, Space.Self);
                }
                else
                {
                    IsAround = true;
                    IsRotate = true;
                }
            }

            if (IsAround == true)
            {
                // At 40 degrees per second, a 14 second orbit covers 560 degrees.
                this.gameObject.transform.RotateAround(TagPosition.position, Vector3.up, 40.0f * Time.deltaTime);

                GameObject.Find("GameData").GetComponent<CatController>().box.transform.RotateAround(TagPosition.position, Vector3.up, 40.0f * Time.deltaTime);

                this.EndTime -= Time.deltaTime;
                // Clearing IsStartPlay stops both phases, and IsEndPlay then fires the down
                // transition in the same frame.
                if (this.EndTime <= 0)
                {
                    IsStartPlay = false;
                    IsEndPlay = true;
                }
            }

        }

        if(IsEndPlay == true)
        {
            catcai.CrossFade("DownBall", 0.5f);
            GameObject.Find("GameData").GetComponent<AnimationController>().play("DownBall");
            // Reset at once so the cross-fade is issued only one time.
            IsEndPlay = false;
        }

    }
}
