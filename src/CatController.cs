/*
 * Drives one cat through a frame-by-frame state machine held in CatStateAnima and its sub-step
 * CatAnimaStep. In the free state, Update casts a ray on each click and acts on the name of the
 * collider it hits. Those actions move the cat, start room activities such as eating, sleeping,
 * sofa, litter box and toys, or open UI through GameRoot. State 1 then runs the activity step by
 * step for the room in gameroot.roomid. Delayed Invoke callbacks move it to the next step or back
 * to idle. Walking, turning and the ball game share tarPosition, play_cat_position and a set of
 * movement flags, and every mover reads the same flags.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// CatStateAnima values Update reacts to: 0 for free taps, 1 for the room activity, 11 and 311 for
/// gift-box taps, 30 for bathing taps and 104 for the swing. Values 100 and 103 have no branch in
/// Update, so free-state taps stop until another call sets the state back to 0. The litter-box door
/// still slides in every state.
/// </summary>
public class CatController : MonoBehaviour
{
	private Ray ray;

	private RaycastHit hit;

	/// <summary>
	/// Starts as DateTime.MinValue, so the first bathing tap is never read as the second half of a
	/// double tap.
	/// </summary>
	private DateTime lastBatheTap;

	private DateTime batheTap;

	public GameObject PaoPao;

	public GameObject PaoPao1;

	public GameObject fitcat;

	public GameObject box;

	public GameObject box_eye_l;

	public GameObject box_eye_r;

	public GameObject ball;

	public GameObject boxcat;

	public GameObject carcat;

	public GameObject mousecat;

	public GameObject teasercat;

	public GameObject yarnball;

	public GameObject caiqiu;

	public GameObject qiuqian;

	public GameObject huaticat;

	public GameObject bengcat;

	/// <summary>
	/// Selects the toy routine. 1 is the ball game, run here. 2, 3, 4, 5 and 7 animate a toy object
	/// in turncattotoy. 6, 8 and 9 hand off to GameRoot. The value is also the index into
	/// Res.ToyInfos when play value is added at the end.
	/// </summary>
	private int ToyId;

	private GameObject _GameData;

	private Transform _GameRoot;

	/// <summary>
	/// Pieces of the eaten food model, queued by eattingother and removed from the front by each
	/// delayed killfood call.
	/// </summary>
	private List<GameObject> bigfoods = new List<GameObject>();

	/// <summary>
	/// Walk target. setTarPosition always keeps the cat's own height, and the walk loops compare
	/// only x and z, so height never decides arrival.
	/// </summary>
	private Vector3 tarPosition;

	private Vector3 tarRound;

	/// <summary>
	/// True while the free-state ball game runs. Update then moves the ball along its arc and the
	/// cat toward play_cat_position each frame, in place of the normal walk.
	/// </summary>
	private bool play_games;

	/// <summary>
	/// Spot the cat runs to in the ball games. setBallPosition picks it in the same slot as the
	/// ball's landing x.
	/// </summary>
	private Vector3 play_cat_position;

	private Vector3 play_ball_position;

	/// <summary>
	/// Landing point of the ball's current arc. ball_path moves the ball a little further toward it
	/// each frame.
	/// </summary>
	private Vector3 play_next_position;

	/// <summary>
	/// Alternates the ball's direction. setBallPosition acts only while this is false and sets it.
	/// setCatPosition acts only while it is true and clears it. touchball also sets it, so the next
	/// throw must come from setCatPosition.
	/// </summary>
	private bool cat_turn;

	/// <summary>
	/// True means the cat must first turn in place toward its target. CameraRotateToLookAt clears
	/// it once the cat faces the target, and only then does the walk branch move the cat.
	/// </summary>
	private bool cat_round;

	/// <summary>
	/// True from the start of a walk until arrival is seen while "run 0" plays. The body-part touch
	/// cases are ignored while it is set.
	/// </summary>
	private bool cat_moving;

	private GameRoot gameroot;

	public openthedoor opendoors;

	private GameObject MainGame;

	public Transform wc_door_close;

	public Transform wc_door_open;

	private Transform wc_door_newposition;

	public GameObject wc_door;

	public int CatTouchBall;

	/// <summary>
	/// Main state code, read at the top of Update. Other scripts can set it directly because it is
	/// public.
	/// </summary>
	public int CatStateAnima;

	/// <summary>
	/// Sub-step within a state. In state 1 the steps 0 to 5 have branches. The values 10, 12 and 13
	/// have none, so the cat waits there until a delayed callback changes the step.
	/// </summary>
	private int CatAnimaStep;

	/// <summary>
	/// Set when turning ends so the first walking frame starts the "run 0" animation once. The flag
	/// is cleared straight after.
	/// </summary>
	private bool turntorun;

	/// <summary>
	/// Keeps CameraRotateToLookAt from restarting the run animation on every frame of one turn.
	/// Each new walk clears it again.
	/// </summary>
	private bool idletoturn;

	/// <summary>
	/// Walk request flag. The walk blocks in Update do nothing while it is false.
	/// </summary>
	private bool ismoving;

	/// <summary>
	/// True while the litter-box door slides. PutCatToWC and the "maoshapen" tap skip toggling the
	/// door during that time.
	/// </summary>
	private bool iswcdoor_move;

	private bool iswcdoor_open;

	public int eatfoodtype;

	/// <summary>
	/// Seconds spent turning toward the current target. After 3 s CameraRotateToLookAt snaps the
	/// cat round even if the angle test has not passed.
	/// </summary>
	private float lookattime;

	/// <summary>
	/// Toggles between the two bed animations in ToBedPlay. 0 plays Action75 and 1 plays Action76.
	/// </summary>
	private int bedplayid;

	private void Awake()
	{
		// Starting the walk target at the cat's own position gives the walk loops zero distance,
		// so the cat stays put until a target is set.
		tarPosition = box.transform.position;
		play_ball_position = new Vector3(0.2f, 2f, -30f);
		MainGame = GameObject.Find("MainGame");
		_GameData = GameObject.Find("GameData");
		_GameRoot = GameObject.Find("Canvas").transform;
		// gameroot and _GameData come from lookups of the same object name, so gameroot and
		// _GameData.GetComponent<GameRoot>() refer to the same component wherever both are used.
		gameroot = GameObject.Find("GameData").GetComponent<GameRoot>();
	}

	/// <summary>
	/// Copies only x and z from the hit point. For example a floor hit at (1.2, 0.05, -0.7) with
	/// the cat at height 0 gives the target (1.2, 0, -0.7).
	/// </summary>
	private void setTarPosition(Vector3 hitposition)
	{
		tarPosition.x = hitposition.x;
		tarPosition.z = hitposition.z;
		tarPosition.y = box.transform.position.y;
	}

	public void PutOnCloth()
	{
		MainGame.transform.Find("AllGameObject/Cat").GetComponent<playball>().OnLoadCloth();
	}

	public void SelectCatShow()
	{
		// Texture paths are built from the stored cat id. With id 2 the body loads
		// "CatMaterial/Cat/Cat_02", and head and tongue share "Head_02". The eyes and the UI head
		// icon follow the same pattern.
		box.transform.Find("Cat_body_1").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Cat_0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
		box.transform.Find("Cat_head_1").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Head_0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
		box.transform.Find("Cat_tongue_1").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Head_0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
		box_eye_l.GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Eye_0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
		box_eye_r.GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Eye_0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
		Transform canvas = GameObject.Find("Canvas").transform;
		canvas.Find("MainUI/head/head").GetComponent<Image>().sprite = Resources.Load<Sprite>("State/headicon0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
	}

	public void CatDirty()
	{
	}

	public void CatClear()
	{
	}

	private void showtimerewardeffect()
	{
		MainGame.transform.Find("AllGameObject/GiftBoxEffect/liwuhe/Dummy001/GiftBox/liwuhe").gameObject.SetActive(true);
	}

	private void showtimegotpropeffect()
	{
		// Step 13 has no branch in Update, so the gift sequence waits there until CloseTimeEffect
		// or CloseChirstmas restores a state.
		gameroot.GotRewardTimeEffect();
		CatAnimaStep = 13;
	}

	private void ShowChristmasUI()
	{
		gameroot.GotChritmasUI();
		CatAnimaStep = 13;
	}

	public void CloseChirstmas()
	{
		// Saves the Christmas cloth flag before hiding the popup.
		CryptoPrefs.SetInt("cat1_christmas_cloth", 1);
		_GameRoot.Find("GetChristmas").gameObject.SetActive(false);
		// Returns to the state stored in gameroot.oldstate. Idle (0) restarts at step 0. Any other
		// state resumes at step 1, which for example reschedules the wait steps of the sleep and
		// litter-box rooms.
		if (gameroot.oldstate == 0)
		{
			CatStateAnima = 0;
			CatAnimaStep = 0;
		}
		else
		{
			CatStateAnima = gameroot.oldstate;
			CatAnimaStep = 1;
		}
		MainGame.transform.Find("AllGameObject/GiftBoxEffect/liwuhe/Dummy001/GiftBox/liwuhe").gameObject.SetActive(false);
		MainGame.transform.Find("AllGameObject/GiftBoxEffect/liwuhe").gameObject.SetActive(false);
	}

	public void CloseTimeEffect()
	{
		// Same restore rule as CloseChirstmas, but nothing is saved, and GameRoot is told the
		// reward is finished.
		if (gameroot.oldstate == 0)
		{
			CatStateAnima = 0;
			CatAnimaStep = 0;
		}
		else
		{
			CatStateAnima = gameroot.oldstate;
			CatAnimaStep = 1;
		}
		MainGame.transform.Find("AllGameObject/GiftBoxEffect/liwuhe/Dummy001/GiftBox/liwuhe").gameObject.SetActive(false);
		MainGame.transform.Find("AllGameObject/GiftBoxEffect/liwuhe").gameObject.SetActive(false);
		gameroot.GotItFinish();
	}

	private void OpenOrCloseWC(Transform newposition)
	{
		// Only records the destination and raises the flag. The door itself moves 0.1 units per
		// frame at the end of Update until it matches the destination.
		wc_door_newposition = newposition;
		iswcdoor_move = true;
		_GameData.GetComponent<AudioController>().PlayGameSound(18);
	}

	public void StopMove()
	{
		// Setting the target to the current position makes the walk loops see no distance left, so
		// the next frame ends the walk.
		tarPosition = box.transform.position;
	}

	public void ballrest()
	{
		// Puts the ball back at its start point and clears cat_turn, so the next setBallPosition
		// call can throw again.
		cat_turn = false;
		play_games = false;
		ball.transform.position = new Vector3(-0.28f, 0.3f, 0.6f);
	}

	private void setBallPosition()
	{
		// Throws only when the ball is not already on its way to the cat. It flashes the ball
		// effect for 0.5 s and picks the landing slot.
		if (!cat_turn)
		{
			BallEffectOpen();
			Invoke("BallEffectClose", 0.5f);
			play_games = true;
			// Random.Range with ints excludes the upper bound, so slot is 0 to 3 and x is -0.6,
			// -0.4, -0.2 or 0.0. The cat waits half a unit in front of the landing point, at z
			// -1.5 against the ball's -2.
			int slot = UnityEngine.Random.Range(0, 4);
			play_next_position = new Vector3(-0.6f + slot * 0.2f, 0.25f, -2f);
			play_cat_position = new Vector3(-0.6f + slot * 0.2f, 0f, -1.5f);
			cat_turn = true;
			if (!ball.gameObject.GetComponent<ballrotate>().enabled)
			{
				ball.gameObject.GetComponent<ballrotate>().enabled = true;
			}
		}
	}

	public void setCatPosition()
	{
		if (cat_turn)
		{
			// The return throw. Slot 0 to 3 gives x of -0.2, 0.0, 0.2 or 0.4 at z 1.5.
			int slot = UnityEngine.Random.Range(0, 4);
			play_next_position = new Vector3(-0.2f + slot * 0.2f, 0.3f, 1.5f);
			cat_turn = false;
		}
	}

	public void CatInRooms(Vector3 catposition, Vector3 catrotation)
	{
		// Puts the cat on its parent's origin with the given rotation, then retargets it there so
		// no earlier walk continues.
		box.transform.localPosition = new Vector3(0f, 0f, 0f);
		box.transform.localEulerAngles = catrotation;
		tarPosition = box.transform.position;
	}

	private void eattingend()
	{
		// Scheduled 12 s into the eating step, returning the cat to free taps.
		CatStateAnima = 0;
		CatAnimaStep = 0;
	}

	private void waitamoment()
	{
		// Step 2 is where the sleep room takes wake-up taps and the litter-box room closes the
		// door and ends.
		CatAnimaStep = 2;
	}

	private void effect_sleep()
	{
		Transform sleepEffect = MainGame.transform.Find("AllGameObject/sleep_room/woshi/effect_sleep");
		sleepEffect.gameObject.SetActive(true);
	}

	private void effect_sleep_close()
	{
		Transform sleepEffect = MainGame.transform.Find("AllGameObject/sleep_room/woshi/effect_sleep");
		sleepEffect.gameObject.SetActive(false);
	}

	private void SleepBgClose()
	{
		_GameRoot.Find("MainUI/SleepBG").gameObject.SetActive(false);
		_GameData.GetComponent<AudioController>().PlayGameSound(7);
		// Called 0.5 s after the sleep background flashes on a cat that refuses to sleep. It hides
		// the background and plays the refusal animation.
		_GameData.GetComponent<AnimationController>().play("nottoeat");
	}

	private void CatNotToStand()
	{
		_GameRoot.Find("MainUI/SleepBG").gameObject.SetActive(true);
		_GameData.GetComponent<AudioController>().PlayGameSound(7);
	}

	public void CatSleepEndTo()
	{
		// Only acts while a "sleepidle" animation plays. It starts the wake-up animation, clears
		// sleep effects and background, then decides the outcome 8 s later in endSleepNo.
		if (_GameData.GetComponent<AnimationController>().isAnimaType("sleepidle"))
		{
			_GameData.GetComponent<AnimationController>().play("endsleep");
			effect_sleep_close();
			if (_GameRoot.Find("MainUI/SleepBG").gameObject.activeSelf)
			{
				_GameRoot.Find("MainUI/SleepBG").gameObject.SetActive(false);
				_GameData.GetComponent<AudioController>().PlayGameSound(7);
			}
			Invoke("endSleepNo", 8f);
		}
	}

	private void endStateAnima()
	{
		CatStateAnima = 0;
		CatAnimaStep = 0;
		// Shows cat_body again, which the sofa jump hid, and returns to free taps.
		box.transform.Find("cat_body").gameObject.SetActive(true);
		gameroot.catrest(1);
		_GameData.GetComponent<AnimationController>().special_state = 0;
	}

	private void endSleepNo()
	{
		// Sleep value below 50 ends the sleep at once. From 50 up, Action52 and cat sound 71 play
		// first, and endSleepEnough ends the state 7 s later.
		if (gameroot.Cat_Sleep_Value < 50)
		{
			CatStateAnima = 0;
			CatAnimaStep = 0;
			gameroot.catrest(1);
			_GameData.GetComponent<AnimationController>().special_state = 0;
		}
		else
		{
			_GameData.GetComponent<AnimationController>().play("Action52");
			_GameData.GetComponent<AudioController>().PlayCatSound(71);
			Invoke("endSleepEnough", 7f);
		}
	}

	private void endSleepEnough()
	{
		CatStateAnima = 0;
		CatAnimaStep = 0;
		gameroot.catrest(1);
		_GameData.GetComponent<AnimationController>().special_state = 0;
	}

	public void eattingfood()
	{
		Animator curfoodAnimator = MainGame.transform.Find("AllGameObject/eat_room/chufang/curfood").GetComponent<Animator>();
		curfoodAnimator.Play("catfoodless");
		// Passes the eat value before and after adding FoodOfPen. FoodOfPen is then zeroed, so a
		// repeated call passes an unchanged value.
		gameroot.value_change(gameroot.Cat_Eat_Value, gameroot.Cat_Eat_Value + gameroot.FoodOfPen, 2);
		_GameData.GetComponent<GameRoot>().FoodOfPen = 0;
	}

	public void eattingother()
	{
		bigfoods.Clear();
		Transform bigfood = MainGame.transform.Find("AllGameObject/eat_room/chufang/bigfood");
		// Without children bigfood itself is taken, which has no pieces.
		GameObject lastFood = bigfood.gameObject;
		// Only the last child survives this loop, so with several food models under bigfood the
		// pieces are taken from the newest one.
		foreach (Transform child in bigfood)
		{
			lastFood = child.gameObject;
		}
		foreach (Transform piece in lastFood.transform)
		{
			bigfoods.Add(piece.gameObject);
		}
		// The three killfood calls each remove the front piece, so the food model is expected to
		// hold at least three pieces. killfoodparent then clears whatever remains under bigfood.
		Invoke("killfood", 1f);
		Invoke("killfood", 3f);
		Invoke("killfood", 5f);
		Invoke("killfoodparent", 6f);
		gameroot.value_change(gameroot.Cat_Eat_Value, gameroot.Cat_Eat_Value + gameroot.FoodOfPen, 2);
		_GameData.GetComponent<GameRoot>().FoodOfPen = 0;
	}

	private void killfood()
	{
		// Destroys the first queued piece and drops it from the list, so each call removes the
		// next one.
		UnityEngine.Object.Destroy(bigfoods[0]);
		bigfoods.RemoveAt(0);
	}

	private void killfoodparent()
	{
		Transform bigfood = MainGame.transform.Find("AllGameObject/eat_room/chufang/bigfood");
		foreach (Transform child in bigfood)
		{
			UnityEngine.Object.Destroy(child.gameObject);
		}
	}

	private void EndSpecialState()
	{
		_GameData.GetComponent<AnimationController>().special_state = 0;
	}

	public void addfood()
	{
		Animator curfoodAnimator = MainGame.transform.Find("AllGameObject/eat_room/chufang/curfood").GetComponent<Animator>();
		curfoodAnimator.Play("catfoodadd");
	}

	public void GoToEatingState()
	{
		// Parks at step 10, which has no branch, for 3 s. eattingState2 then returns the step to
		// 0, so the step-0 branch of the current room runs again.
		CatAnimaStep = 10;
		_GameData.GetComponent<AnimationController>().special_state = 0;
		Invoke("eattingState2", 3f);
	}

	private void eattingState2()
	{
		CatAnimaStep = 0;
	}

	public void selectfoodput(int foodid)
	{
		// These ids use the pre-built foodmodel, showing only the child named "food_<id>". For
		// example 17 shows food_17 and hides the rest. Every other id is loaded as a prefab into
		// bigfood.
		if (foodid == 10 || foodid == 11 || foodid == 12 || foodid == 17 || foodid == 18 || foodid == 19 || foodid == 20)
		{
			GameObject foodmodel = MainGame.transform.Find("AllGameObject/eat_room/chufang/foodmodel").gameObject;
			foodmodel.SetActive(true);
			foodmodel.GetComponent<Animator>().Play("putfood");
			foreach (Transform child in foodmodel.transform)
			{
				if (child.name == "food_" + foodid)
				{
					child.gameObject.SetActive(true);
				}
				else
				{
					child.gameObject.SetActive(false);
				}
			}
			return;
		}
		GameObject bigfood = MainGame.transform.Find("AllGameObject/eat_room/chufang/bigfood").gameObject;
		// Object.Destroy takes effect after the current frame, so the old food still exists while
		// the new one is attached.
		foreach (Transform oldFood in bigfood.transform)
		{
			UnityEngine.Object.Destroy(oldFood.gameObject);
		}
		GameObject food = UnityEngine.Object.Instantiate(Resources.Load("Foods/food_" + foodid)) as GameObject;
		food.transform.SetParent(bigfood.transform);
		// Reset after parenting so the new food sits exactly on bigfood's origin.
		food.transform.localScale = new Vector3(1f, 1f, 1f);
		food.transform.localPosition = new Vector3(0f, 0f, 0f);
		food.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
	}

	public void endfoodput()
	{
		GameObject foodmodel = MainGame.transform.Find("AllGameObject/eat_room/chufang/foodmodel").gameObject;
		foodmodel.SetActive(false);
	}

	public void putfoodeffect(int type)
	{
		// Types 0 to 3 show the matching "food_<type>" child in both the effect and the bowl. Type
		// 0 plays sound 4 and types 1 to 3 play sound 5. Any type of 4 or more only shows bigfood.
		if (type < 4)
		{
			GameObject foodtexiao = MainGame.transform.Find("AllGameObject/eat_room/chufang/foodtexiao").gameObject;
			foodtexiao.SetActive(true);
			foreach (Transform food in foodtexiao.transform)
			{
				if (food.name == "food_" + type)
				{
					food.gameObject.SetActive(true);
				}
				else
				{
					food.gameObject.SetActive(false);
				}
			}
			GameObject curfood = MainGame.transform.Find("AllGameObject/eat_room/chufang/curfood").gameObject;
			curfood.SetActive(true);
			foreach (Transform food in curfood.transform)
			{
				if (food.name == "food_" + type)
				{
					food.gameObject.SetActive(true);
				}
				else
				{
					food.gameObject.SetActive(false);
				}
			}
			if (type == 0)
			{
				_GameData.GetComponent<AudioController>().PlayGameSound(4);
			}
			else
			{
				_GameData.GetComponent<AudioController>().PlayGameSound(5);
			}
			return;
		}
		GameObject bigfood = MainGame.transform.Find("AllGameObject/eat_room/chufang/bigfood").gameObject;
		bigfood.SetActive(true);
	}

	public void endputfoodeffect()
	{
		GameObject foodtexiao = MainGame.transform.Find("AllGameObject/eat_room/chufang/foodtexiao").gameObject;
		foodtexiao.SetActive(false);
	}

	private void finishwc()
	{
		gameroot.GoToShit();
	}

	private void toshitclose()
	{
		// Scheduled 3.6 s into the litter-box visit, and called again at step 2 to leave the door
		// closed.
		OpenOrCloseWC(wc_door_close);
		iswcdoor_open = false;
	}

	private void toshitopen()
	{
		OpenOrCloseWC(wc_door_open);
		iswcdoor_open = true;
	}

	public void PutCatToWC()
	{
		// Toggles the door only when it is not already sliding. The state change always happens,
		// so the cat enters the litter-box sequence even if the door was mid-move.
		if (!iswcdoor_move)
		{
			if (!iswcdoor_open)
			{
				OpenOrCloseWC(wc_door_open);
				iswcdoor_open = true;
			}
			else
			{
				OpenOrCloseWC(wc_door_close);
				iswcdoor_open = false;
			}
		}
		CatStateAnima = 1;
		CatAnimaStep = 0;
	}

	public void turncattotoy()
	{
		// For the local toys, the cat animation and the toy's own Animator start together.
		if (ToyId == 2)
		{
			boxcat.gameObject.SetActive(true);
			_GameData.GetComponent<AnimationController>().play("PlayBox");
			Animator toyAnimator = boxcat.GetComponent<Animator>();
			// Play with normalized time 0 restarts the clip from its first frame, and Update(0)
			// applies that pose at once instead of on the next frame.
			toyAnimator.Play("Cat_Box", -1, 0f);
			toyAnimator.Update(0f);
		}
		else if (ToyId == 5)
		{
			carcat.gameObject.SetActive(true);
			Animator toyAnimator = carcat.GetComponent<Animator>();
			_GameData.GetComponent<AnimationController>().play("PlayCar");
			toyAnimator.Play("Cat_Car", -1, 0f);
			toyAnimator.Update(0f);
		}
		else if (ToyId == 7)
		{
			mousecat.gameObject.SetActive(true);
			_GameData.GetComponent<AnimationController>().play("PlayMouse");
			Animator toyAnimator = mousecat.GetComponent<Animator>();
			toyAnimator.Play("Cat_Mouse", -1, 0f);
			toyAnimator.Update(0f);
		}
		else if (ToyId == 3)
		{
			teasercat.gameObject.SetActive(true);
			_GameData.GetComponent<AnimationController>().play("PlayBang");
			Animator toyAnimator = teasercat.GetComponent<Animator>();
			toyAnimator.Play("Cat_Dou", -1, 0f);
			toyAnimator.Update(0f);
		}
		else if (ToyId == 4)
		{
			yarnball.gameObject.SetActive(true);
			_GameData.GetComponent<AnimationController>().play("PlayMaoXian");
			Animator toyAnimator = yarnball.GetComponent<Animator>();
			toyAnimator.Play("Cat_Qiu", -1, 0f);
			toyAnimator.Update(0f);
		}
		else if (ToyId == 6)
		{
			// Ids 6, 8 and 9 leave the toy objects untouched and hand off to GameRoot.
			gameroot.GoToCaiBall();
		}
		else if (ToyId == 8)
		{
			gameroot.GoToSlider();
		}
		else if (ToyId == 9)
		{
			gameroot.GoToSwing();
		}
	}

	public void cattotoyend()
	{
		// Hides every local toy object and stops all walking before returning to idle.
		tarPosition = box.transform.position;
		boxcat.gameObject.SetActive(false);
		carcat.gameObject.SetActive(false);
		mousecat.gameObject.SetActive(false);
		teasercat.gameObject.SetActive(false);
		yarnball.gameObject.SetActive(false);
		StopMove();
		ismoving = false;
		cat_moving = false;
		_GameData.GetComponent<AnimationController>().play("idle0");
		CatStateAnima = 0;
		CatAnimaStep = 0;
		// Play value is added from the current toy's Hunger entry before ToyId is cleared to 0.
		gameroot.value_change(gameroot.Cat_Play_Value, gameroot.Cat_Play_Value + Res.ToyInfos[ToyId].Hunger, 1);
		ToyId = 0;
	}

	public void testplaytoy(int toy_id)
	{
		// Starts the toy sequence in state 1. The flags match a new walk, so step 0 of room 4
		// turns and walks the cat to its play spot.
		ToyId = toy_id;
		CatStateAnima = 1;
		CatAnimaStep = 0;
		ismoving = true;
		cat_round = true;
		cat_moving = true;
		idletoturn = false;
		turntorun = true;
	}

	public void WakeUp()
	{
		// Same as CatSleepEndTo but without checking for the "sleepidle" animation first.
		_GameData.GetComponent<AnimationController>().play("endsleep");
		effect_sleep_close();
		if (_GameRoot.Find("MainUI/SleepBG").gameObject.activeSelf)
		{
			_GameRoot.Find("MainUI/SleepBG").gameObject.SetActive(false);
			_GameData.GetComponent<AudioController>().PlayGameSound(7);
		}
		Invoke("endSleepNo", 8f);
	}

	public void ReadyPlayBall()
	{
		// Hides cat_body and enables the cat's own collider for the ball game. The ball starts
		// small at its rest point with its collider and spin off.
		box.GetComponent<Collider>().enabled = true;
		box.transform.Find("cat_body").gameObject.SetActive(false);
		ball.gameObject.SetActive(true);
		ball.transform.position = new Vector3(-0.28f, 0.3f, 0.6f);
		play_next_position = new Vector3(-0.28f, 0.3f, 0.6f);
		// The ball stays untouchable until step 2 calls cantouchball.
		ball.gameObject.GetComponent<Collider>().enabled = false;
		ball.gameObject.GetComponent<ballrotate>().enabled = false;
		ball.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
	}

	private void cantouchball()
	{
		ball.gameObject.GetComponent<Collider>().enabled = true;
	}

	private void BallEffectOpen()
	{
		ball.transform.Find("finish_ball").gameObject.SetActive(true);
		_GameData.GetComponent<AudioController>().PlayGameSound(0);
	}

	private void BallEffectClose()
	{
		ball.transform.Find("finish_ball").gameObject.SetActive(false);
	}

	public void EndPlayBall()
	{
		// Step 4 with cat_round true makes the cat turn and walk back to the room centre before
		// ResetPlayBall ends the game.
		box.GetComponent<Collider>().enabled = false;
		box.transform.Find("cat_body").gameObject.SetActive(true);
		CatAnimaStep = 4;
		CatTouchBall = 0;
		cat_moving = false;
		play_games = false;
		cat_round = true;
		ball.gameObject.SetActive(false);
		tarPosition = box.transform.position;
		// ToyId is still 1 here, so the ball game's own Res.ToyInfos entry is added.
		gameroot.value_change(gameroot.Cat_Play_Value, gameroot.Cat_Play_Value + Res.ToyInfos[ToyId].Hunger, 1);
		_GameData.GetComponent<AnimationController>().play("run 0");
		print("结束打球后");
	}

	public void EndCaiBall()
	{
		// The value is added before ToyId is overwritten, so the entry used is the one for the
		// finished toy. Setting ToyId to 1 and step 4 then reuses the ball game's walk home and
		// reset.
		gameroot.value_change(gameroot.Cat_Play_Value, gameroot.Cat_Play_Value + Res.ToyInfos[ToyId].Hunger, 1);
		ToyId = 1;
		CatAnimaStep = 4;
		CatStateAnima = 1;
		cat_moving = false;
		play_games = false;
		cat_round = true;
		tarPosition = box.transform.position;
		_GameData.GetComponent<AnimationController>().play("run 0");
		print("结束打球后");
	}

	public void EndSwing()
	{
		// Ends directly in idle without a walk back, since cat_round is cleared and ismoving is
		// false.
		gameroot.value_change(gameroot.Cat_Play_Value, gameroot.Cat_Play_Value + Res.ToyInfos[ToyId].Hunger, 1);
		ToyId = 0;
		CatAnimaStep = 0;
		CatStateAnima = 0;
		ismoving = false;
		cat_moving = false;
		play_games = false;
		cat_round = false;
		_GameData.GetComponent<AnimationController>().play("idle0");
	}

	private void ResetPlayBall()
	{
		// Final step of the ball game. ToyId returns to 0 so later room-4 visits start from no
		// toy.
		CatStateAnima = 0;
		CatAnimaStep = 0;
		cat_moving = false;
		play_games = false;
		cat_round = true;
		_GameData.GetComponent<AnimationController>().play("idle0");
		ToyId = 0;
	}

	public void touchball()
	{
		// Each touch adds one to CatTouchBall and flashes the ball effect from 0.4 s to 1 s.
		box.transform.rotation = new Quaternion(0f, 0f, 0f, box.transform.rotation.w);
		_GameData.GetComponent<AnimationController>().play("ballup");
		CatTouchBall++;
		cat_turn = true;
		Invoke("BallEffectOpen", 0.4f);
		Invoke("BallEffectClose", 1f);
		// During the tutorial step stored as 12 the game ends after 6 touches, otherwise after 12.
		// EndPlayBall runs 0.6 s later.
		if (CryptoPrefs.GetInt("cat1_newplay_step", 0) == 12)
		{
			if (CatTouchBall >= 6)
			{
				Invoke("EndPlayBall", 0.6f);
			}
		}
		else if (CatTouchBall >= 12)
		{
			Invoke("EndPlayBall", 0.6f);
		}
	}

	private void fishdownwater()
	{
		_GameData.GetComponent<AudioController>().PlayGameSound(9);
	}

	private void Update()
	{
		// Room activity. The want and fly markers are hidden every frame while it runs.
		if (CatStateAnima == 1)
		{
			MainGame.transform.Find("AllGameObject/Cat/catwant").gameObject.SetActive(false);
			MainGame.transform.Find("AllGameObject/Cat/cangying").gameObject.SetActive(false);
			if (CatAnimaStep == 0)
			{
				// Eating waits for the cat to be idle before it starts. eatfoodtype 0 eats from
				// the bowl after 2.5 s, any other type eats bigfood pieces after 2 s.
				if (gameroot.roomid == 1)
				{
					if (_GameData.GetComponent<AnimationController>().isIdle())
					{
						_GameData.GetComponent<AnimationController>().play("eatting");
						MainGame.transform.Find("AllGameObject/Cat/cangying").gameObject.SetActive(false);
						CatAnimaStep = 1;
						if (eatfoodtype == 0)
						{
							Invoke("eattingfood", 2.5f);
						}
						else
						{
							Invoke("eattingother", 2f);
						}
					}
				}
				else if (gameroot.roomid == 0)
				{
					// Sofa. The cat jumps up once idle, and the body collider object is hidden
					// until endStateAnima.
					if (_GameData.GetComponent<AnimationController>().isIdle())
					{
						_GameData.GetComponent<AnimationController>().play("jumpup");
						CatAnimaStep = 1;
						box.transform.Find("cat_body").gameObject.SetActive(false);
					}
				}
				else if (gameroot.roomid == 2)
				{
					// Sleep starts without waiting for idle, and the step moves on in the same
					// frame.
					_GameRoot.Find("MainUI/SleepBG").gameObject.SetActive(true);
					_GameData.GetComponent<AnimationController>().play("jumpbed");
					CatAnimaStep = 1;
				}
				else if (gameroot.roomid == 3)
				{
					// Timeline from this frame: door closes at 3.6 s, and at 8 s the door opens
					// and GoToShit runs. The step-1 branch then waits 15 s to reach step 2.
					_GameData.GetComponent<AnimationController>().play("gotowc");
					Invoke("finishwc", 8f);
					Invoke("toshitclose", 3.6f);
					Invoke("toshitopen", 8f);
					CatAnimaStep = 1;
				}
				else if (gameroot.roomid == 4)
				{
					if (ToyId == 1)
					{
						// Unity's Vector3 equality treats positions within about 1e-5 as equal, so
						// this needs the cat to be right on the play spot.
						if (box.transform.position == new Vector3(0f, 0f, -1.5f))
						{
							cat_moving = false;
							cat_round = true;
							CatAnimaStep = 1;
							return;
						}
						setTarPosition(new Vector3(0.001f, 0f, -1.5f));
						// Runs every frame of the walk to the play spot, so the ball stays reset
						// at its start point until the cat arrives.
						ReadyPlayBall();
					}
					else
					{
						// Arrival at the room centre also squares the cat to identity rotation and
						// clears cat_round, so step 1 passes straight to step 2.
						if (box.transform.position == new Vector3(0f, 0f, 0f))
						{
							cat_moving = false;
							cat_round = false;
							box.transform.rotation = Quaternion.identity;
							CatAnimaStep = 1;
							return;
						}
						setTarPosition(new Vector3(0f, 0f, 0f));
					}
					// Same turn-then-walk pattern as the free state, but arrival moves on to step
					// 1.
					if (ismoving)
					{
						if (cat_round)
						{
							turntorun = false;
							CameraRotateToLookAt(tarPosition, 150f);
						}
						else if (tarPosition.x != box.transform.position.x || tarPosition.z != box.transform.position.z)
						{
							box.transform.position = Vector3.MoveTowards(box.transform.position, tarPosition, 0.01f);
							float distance = (box.transform.position - tarPosition).magnitude;
							// The distance is never negative, so only the upper bound matters:
							// within 0.3 the cat snaps onto the target. This also makes the exact
							// position check above succeed.
							if (distance > -0.3f && distance < 0.3f)
							{
								box.transform.position = tarPosition;
							}
							if (turntorun)
							{
								_GameData.GetComponent<AnimationController>().play("run 0");
								turntorun = false;
								print("开始奔跑~————————");
							}
						}
						else if (cat_moving && _GameData.GetComponent<AnimationController>().isplaying("run 0"))
						{
							_GameData.GetComponent<AnimationController>().play("idle0");
							cat_moving = false;
							ismoving = false;
							cat_round = true;
							CatAnimaStep = 1;
						}
					}
				}
			}
			else if (CatAnimaStep == 1)
			{
				// Schedules the end of eating and parks at step 10 so the schedule is made only
				// once.
				if (gameroot.roomid == 1)
				{
					Invoke("eattingend", 12f);
					CatAnimaStep = 10;
				}
				else if (gameroot.roomid == 0)
				{
					// While the sofa animation plays, a tap on the "jumpdown" collider gets the
					// cat down, and the fish can still be tapped for its reward.
					if (_GameData.GetComponent<AnimationController>().isAnimaType("sofa") && Input.GetMouseButtonDown(0))
					{
						ray = Camera.main.ScreenPointToRay(Input.mousePosition);
						if (Physics.Raycast(ray, out hit, float.PositiveInfinity))
						{
							if (hit.collider.name == "jumpdown")
							{
								_GameData.GetComponent<AnimationController>().play("jumpdown");
								Invoke("endStateAnima", 1.5f);
							}
							else if (hit.collider.name == "Fish_Animation")
							{
								Animator fishAnimator = MainGame.transform.Find("AllGameObject/living_room/keting/Fish_Animation").GetComponent<Animator>();
								// A tap during the jump animation is ignored, so the reward is not
								// granted twice for one jump.
								if (fishAnimator.GetCurrentAnimatorStateInfo(0).IsName("jump"))
								{
									return;
								}
								fishAnimator.Play("jump");
								_GameData.GetComponent<AudioController>().PlayGameSound(2);
								Invoke("fishdownwater", 0.8f);
								gameroot.GotFishReward();
							}
						}
					}
				}
				else if (gameroot.roomid == 2)
				{
					// After 7 s the sleep effect appears and waitamoment moves to step 2, where
					// wake-up taps are read.
					Invoke("waitamoment", 7f);
					Invoke("effect_sleep", 7f);
					CatAnimaStep = 10;
				}
				else if (gameroot.roomid == 3)
				{
					// Step 3 has no litter-box branch, so the cat waits there until waitamoment
					// sets step 2.
					Invoke("waitamoment", 15f);
					CatAnimaStep = 3;
				}
				else if (gameroot.roomid == 4)
				{
					// The ball game faces straight down +z toward the far wall at once. Other toys
					// turn toward that direction gradually and move on only after the turn ends.
					if (ToyId == 1)
					{
						box.transform.LookAt(new Vector3(0f, 0f, 30f));
						cat_round = false;
						CatAnimaStep = 2;
					}
					else
					{
						CameraRotateToLookAt(new Vector3(box.transform.position.x, box.transform.position.y, 30f), 150f);
						if (!cat_round)
						{
							CatAnimaStep = 2;
						}
					}
				}
			}
			else if (CatAnimaStep == 2)
			{
				// Litter-box visit ends here. The door is closed and the cat is released to free
				// taps.
				if (gameroot.roomid == 3)
				{
					toshitclose();
					CatStateAnima = 0;
					CatAnimaStep = 0;
					_GameData.GetComponent<AnimationController>().special_state = 0;
				}
				else if (gameroot.roomid == 4)
				{
					if (ToyId == 1)
					{
						cantouchball();
						CatAnimaStep = 3;
					}
					else
					{
						turncattotoy();
						CatAnimaStep = 3;
					}
				}
				// Taps are still read at step 2, after the room-specific step above.
				if (Input.GetMouseButtonDown(0))
				{
					ray = Camera.main.ScreenPointToRay(Input.mousePosition);
					if (Physics.Raycast(ray, out hit, float.PositiveInfinity))
					{
						if (gameroot.roomid == 0)
						{
							if (hit.collider.name == "jumpdown")
							{
								_GameData.GetComponent<AnimationController>().play("jumpdown");
								Invoke("endStateAnima", 1.5f);
							}
						}
						else if (gameroot.roomid == 2)
						{
							// Layer 5 is Unity's built-in UI layer, so hits on UI objects are
							// ignored here.
							if (hit.collider.gameObject.layer == 5)
							{
								print("layer====5");
								return;
							}
							if (hit.collider.name == "sleep_lighting")
							{
								// Below 20 sleep value the cat refuses to get up. The background
								// is cleared now and restored 3 s later by CatNotToStand, and a
								// hint panel shows instead.
								if (_GameData.GetComponent<GameRoot>().Cat_Sleep_Value < 20)
								{
									_GameData.GetComponent<AnimationController>().play("nogetup");
									if (_GameRoot.Find("MainUI/SleepBG").gameObject.activeSelf)
									{
										_GameRoot.Find("MainUI/SleepBG").gameObject.SetActive(false);
										_GameData.GetComponent<AudioController>().PlayGameSound(7);
										Invoke("CatNotToStand", 3f);
									}
									_GameRoot.Find("Hint").gameObject.SetActive(true);
									// The hint text depends on the stored cat id: 0 and 1 have
									// their own texts, and any other id uses the third.
									if (CryptoPrefs.GetInt("player_cat1_catid", 0) == 0)
									{
										_GameRoot.Find("Hint/wantplay/Text").GetComponent<Text>().text = "露娜累了";
									}
									else if (CryptoPrefs.GetInt("player_cat1_catid", 0) == 1)
									{
										_GameRoot.Find("Hint/wantplay/Text").GetComponent<Text>().text = "珍妮累了";
									}
									else
									{
										_GameRoot.Find("Hint/wantplay/Text").GetComponent<Text>().text = "瑞克累了";
									}
									_GameRoot.Find("Hint/wantplay/Text2").GetComponent<Text>().text = "来一瓶能量药水吧！";
									return;
								}
								CatSleepEndTo();
							}
						}
					}
				}
			}
			else if (CatAnimaStep == 3)
			{
				// Only the ball game uses step 3. Other toys wait there until cattotoyend.
				if (gameroot.roomid == 4 && ToyId == 1)
				{
					if (Input.GetMouseButtonDown(0))
					{
						ray = Camera.main.ScreenPointToRay(Input.mousePosition);
						// The ball can be hit back only while it is past the middle, at z above 0.
						if (Physics.Raycast(ray, out hit, float.PositiveInfinity) && hit.collider.name == "ball" && ball.transform.position.z > 0f)
						{
							setBallPosition();
							ismoving = true;
							cat_round = true;
							cat_moving = true;
							idletoturn = false;
							turntorun = true;
						}
					}
					// The ball keeps flying every frame whether or not the cat is moving.
					ball_path();
					if (ismoving)
					{
						if (cat_round)
						{
							turntorun = false;
							CameraRotateToLookAt(play_cat_position, 150f);
						}
						else if (play_cat_position.x != box.transform.position.x || play_cat_position.z != box.transform.position.z)
						{
							box.transform.position = Vector3.MoveTowards(box.transform.position, play_cat_position, 0.01f);
							float distance = (box.transform.position - play_cat_position).magnitude;
							if (distance > -0.2f && distance < 0.2f)
							{
								box.transform.position = play_cat_position;
							}
							if (turntorun)
							{
								_GameData.GetComponent<AnimationController>().play("run 0");
								turntorun = false;
								print("开始奔跑~————————");
							}
						}
						else if (cat_moving && _GameData.GetComponent<AnimationController>().isplaying("run 0"))
						{
							_GameData.GetComponent<AnimationController>().play("idle0");
							cat_moving = false;
							ismoving = false;
							cat_round = true;
						}
					}
					// A ball that gets past z 1.4 ends the game the same way as reaching the touch
					// count.
					if (ball.transform.position.z > 1.4f)
					{
						EndPlayBall();
					}
				}
			}
			else if (CatAnimaStep == 4)
			{
				// Walk back to the room centre after the ball game. Arrival, found either by the
				// position check or by the run animation ending, moves to step 5.
				if (gameroot.roomid == 4 && ToyId == 1)
				{
					if (box.transform.position == new Vector3(0f, 0f, 0f))
					{
						cat_moving = false;
						cat_round = true;
						CatAnimaStep = 5;
						return;
					}
					setTarPosition(new Vector3(0f, 0f, 0f));
					if (cat_round)
					{
						turntorun = false;
						CameraRotateToLookAt(tarPosition, 150f);
					}
					else if (tarPosition.x != box.transform.position.x || tarPosition.z != box.transform.position.z)
					{
						box.transform.position = Vector3.MoveTowards(box.transform.position, tarPosition, 0.01f);
						float distance = (box.transform.position - tarPosition).magnitude;
						if (distance > -0.3f && distance < 0.3f)
						{
							box.transform.position = tarPosition;
						}
						if (turntorun)
						{
							_GameData.GetComponent<AnimationController>().play("run 0");
							turntorun = false;
							print("开始奔跑~————————");
						}
					}
					else if (cat_moving && _GameData.GetComponent<AnimationController>().isplaying("run 0"))
					{
						_GameData.GetComponent<AnimationController>().play("idle0");
						cat_moving = false;
						ismoving = false;
						cat_round = true;
						CatAnimaStep = 5;
					}
				}
			}
			else if (CatAnimaStep == 5 && gameroot.roomid == 4 && ToyId == 1)
			{
				box.transform.LookAt(new Vector3(0f, 0f, 1f));
				ResetPlayBall();
			}
		}
		else if (CatStateAnima == 311)
		{
			// Gift box in state 311 accepts a tap only at step 0. The box animation must be idle
			// for the tap to count, so repeated taps during it only play sound 3.
			if (CatAnimaStep == 0 && Input.GetMouseButtonDown(0))
			{
				ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				if (Physics.Raycast(ray, out hit, float.PositiveInfinity) && hit.collider.name == "GiftBox")
				{
					Animator giftBoxAnimator = MainGame.transform.Find("AllGameObject/GiftBoxEffect/liwuhe").GetComponent<Animator>();
					AnimatorStateInfo giftBoxState = giftBoxAnimator.GetCurrentAnimatorStateInfo(0);
					_GameData.GetComponent<AudioController>().PlayGameSound(3);
					if (giftBoxState.IsName("giftboxidle"))
					{
						giftBoxAnimator.Play("giftboxtouch");
						_GameData.GetComponent<AudioController>().PlayGameSound(32);
						Invoke("showtimerewardeffect", 1f);
						CatAnimaStep = 11;
					}
				}
			}
			// The popup is scheduled only in room 0. In another room the step stays at 11 until
			// the room changes.
			if (CatAnimaStep == 11 && gameroot.roomid == 0)
			{
				Invoke("ShowChristmasUI", 1.8f);
				CatAnimaStep = 12;
			}
		}
		else if (CatStateAnima == 11)
		{
			// Unlike state 311, taps here are not limited to step 0. The idle check on the box
			// keeps a second tap from restarting it.
			if (gameroot.roomid == 0 && Input.GetMouseButtonDown(0))
			{
				ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				if (Physics.Raycast(ray, out hit, float.PositiveInfinity) && hit.collider.name == "GiftBox")
				{
					Animator giftBoxAnimator = MainGame.transform.Find("AllGameObject/GiftBoxEffect/liwuhe").GetComponent<Animator>();
					AnimatorStateInfo giftBoxState = giftBoxAnimator.GetCurrentAnimatorStateInfo(0);
					_GameData.GetComponent<AudioController>().PlayGameSound(3);
					if (giftBoxState.IsName("giftboxidle"))
					{
						giftBoxAnimator.Play("giftboxtouch");
						_GameData.GetComponent<AudioController>().PlayGameSound(32);
						Invoke("showtimerewardeffect", 1f);
						CatAnimaStep = 11;
					}
				}
			}
			if (CatAnimaStep == 11 && gameroot.roomid == 0)
			{
				Invoke("showtimegotpropeffect", 1.8f);
				CatAnimaStep = 12;
			}
		}
		else if (CatStateAnima == 30)
		{
			// Bathing taps count only when gameroot.roomid is 30 and the hit is "Cat_Bathe".
			if (gameroot.roomid == 30 && Input.GetMouseButtonDown(0))
			{
				ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				if (Physics.Raycast(ray, out hit, float.PositiveInfinity) && hit.collider.name == "Cat_Bathe")
				{
					if (gameroot.PaoPaoHead > 0)
					{
						batheTap = DateTime.Now;
						// A double tap within 300 ms clears the head foam. lastBatheTap keeps the time of
						// the previous tap even when the gap is longer, so each tap starts a new
						// window.
						if (batheTap - lastBatheTap < new TimeSpan(0, 0, 0, 0, 300))
						{
							_GameData.GetComponent<AnimationController>().play("ClearPaoPao");
							Invoke("ClearHeadPaoPao", 2.2f);
						}
						lastBatheTap = batheTap;
					}
					else
					{
						_GameData.GetComponent<AnimationController>().play("bathetouch");
					}
				}
			}
		}
		else if (CatStateAnima == 104)
		{
			// Any tap on the swing floor collider asks GameRoot to end the swing.
			if (gameroot.roomid == 4 && Input.GetMouseButtonDown(0))
			{
				ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				cat_round = true;
				if (Physics.Raycast(ray, out hit, float.PositiveInfinity) && hit.collider.name == "Plane")
				{
					gameroot.EndSwingBtn();
				}
			}
		}
		else if (CatStateAnima == 0)
		{
			// cat_round is set on every click, so a walk that follows always begins with a turn.
			if (Input.GetMouseButtonDown(0))
			{
				ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				cat_round = true;
				if (Physics.Raycast(ray, out hit, float.PositiveInfinity))
				{
					switch (hit.collider.name)
					{
					case "shuilongtou":
						// The tap toggles the tap water. Turning it on also starts a watching
						// animation and moves to state 103.
						if (gameroot.wc_water_uv.gameObject.activeSelf)
						{
							gameroot.wc_water_uv.gameObject.SetActive(false);
						}
						else
						{
							gameroot.wc_water_uv.gameObject.SetActive(true);
							_GameData.GetComponent<AnimationController>().play("WatchLongTou");
							CatStateAnima = 103;
						}
						break;
					case "yupen":
						// Several cases refuse with "nottoeat" while Cat_Shit_Value is under 20.
						// EndSpecialState clears the special animation state 4 s later.
						if (_GameData.GetComponent<GameRoot>().Cat_Shit_Value < 20)
						{
							_GameData.GetComponent<AnimationController>().play("nottoeat");
							Invoke("EndSpecialState", 4f);
							return;
						}
						gameroot.GoToBathtub();
						MainGame.transform.Find("AllGameObject/Cat/cangying").gameObject.SetActive(false);
						ClearAllPaoPao();
						break;
					case "Plane":
						// A floor tap starts a walk to the hit point only when no ball game runs
						// and the cat is idle.
						if (!play_games && _GameData.GetComponent<AnimationController>().isIdle())
						{
							ismoving = true;
							cat_round = true;
							cat_moving = true;
							idletoturn = false;
							turntorun = true;
							setTarPosition(hit.point);
						}
						break;
					case "woshi_yigui01":
						break;
					case "ball":
						// Throws only when the ball is below z -15.5.
						if (ball.transform.position.z < -15.5f)
						{
							setBallPosition();
						}
						break;
					case "Indicator":
						gameroot.TrampolineShow();
						break;
					case "state0":
						gameroot.ManagerUI(0);
						gameroot.WaitGoToPlayRoom();
						break;
					case "state1":
						gameroot.GoToEatingRoom();
						gameroot.ShowSelectState(1);
						gameroot.ManagerUI(0);
						break;
					case "state2":
						gameroot.GoToWcRoom();
						gameroot.ShowSelectState(2);
						gameroot.ManagerUI(0);
						// Below 20 the cat is sent to the litter box at once.
						if (_GameData.GetComponent<GameRoot>().Cat_Shit_Value < 20)
						{
							_GameData.GetComponent<CatController>().PutCatToWC();
						}
						break;
					case "state3":
						gameroot.GoToWcRoom();
						gameroot.ShowSelectState(3);
						gameroot.ManagerUI(0);
						gameroot.GoToBathtub();
						MainGame.transform.Find("AllGameObject/Cat/cangying").gameObject.SetActive(false);
						_GameData.GetComponent<CatController>().ClearAllPaoPao();
						break;
					case "state4":
						gameroot.GoToSleepRoom();
						gameroot.ShowSelectState(4);
						gameroot.ManagerUI(0);
						break;
					case "shafa":
						if (CatStateAnima == 0)
						{
							if (_GameData.GetComponent<GameRoot>().Cat_Shit_Value < 20)
							{
								_GameData.GetComponent<AnimationController>().play("nottoeat");
								Invoke("EndSpecialState", 4f);
								return;
							}
							CatStateAnima = 1;
							gameroot.GotSofaReward();
						}
						break;
					case "Fish_Animation":
					{
						Animator fishAnimator = MainGame.transform.Find("AllGameObject/living_room/keting/Fish_Animation").GetComponent<Animator>();
						// Same double-reward guard as the sofa fish tap.
						if (fishAnimator.GetCurrentAnimatorStateInfo(0).IsName("jump"))
						{
							return;
						}
						fishAnimator.Play("jump");
						_GameData.GetComponent<AudioController>().PlayGameSound(2);
						Invoke("fishdownwater", 0.8f);
						gameroot.GotFishReward();
						break;
					}
					case "door":
						// The door changes rooms and leaves the free state.
						CatStateAnima = 100;
						gameroot.GoToPlayRoom();
						break;
					case "game_machines":
						gameroot.ManagerUI(12);
						_GameData.GetComponent<AudioController>().PlayGameSound(10);
						_GameData.GetComponent<AudioController>().PlayMusic(1, 1f);
						_GameData.GetComponent<GameRoot>().CloseMainAll();
						// A shown banner ad is hidden and its flag cleared before the dialog
						// opens.
						if (gameroot.IsBannerAD)
						{
							GamePay.GetInstance().HideBannerAD();
							gameroot.IsBannerAD = false;
						}
						GamePay.GetInstance().MyShowDialog();
						break;
					case "wc_door":
						// Below 90 the litter-box door toggles and the visit starts. From 90 up
						// the cat refuses.
						if (_GameData.GetComponent<GameRoot>().Cat_Shit_Value < 90)
						{
							PutCatToWC();
						}
						else
						{
							_GameData.GetComponent<AnimationController>().play("nottoeat");
						}
						break;
					case "lvflower":
					{
						Animator flowerAnimator = MainGame.transform.Find("AllGameObject/living_room/keting/lvflower").GetComponent<Animator>();
						if (flowerAnimator.GetCurrentAnimatorStateInfo(0).IsName("Flower"))
						{
							return;
						}
						flowerAnimator.Play("Flower");
						_GameData.GetComponent<AnimationController>().play("PlayFlower");
						CatStateAnima = 103;
						break;
					}
					case "maoshapen":
						if (_GameData.GetComponent<GameRoot>().Cat_Shit_Value < 90)
						{
							// Same door toggle as PutCatToWC, but the step is left as it is.
							if (!iswcdoor_move)
							{
								if (!iswcdoor_open)
								{
									OpenOrCloseWC(wc_door_open);
									iswcdoor_open = true;
								}
								else
								{
									OpenOrCloseWC(wc_door_close);
									iswcdoor_open = false;
								}
							}
							CatStateAnima = 1;
						}
						else
						{
							_GameData.GetComponent<AnimationController>().play("nottoeat");
						}
						break;
					case "IceUpDoor":
						opendoors.OpenIceUpDoor();
						break;
					case "IceDownDoor":
						opendoors.OpenIceDownDoor();
						break;
					case "GoToJigsaw":
						_GameData.GetComponent<JigsawManager>().ShowJigsaw();
						break;
					case "woshi_chuang":
						ToBedPlay();
						break;
					case "sleep_lighting":
						// Below 20 the cat refuses. Above 99 sleep value it only flashes the sleep
						// background for 0.5 s and refuses. Any value from 20 to 99 starts sleep.
						if (_GameData.GetComponent<GameRoot>().Cat_Shit_Value < 20)
						{
							_GameData.GetComponent<AnimationController>().play("nottoeat");
							return;
						}
						if (_GameData.GetComponent<GameRoot>().Cat_Sleep_Value > 99)
						{
							if (_GameData.GetComponent<AnimationController>().isIdle())
							{
								_GameRoot.Find("MainUI/SleepBG").gameObject.SetActive(true);
								_GameData.GetComponent<AudioController>().PlayGameSound(7);
								Invoke("SleepBgClose", 0.5f);
							}
						}
						else
						{
							CatStateAnima = 1;
							// Every current task is told that event 4 happened. Each TaskItem
							// decides whether that completes it.
							for (int m = 0; m < gameroot.cur_tasks.Count; m++)
							{
								gameroot.cur_tasks[m].GetComponent<TaskItem>().IsFinish(4);
							}
							gameroot.catrest(2);
							_GameData.GetComponent<AudioController>().PlayGameSound(7);
						}
						break;
					case "BrowBox":
						// All body-part touches below follow one rule: not while walking, not
						// while Cat_Shit_Value is under 20, and only from idle. Each plays its own
						// animation and reports task event 6 to every current task.
						if (!cat_moving)
						{
							if (gameroot.Cat_Shit_Value < 20)
							{
								return;
							}
							if (_GameData.GetComponent<AnimationController>().isIdle())
							{
								_GameData.GetComponent<AnimationController>().play("touchhead");
								for (int i = 0; i < gameroot.cur_tasks.Count; i++)
								{
									gameroot.cur_tasks[i].GetComponent<TaskItem>().IsFinish(6);
								}
							}
						}
						break;
					case "EyeBox":
						if (!cat_moving)
						{
							if (gameroot.Cat_Shit_Value < 20)
							{
								return;
							}
							if (_GameData.GetComponent<AnimationController>().isIdle())
							{
								_GameData.GetComponent<AnimationController>().play("TouchEye");
								for (int k = 0; k < gameroot.cur_tasks.Count; k++)
								{
									gameroot.cur_tasks[k].GetComponent<TaskItem>().IsFinish(6);
								}
							}
						}
						break;
					case "LeftEarBox":
						if (!cat_moving)
						{
							if (gameroot.Cat_Shit_Value < 20)
							{
								return;
							}
							if (_GameData.GetComponent<AnimationController>().isIdle())
							{
								_GameData.GetComponent<AnimationController>().play("TouchLeftEar");
								for (int l = 0; l < gameroot.cur_tasks.Count; l++)
								{
									gameroot.cur_tasks[l].GetComponent<TaskItem>().IsFinish(6);
								}
							}
						}
						break;
					case "RightEarBox":
						if (!cat_moving)
						{
							if (gameroot.Cat_Shit_Value < 20)
							{
								return;
							}
							if (_GameData.GetComponent<AnimationController>().isIdle())
							{
								_GameData.GetComponent<AnimationController>().play("TouchRightEar");
								for (int n = 0; n < gameroot.cur_tasks.Count; n++)
								{
									gameroot.cur_tasks[n].GetComponent<TaskItem>().IsFinish(6);
								}
							}
						}
						break;
					case "BeardBox":
						if (!cat_moving)
						{
							if (gameroot.Cat_Shit_Value < 20)
							{
								return;
							}
							if (_GameData.GetComponent<AnimationController>().isIdle())
							{
								_GameData.GetComponent<AnimationController>().play("TouchBrow");
								for (int j = 0; j < gameroot.cur_tasks.Count; j++)
								{
									gameroot.cur_tasks[j].GetComponent<TaskItem>().IsFinish(6);
								}
							}
						}
						break;
					case "LeftHandBox":
						if (!cat_moving)
						{
							if (gameroot.Cat_Shit_Value < 20)
							{
								return;
							}
							if (_GameData.GetComponent<AnimationController>().isIdle())
							{
								_GameData.GetComponent<AnimationController>().play("TouchLeftFoot");
								for (int i = 0; i < gameroot.cur_tasks.Count; i++)
								{
									gameroot.cur_tasks[i].GetComponent<TaskItem>().IsFinish(6);
								}
							}
						}
						break;
					case "RightHandBox":
						if (!cat_moving)
						{
							if (gameroot.Cat_Shit_Value < 20)
							{
								return;
							}
							if (_GameData.GetComponent<AnimationController>().isIdle())
							{
								_GameData.GetComponent<AnimationController>().play("TouchRightFoot");
								for (int i = 0; i < gameroot.cur_tasks.Count; i++)
								{
									gameroot.cur_tasks[i].GetComponent<TaskItem>().IsFinish(6);
								}
							}
						}
						break;
					case "cat_tail":
						if (!cat_moving)
						{
							if (gameroot.Cat_Shit_Value < 20)
							{
								return;
							}
							if (_GameData.GetComponent<AnimationController>().isIdle())
							{
								_GameData.GetComponent<AnimationController>().play("touchtail");
								for (int i = 0; i < gameroot.cur_tasks.Count; i++)
								{
									gameroot.cur_tasks[i].GetComponent<TaskItem>().IsFinish(6);
								}
							}
						}
						break;
					case "cat_body":
						if (!cat_moving)
						{
							if (gameroot.Cat_Shit_Value < 20)
							{
								return;
							}
							if (_GameData.GetComponent<AnimationController>().isIdle())
							{
								_GameData.GetComponent<AnimationController>().play("touchbody");
								for (int i = 0; i < gameroot.cur_tasks.Count; i++)
								{
									gameroot.cur_tasks[i].GetComponent<TaskItem>().IsFinish(6);
								}
							}
						}
						break;
					case "tv_keting":
						// No restart while the TV state is already on.
						if (_GameData.GetComponent<AnimationController>().isStateOn("WatchTV"))
						{
							return;
						}
						_GameData.GetComponent<AnimationController>().play("WatchTV");
						CatStateAnima = 103;
						break;
					case "bingjilinji":
					{
						Animator iceCreamAnimator = MainGame.transform.Find("AllGameObject/eat_room/chufang/bingjilinji").GetComponent<Animator>();
						iceCreamAnimator.Play("CreatIceCream");
						_GameData.GetComponent<AudioController>().PlayGameSound(22);
						break;
					}
					case "zhazhiji":
					{
						CatStateAnima = 103;
						Animator juicerAnimator = MainGame.transform.Find("AllGameObject/eat_room/chufang/zhazhiji").GetComponent<Animator>();
						_GameData.GetComponent<AudioController>().PlayGameSound(27);
						juicerAnimator.Play("Take 001");
						_GameData.GetComponent<AnimationController>().play("LookZha");
						break;
					}
					case "weibolu":
						if (_GameData.GetComponent<AnimationController>().isStateOn("WatchWeibo"))
						{
							return;
						}
						_GameData.GetComponent<AnimationController>().play("WatchWeibo");
						CatStateAnima = 103;
						break;
					case "naozhong":
						gameroot.NaoZhongDing();
						break;
					}
				}
			}
			// Free-state ball game. Each frame the ball follows its arc and the cat slides toward
			// its catch spot without turning.
			if (play_games)
			{
				ball_path();
				box.transform.position = Vector3.MoveTowards(box.transform.position, play_cat_position, 0.01f);
			}
			else if (ismoving)
			{
				if (cat_round)
				{
					turntorun = false;
					CameraRotateToLookAt(tarPosition, 150f);
				}
				else if (tarPosition.x != box.transform.position.x || tarPosition.z != box.transform.position.z)
				{
					box.transform.position = Vector3.MoveTowards(box.transform.position, tarPosition, 0.01f);
					float distance = (box.transform.position - tarPosition).magnitude;
					// The free walk snaps within 0.2. The sofa-room walks use 0.3. At 0.01 per
					// frame a cat 0.19 away skips its last 19 frames.
					if (distance > -0.2f && distance < 0.2f)
					{
						box.transform.position = tarPosition;
					}
					if (turntorun)
					{
						_GameData.GetComponent<AnimationController>().play("run 0");
						turntorun = false;
						print("开始奔跑~————————");
					}
				}
				else if (cat_moving && _GameData.GetComponent<AnimationController>().isplaying("run 0"))
				{
					_GameData.GetComponent<AnimationController>().play("idle0");
					cat_moving = false;
					ismoving = false;
				}
			}
		}
		// Runs after every state so the litter-box door finishes sliding even when the cat leaves
		// that room state. At 60 fps it moves 6 units per second.
		if (iswcdoor_move)
		{
			wc_door.transform.position = Vector3.MoveTowards(wc_door.transform.position, wc_door_newposition.position, 0.1f);
			if (wc_door.transform.position == wc_door_newposition.position)
			{
				iswcdoor_move = false;
			}
		}
	}

	private void ball_path()
	{
		// The arc centre is the midpoint between ball and landing point, dropped 3 units. From
		// (-0.28, 0.3, 0.6) to (-0.6, 0.25, -2) the centre is (-0.44, -2.725, -0.7), so the path
		// bows upward.
		Vector3 arcCentre = (ball.transform.position + play_next_position) * 0.5f;
		arcCentre -= new Vector3(0f, 3f, 0f);
		Vector3 from = ball.transform.position - arcCentre;
		Vector3 to = play_next_position - arcCentre;
		// Slerp rotates the offset from the centre only a fraction Time.deltaTime * 0.8 of the way
		// each frame, about 1.3% at 60 fps. The ball therefore slows as it nears the landing point
		// and never quite reaches it.
		ball.transform.position = Vector3.Slerp(from, to, Time.deltaTime * 0.8f);
		ball.transform.position += arcCentre;
	}

	private void CameraRotateToLookAt(Vector3 target, float rotateSpeed)
	{
		// The cross product's y part is the distance times the sine of the turn angle when both
		// vectors are level. With the target 2 units away, the ±0.4 band in the test below means
		// within about 11.5 degrees. The dot product being positive rules out facing away.
		Vector3 axis = Vector3.Cross(box.transform.forward, target - box.transform.position);
		float facing = Vector3.Dot(box.transform.forward, target - box.transform.position);
		box.transform.Rotate(axis, Time.deltaTime * rotateSpeed, Space.Self);
		lookattime += 1f * Time.deltaTime;
		// Once close enough the cat snaps exactly onto the target, ends the turn and asks the walk
		// to start running.
		if (axis.y < 0.4f && axis.y > -0.4f && facing > 0f)
		{
			box.transform.LookAt(target);
			cat_round = false;
			turntorun = true;
			lookattime = 0f;
		}
		else if (cat_round && !idletoturn)
		{
			if (_GameData.GetComponent<AnimationController>().isIdle())
			{
				_GameData.GetComponent<AnimationController>().play("run 0");
				turntorun = true;
				print("结束打球后");
			}
			idletoturn = true;
		}
		// Fallback for turns that never pass the angle test. After 3 s of accumulated turning the
		// cat snaps to face the target.
		if (lookattime > 3f)
		{
			box.transform.LookAt(target);
			cat_round = false;
			turntorun = true;
			lookattime = 0f;
		}
	}

	private void ClearHeadPaoPao()
	{
		// Every child of PaoPao must carry a bathepaomo component. Only the head foam is cleared
		// here.
		foreach (Transform bubble in PaoPao.transform)
		{
			bubble.gameObject.GetComponent<bathepaomo>().ClearPaoPao();
		}
	}

	public void ClearAllPaoPao()
	{
		// Removes foam from both foam groups. Each child needs a bathepaomo component.
		foreach (Transform bubble in PaoPao.transform)
		{
			bubble.gameObject.GetComponent<bathepaomo>().DestroyPaoPao();
		}
		foreach (Transform bubble in PaoPao1.transform)
		{
			bubble.gameObject.GetComponent<bathepaomo>().DestroyPaoPao();
		}
	}

	public void TouchGiftBox()
	{
		// Same gift-box tap handling as in Update, for callers outside the raycast path.
		Animator giftBoxAnimator = MainGame.transform.Find("AllGameObject/GiftBoxEffect/liwuhe").GetComponent<Animator>();
		AnimatorStateInfo giftBoxState = giftBoxAnimator.GetCurrentAnimatorStateInfo(0);
		_GameData.GetComponent<AudioController>().PlayGameSound(3);
		if (giftBoxState.IsName("giftboxidle"))
		{
			giftBoxAnimator.Play("giftboxtouch");
			_GameData.GetComponent<AudioController>().PlayGameSound(32);
			Invoke("showtimerewardeffect", 1f);
			CatAnimaStep = 11;
		}
	}

	private void ToBedPlay()
	{
		// Works only from free taps with Cat_Shit_Value of at least 20, and each call alternates
		// between the two bed animations.
		if (CatStateAnima == 0 && gameroot.Cat_Shit_Value >= 20)
		{
			CatStateAnima = 103;
			if (bedplayid == 0)
			{
				_GameData.GetComponent<AnimationController>().play("Action75");
				Animator quiltAnimator = GameObject.Find("MainGame").transform.Find("AllGameObject/sleep_room/woshi/2DCat_woshi_beizi1").GetComponent<Animator>();
				// Restarts the pillow clip from its first frame and applies it immediately, as for
				// the toy animations.
				quiltAnimator.Play("zhentou", -1, 0f);
				quiltAnimator.Update(0f);
				bedplayid = 1;
			}
			else
			{
				_GameData.GetComponent<AnimationController>().play("Action76");
				bedplayid = 0;
			}
		}
	}
}
