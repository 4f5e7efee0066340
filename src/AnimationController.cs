/*
 * Drives the cat's Animator and the scene and UI objects tied to its current state. Awake finds
 * the MainGame root and the Cat's Animator by hierarchy path, so every other method needs Awake to
 * have run and those paths to exist. Callers start clips with play and query layer 0 by state name
 * or tag. GoToSpecialState moves the cat into one of six need states, each pairing a clip with an
 * indicator child shown through CatWantBox.
 */
using UnityEngine;

public class AnimationController : MonoBehaviour {

	Animator CatAnim;
	Transform _MainGame;
	/// <summary>
	/// Overwritten by each query method, so it holds only the latest layer-0 snapshot.
	/// </summary>
	AnimatorStateInfo stateinfo;

	/// <summary>
	/// Starts at 0, so a first call to GoToSpecialState(0) returns early without playing idle0.
	/// </summary>
	public int special_state;

	GameObject Cat;


	void Awake(){
		_MainGame = GameObject.Find ("MainGame").transform;
		Cat = _MainGame.Find ("AllGameObject/Cat").gameObject;
		CatAnim = Cat.GetComponent<Animator> ();
	}

	public void SetBoolFinish(bool finish){
		CatAnim.SetBool ("Finish", finish);
	}

	public void SetBengId(int bid){
		CatAnim.SetInteger ("BengId", bid);

		// All four effects are turned off first so at most one stays on after the call; a missing
		// path makes Find return null and SetActive throw.
		GameObject.Find ("Canvas").transform.Find("playroom/beng/Aciton2/Effect").gameObject.SetActive(false);
		GameObject.Find ("Canvas").transform.Find("playroom/beng/Aciton3/Effect").gameObject.SetActive(false);
		GameObject.Find ("Canvas").transform.Find("playroom/beng/Aciton4/Effect").gameObject.SetActive(false);
		GameObject.Find ("Canvas").transform.Find("playroom/beng/Aciton5/Effect").gameObject.SetActive(false);

		// Id 1 has no effect object. For 2 to 5 the matching one is re-enabled, e.g. bid 3 turns
		// on Aciton3/Effect.
		if(bid != 1){
			GameObject.Find ("Canvas").transform.Find("playroom/beng/Aciton" + bid + "/Effect").gameObject.SetActive(true);
		}
	}

	public void play(string actname){
		CatAnim.Play (actname);
	}

	public bool isplaying(string aniname){
		stateinfo = CatAnim.GetCurrentAnimatorStateInfo (0);

		// Matches the state's name, while the next three methods match its tag.
		if (stateinfo.IsName (aniname)) {
			return true;
		}

		return false;
	}

	public bool isIdle(){
		stateinfo = CatAnim.GetCurrentAnimatorStateInfo (0);

		if (stateinfo.IsTag("idle")) {
			return true;
		}

		return false;
	}

	public bool isStateOn(string state){
		stateinfo = CatAnim.GetCurrentAnimatorStateInfo (0);

		if (stateinfo.IsTag(state)) {
			return true;
		}

		return false;
	}

	public bool isAnimaType(string name){
		stateinfo = CatAnim.GetCurrentAnimatorStateInfo (0);

		if (stateinfo.IsTag(name)) {
			return true;
		}

		return false;
	}

	public void GoToSpecialState(int special){
		
		if (special_state == special) {
			return;
		}
        
		special_state = special;
        
		// Hidden on every change and shown again only in case 2.
		_MainGame.Find ("AllGameObject/Cat/cangying").gameObject.SetActive(false);

		switch(special_state){
		case 0:
			play ("idle0");
            _MainGame.transform.Find("AllGameObject/Cat/catwant").gameObject.SetActive(false);
            break;
		case 1:
			play ("wantwc");
			CatWantBox (2);
			break;
		case 2:
			play ("wantbatch");
			_MainGame.Find ("AllGameObject/Cat/cangying").gameObject.SetActive(true);
			// Playing from normalized time 0 and then calling Update(0) restarts the clip and
			// applies its first frame at once.
			_MainGame.Find ("AllGameObject/Cat/cangying").GetComponent<Animator>().Play("Cat_WenZi", -1, 0f);
			_MainGame.Find ("AllGameObject/Cat/cangying").GetComponent<Animator>().Update(0);
			CatWantBox (3);
			break;
		case 3:
			play ("wanteat");
			CatWantBox (1);
			break;
		case 4:
			play ("wantsleep");
			CatWantBox (4);
			break;
		case 5:
			play ("wantplay");
			CatWantBox (0);
			// In room 4 the want box just shown by CatWantBox(0) is hidden again.
			if(GameObject.Find("GameData").GetComponent<GameRoot>().roomid == 4){
                    _MainGame.transform.Find("AllGameObject/Cat/catwant").gameObject.SetActive(false);
			}
			break;
		// Other values still update special_state but play nothing.
		default:
			break;
		}
	}

    public void CatWantBox(int stateid)
    {
        // Finds MainGame again itself, so this works even before Awake.
        _MainGame = GameObject.Find("MainGame").transform;
        _MainGame.transform.Find("AllGameObject/Cat/catwant").gameObject.SetActive(true);

        // Only the child named state plus the id stays active, e.g. stateid 2 leaves state2 on. An
        // id with no matching child hides them all.
        foreach (Transform child in _MainGame.transform.Find("AllGameObject/Cat/catwant"))
        {
            if (child.name == ("state" + stateid))
            {
                child.gameObject.SetActive(true);
            }
            else
            {
                child.gameObject.SetActive(false);
            }
        }
    }
}
