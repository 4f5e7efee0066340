/*
 * Hooks for the cat model. Most public methods take no arguments and each plays one numbered cat
 * sound through the AudioController on the GameData object. Others toggle scene objects found by
 * path under MainGame, restart prop Animators, move CatController's box per room, or dress the
 * cat. OnLoadCloth reads the five saved slots cat1_clothon_1 to 5 from CryptoPrefs, where -1 means
 * nothing worn, and passes each to a Ctr method that treats id 20 as none. Start caches GameData,
 * so methods using catcon or _GameData need Start to have run first.
 */
using UnityEngine;
using System.Collections.Generic;

public class playball : MonoBehaviour {
	CatController catcon;
	GameObject _GameData;
	
	/// <summary>
	/// Indexed by hat id; each entry needs a SkinnedMeshRenderer, because HatsCtr retextures it.
	/// </summary>
	public List<GameObject> Hats;
	/// <summary>
	/// A single shirt mesh: ShirtsCtr swaps its texture rather than choosing among objects, unlike
	/// Hats and Glasses.
	/// </summary>
	public GameObject Shirts;
	/// <summary>
	/// Indexed by glasses id; each entry needs children named Glasses_1 and Glasses_2 with
	/// SkinnedMeshRenderers, and both get the same texture.
	/// </summary>
	public List<GameObject> Glasses;
	public GameObject Necklaces;
	public GameObject Shoes;
	public GameObject cat_paomo;
	public GameObject cat_papmo1;
	
	void Start () {
		// Both fields point at the same GameData object; catcon caches its CatController.
		catcon= GameObject.Find("GameData").GetComponent<CatController>();
		_GameData= GameObject.Find("GameData");
	}
	
	/// <summary>
	/// Each of the five slots follows the same rule. Example for slot 2: a stored 3 calls
	/// HatsCtr(3), which shows Hats[3] with texture FitRoom/png/Hat_3. A stored -1 calls
	/// HatsCtr(20), which hides every hat as long as Hats has 20 or fewer entries. A missing key is
	/// first written as -1, so later reads such as Action382 find it.
	/// </summary>
	public void OnLoadCloth(){
		//上衣  70-78  0-15
		if(CryptoPrefs.HasKey("cat1_clothon_1")){
			if(CryptoPrefs.GetInt("cat1_clothon_1",0)!=-1){
				ShirtsCtr(CryptoPrefs.GetInt("cat1_clothon_1",0));
			}else{
				ShirtsCtr(20);
			}
		}else{
			// Saving -1 here makes the key exist, so the default 0 in later GetInt calls is never
			// used for this slot.
			CryptoPrefs.SetInt("cat1_clothon_1",-1);
			ShirtsCtr(20);
		}
		//帽子  79-93 0-13
		if(CryptoPrefs.HasKey("cat1_clothon_2")){
			if(CryptoPrefs.GetInt("cat1_clothon_2",0)!=-1){
				HatsCtr(CryptoPrefs.GetInt("cat1_clothon_2",0));
			}else{
				HatsCtr(20);
			}
		}else{
			CryptoPrefs.SetInt("cat1_clothon_2",-1);
			HatsCtr(20);
		}
		//项链  94-100  0-5
		if(CryptoPrefs.HasKey("cat1_clothon_3")){
			if(CryptoPrefs.GetInt("cat1_clothon_3",0)!=-1){
				NecklacesCtr(CryptoPrefs.GetInt("cat1_clothon_3",0));
			}else{
				NecklacesCtr(20);
			}
		}else{
			CryptoPrefs.SetInt("cat1_clothon_3",-1);
			NecklacesCtr(20);
		}
		//眼镜  101-107  0-5
		if(CryptoPrefs.HasKey("cat1_clothon_4")){
			if(CryptoPrefs.GetInt("cat1_clothon_4",0)!=-1){
				GlassesCtr(CryptoPrefs.GetInt("cat1_clothon_4",0));
			}else{
				GlassesCtr(20);
			}
		}else{
			CryptoPrefs.SetInt("cat1_clothon_4",-1);
			GlassesCtr(20);
		}
		//鞋  108-114  0-5
		if(CryptoPrefs.HasKey("cat1_clothon_5")){
			if(CryptoPrefs.GetInt("cat1_clothon_5",0)!=-1){
				ShoesCtr(CryptoPrefs.GetInt("cat1_clothon_5",0));
			}else{
				ShoesCtr(20);
			}
		}else{
			CryptoPrefs.SetInt("cat1_clothon_5",-1);
			ShoesCtr(20);
		}
	}
	
	void OnTriggerEnter(Collider collision)
	{
		// Compares the collider's GameObject name, so only an object named exactly ball counts.
		if(collision.name=="ball")
		{
			_GameData.GetComponent<CatController>().touchball();
			// The string resolves to this class's private touchball, not CatController's; half a
			// second after the touch reaction, it calls setCatPosition.
			Invoke("touchball",0.5f);
		}
	}
	void touchball(){
		catcon.setCatPosition();
	}
	
	//动画函数 01
	public void PlayEndToIdle(){   //每个动作的收尾
		_GameData.GetComponent<CatController>().cattotoyend();
	}
	public void PlayIdle(){   //每个动作的收尾
		_GameData.GetComponent<AnimationController>().play("idle0");
	}

	public void PlayIdle1(){   //每个动作的收尾	测量后   做表情   升级界面特征  收尾    点菜单
		_GameData.GetComponent<AnimationController>().play("idle0");
		// Unlike PlayIdle, this also clears CatStateAnima, which the door code sets to 103, and
		// resets the special state.
		_GameData.GetComponent<CatController>().CatStateAnima=0;      
		_GameData.GetComponent<AnimationController>().GoToSpecialState(0);  
	}
	
	//动画函数 02 tap touch  回到idle
	public void TouchEndToIdle(){   //每个动作的收尾
		_GameData.GetComponent<AnimationController>().play("idle0");
		// Writes special_state directly instead of calling GoToSpecialState(0) as PlayIdle1 does.
		_GameData.GetComponent<AnimationController>().special_state=0;
	}
	public void CatIdleSound(){
		_GameData.GetComponent<AudioController>().PlayCatSound(20);
	}
	//action 2: press 		2  20
	public void Action2(){
		_GameData.GetComponent<AudioController>().PlayCatSound(35);
	}
	//action 3: press and Stroke-3
	public void Action3(){
		_GameData.GetComponent<AudioController>().PlayCatSound(36);
	}
	//action 4: press and Stroke-5
	public void Action4(){
		_GameData.GetComponent<AudioController>().PlayCatSound(37);
	}
	//action 5: press and Stroke-6
	public void Action5(){
		_GameData.GetComponent<AudioController>().PlayCatSound(38);
	}
	//action 6: press while Stroke-4
	public void Action6(){
		_GameData.GetComponent<AudioController>().PlayCatSound(39);
	}
	//action 10: 摆弄鱼			鱼
	public void Action10(){
		_GameData.GetComponent<AudioController>().PlayCatSound(40);
	}
	//action 10L: 摆弄鱼			鱼
	public void Action10L(){
		_GameData.GetComponent<AudioController>().PlayCatSound(78);
	}
	//action 10R: 摆弄鱼			鱼
	public void Action10R(){
		_GameData.GetComponent<AudioController>().PlayCatSound(79);
	}
	//action 11: 摆弄猫瓶子			纸
	public void Action11(){
		_GameData.GetComponent<AudioController>().PlayCatSound(41);
	}
	//action 12: 快跑超人猫 			快跑超人猫
	public void Action12(){
		_GameData.GetComponent<AudioController>().PlayCatSound(42);
	}
	//action 13: 吹泡泡糖			泡泡蛙
	public void Action13(){
		_GameData.GetComponent<AudioController>().PlayCatSound(43);
	}
	//action 14: 摆弄cd机			摆弄cd机
	public void Action14(){
		_GameData.GetComponent<AudioController>().PlayCatSound(44);
	}
	
	//ACTION 15: 撩窗帘	ACTION23: 撩窗帘(Plus)		分开
	public void Action15(){
		_GameData.GetComponent<AudioController>().PlayCatSound(45);
	}
	
	//ACTION 16: 捂耳朵	探身连贯		分开
	public void Action16(){
		_GameData.GetComponent<AudioController>().PlayCatSound(46);
	}
	
	//ACTION 17: 啃骨头	啃骨头
	public void Action17(){
		_GameData.GetComponent<AudioController>().PlayCatSound(47);
	}
	
	//ACTION 18: 动手动脚	与人互动-摸鼻子
	public void Action18(){
		_GameData.GetComponent<AudioController>().PlayCatSound(48);
	}
	
	//ACTION 19: 闻玩具	衔玩具-摇
	public void Action19(){
		_GameData.GetComponent<AudioController>().PlayCatSound(49);
	}
	
	//ACTION 20: 捋胡子	捋胡子
	public void Action20(){
		_GameData.GetComponent<AudioController>().PlayCatSound(50);
	}
	
	//ACTION 21: 压枕头	压枕头
	public void Action21(){
		_GameData.GetComponent<AudioController>().PlayCatSound(51);
	}
	
	//ACTION 22: 嗅闻(sniff-look)	嗅闻(sniff-look)
	public void Action22(){
		_GameData.GetComponent<AudioController>().PlayCatSound(52);
	}
	
	public void Action23(){
		_GameData.GetComponent<AudioController>().PlayCatSound(53);
	}
	
	//ACTION 24: 拉旗子	拉旗子
	public void Action24(){
		_GameData.GetComponent<AudioController>().PlayCatSound(54);
	}
	
	//ACTION 25: 嗅闻(watch tv)		看电视
	public void Action25(){
		_GameData.GetComponent<AudioController>().PlayCatSound(55);
	}
	
	//ACTION 26: 钻被窝	钻被窝
	public void Action26(){
		_GameData.GetComponent<AudioController>().PlayCatSound(56);
	}
	
	//ACTION 27: 啃鱼摸鱼	啃鱼摸鱼
	public void Action27(){
		_GameData.GetComponent<AudioController>().PlayCatSound(57);
	}
	
	//action 28: 哈欠 tap 看摄像头 		打哈欠-过程
	public void Action28(){
		_GameData.GetComponent<AudioController>().PlayCatSound(58);
	}
	//action 28b:
	public void Action28b(){
		// Unlike its neighbours, this plays no sound; it only returns the animation controller to
		// special state 0.
		_GameData.GetComponent<AnimationController>().GoToSpecialState(0);
	}
	
	//action 29: 
	public void Action29(){
		_GameData.GetComponent<AudioController>().PlayCatSound(59);
	}
	
	//action 30: 
	public void Action30(){
		_GameData.GetComponent<AudioController>().PlayCatSound(60);
	}
	
	//action 31: 
	public void Action31(){
		_GameData.GetComponent<AudioController>().PlayCatSound(61);
	}
	
	//action 32: 
	public void Action32(){
		_GameData.GetComponent<AudioController>().PlayCatSound(91);
	}
	
	//action 33: //量体温     49  61  65 69 79
	public void Action33(){
		_GameData.GetComponent<AudioController>().PlayCatSound(63);
	}
	
	//action 35:  测量后
	public void Action35(){
		_GameData.GetComponent<AudioController>().PlayCatSound(64);
	}
	//action 38: 装备-戴帽子的过程
	public void Action38(){
		_GameData.GetComponent<AudioController>().PlayCatSound(65);
	}
	public void Action381(){
		// Hides every hat, since 20 is past the end of Hats for any list of up to 20 entries;
		// Action382 restores the saved hat afterwards.
		HatsCtr(20);
	}
	public void Action382(){
		// A missing key reads as 0 and would show hat 0. After OnLoadCloth has run, the key holds
		// -1 or a saved id, and -1 leaves all hats hidden.
		if(CryptoPrefs.GetInt("cat1_clothon_2",0)!=-1){
			HatsCtr(CryptoPrefs.GetInt("cat1_clothon_2",0));
		}
	}
	//action 39: 装备-做眼睛(戴眼睛)的过程
	public void Action39(){
		_GameData.GetComponent<AudioController>().PlayCatSound(66);
	}
	//action 40: 装备-做戒指(戴项链)的过程
	public void Action40(){
		_GameData.GetComponent<AudioController>().PlayCatSound(67);
	}
	//action 41: 装备-测量结束后特效的过程(升级特效)
	public void Action41(){
		_GameData.GetComponent<AudioController>().PlayCatSound(68);
		// Transform.Find returns null if any step of this path is missing, so the scene hierarchy
		// must match the path exactly.
		GameObject.Find("MainGame").transform.Find("AllGameObject/Cat/shengjijiemian").gameObject.SetActive(true);
		print("Play Action 41++++++++");
		// Four delayed calls fire at 1, 2, 3 and 4 seconds; together with the activation above,
		// the object is switched on five times across four seconds.
		Invoke("ContinueEffect",1);
		Invoke("ContinueEffect",2);
		Invoke("ContinueEffect",3);
		Invoke("ContinueEffect",4);
	}
	void ContinueEffect(){
		// Deactivating and reactivating in the same call makes Unity run OnDisable and then
		// OnEnable on its components again.
		GameObject.Find("MainGame").transform.Find("AllGameObject/Cat/shengjijiemian").gameObject.SetActive(false);
		GameObject.Find("MainGame").transform.Find("AllGameObject/Cat/shengjijiemian").gameObject.SetActive(true);
	}
	public void Action41a(){
		PlayIdle1();
		GameObject.Find("MainGame").transform.Find("AllGameObject/Cat/shengjijiemian").gameObject.SetActive(false);
		// The saved property level, default 0, indexes Res.PropertyInfos, so it must be below that
		// array's length; its RewardCount goes to ShowEffects.
		_GameData.GetComponent<ShowEffect>().ShowEffects(0,1,Res.PropertyInfos[CryptoPrefs.GetInt("cat1_property_level",0)].RewardCount,0);
	}
	
	
	//action53 Watch phone
	public void Action53(){
		_GameData.GetComponent<AudioController>().PlayCatSound(72);
	}
	
	//action50 维多利亚的秘密	2 28 46 50 50d 50d 50e
	public void Action50(){
		_GameData.GetComponent<AudioController>().PlayCatSound(80);
	}
	
	//action51 微博相机	2 28 46 50 51 51d 51e
	public void Action51(){
		_GameData.GetComponent<AudioController>().PlayCatSound(81);
	}
	
	//action58L goto the left	58L
	public void Action58L(){
		_GameData.GetComponent<AudioController>().PlayCatSound(82);
	}
	//action58R goto the right	58R
	public void Action58R(){
		_GameData.GetComponent<AudioController>().PlayCatSound(83);
	}
	
	//action59 POST5  sit by the food and wait VOICE		35 59 59b 59c 59d
	public void Action59(){
		_GameData.GetComponent<AudioController>().PlayCatSound(84);
	}
	
	//action60 POST4  sit far from food and wait	60 60b 60c 60d
	public void Action60(){
		_GameData.GetComponent<AudioController>().PlayCatSound(85);
	}
	
	//action66 POST7  watch the phone  announce of brand
	public void Action66(){
		_GameData.GetComponent<AudioController>().PlayCatSound(86);
	}
	
	//action67  POST2  walk on the floor VOICE	39 41 61 67 67b 67c 67c1 67d 67e
	public void Action67(){
		_GameData.GetComponent<AudioController>().PlayCatSound(87);
	}
	
	//action68 POST3  sit outside and wait  VOICE	2 36 38 45 68 68b 68c 68d 68e
	public void Action68(){
		_GameData.GetComponent<AudioController>().PlayCatSound(88);
	}
	
	//action69 POST8  relocate the food and lick vioce 	69 69b 69c 69d 69e
	public void Action69(){
		_GameData.GetComponent<AudioController>().PlayCatSound(89);
	}
	
	//action70 POST1 pick up the food and taste the milk VOICE	70 70b 70c 70e
	public void Action70(){
		_GameData.GetComponent<AudioController>().PlayCatSound(90);
	}
	
	//ACTION71//IceBox move downward
	public void Action71(){
		_GameData.GetComponent<AudioController>().PlayCatSound(92);
		// Slides the toolbar to its lower position through toolbarmove.MoveDown, which also plays
		// its own game sound.
		GameObject.Find("Canvas").transform.Find("toolbar").GetComponent<toolbarmove>().MoveDown();
	}
	public void Action71Get(){
		_GameData.GetComponent<GameRoot>().GotIceBoxReward();
	}
	public void Action72(){
		_GameData.GetComponent<AudioController>().PlayCatSound(93);
	}
	
	//ACTION 75 沙发-被遥控器换台
	public void Action75(){
		Animator ani = GameObject.Find("MainGame").transform.Find("AllGameObject/sleep_room/woshi/Pollow").GetComponent<Animator>();
		// Layer -1 with normalized time 0 restarts the playit state from its first frame, even if
		// it is already playing; Update(0f) applies that pose immediately.
		ani.Play("playit",-1,0);
		ani.Update(0f);
	}
	
	//56 homework voice
	public void Action56(){
		_GameData.GetComponent<AudioController>().PlayCatSound(94);
		
		Animator ani = GameObject.Find("MainGame").transform.Find("AllGameObject/PlayCat/cat_qisi_56_bengchuagn_1_4").GetComponent<Animator>();
		// Same restart pattern as Action75; Action562 uses the same Animator but the Cat_Beng2
		// state.
		ani.Play("Cat_Beng",-1,0);
		ani.Update(0f);
	}
	
	//56 homework voice
	public void Action562(){
		_GameData.GetComponent<AudioController>().PlayCatSound(94);
		
		Animator ani = GameObject.Find("MainGame").transform.Find("AllGameObject/PlayCat/cat_qisi_56_bengchuagn_1_4").GetComponent<Animator>();
		ani.Play("Cat_Beng2",-1,0);
		ani.Update(0f);
	}
	
	//57 homework voice
	public void Action57(){
		_GameData.GetComponent<AudioController>().PlayCatSound(95);
	}
	
	//ACTION 731  测量额温 - 01
	public void Action731(){
		_GameData.GetComponent<AudioController>().PlayCatSound(96);
	}
	//ACTION 732  测量额温 - 02
	public void Action732(){
		_GameData.GetComponent<AudioController>().PlayCatSound(97);
	}
	//ACTION 733  测量额温 - 03
	public void Action733(){
		_GameData.GetComponent<AudioController>().PlayCatSound(98);
	}
	//ACTION 741  降温射击 - 单发01
	public void Action741(){
		_GameData.GetComponent<AudioController>().PlayCatSound(99);
	}
	//ACTION 742  降温射击 - 单发02
	public void Action742(){
		_GameData.GetComponent<AudioController>().PlayCatSound(100);
	}
	//ACTION 743  降温射击 - 全部射击
	public void Action743(){
		_GameData.GetComponent<AudioController>().PlayCatSound(101);
	}
	/// <summary>
	/// Continues the run of consecutive sound ids 96 to 103 used by Action731 through Action76.
	/// </summary>
	public void Action750(){
		_GameData.GetComponent<AudioController>().PlayCatSound(102);
	}
	
	//ACTION 76 勇敢猫四特征（转动身体）
	public void Action76(){
		_GameData.GetComponent<AudioController>().PlayCatSound(103);  
	}
	
	//WATCHING TV
	public void WatchTV(){
		Animator ani = GameObject.Find("MainGame").transform.Find("AllGameObject/living_room/keting/tv_keting").GetComponent<Animator>();
		ani.Play("tvding1");
		_GameData.GetComponent<AudioController>().PlayGameSound(30,5,false);
		// Two seconds later, CloseTv switches the same Animator back to Idle, looking it up by
		// path again.
		Invoke("CloseTv",2f);
	}
	void CloseTv(){
		Animator ani = GameObject.Find("MainGame").transform.Find("AllGameObject/living_room/keting/tv_keting").GetComponent<Animator>();
		ani.Play("Idle");
	}
	
	/// <summary>
	/// Timeline: at 0 s the object and CarCamera are shown and a sound plays; at 2 s the object is
	/// hidden; at 8 s the camera is hidden.
	/// </summary>
	public void WatchWeiBo(){
		GameObject.Find("MainGame").transform.Find("AllGameObject/eat_room/chufang/weibolu/Object003").gameObject.SetActive(true);
		Invoke("CloseWeiBoLu",2f);
		_GameData.GetComponent<AudioController>().PlayGameSound(29,5,false);
		OpenOtherCamera();
		Invoke("CloseOtherCamera",8f);
	}
	void CloseWeiBoLu(){
		GameObject.Find("MainGame").transform.Find("AllGameObject/eat_room/chufang/weibolu/Object003").gameObject.SetActive(false);
	}
	void OpenOtherCamera(){
		GameObject.Find("MainGame").transform.Find("AllGameObject/CarCamera").gameObject.SetActive(true);
	}
	void CloseOtherCamera(){
		GameObject.Find("MainGame").transform.Find("AllGameObject/CarCamera").gameObject.SetActive(false);
	}
	public void JumpToCamera(){
		// Puts CatController's box at a fixed local position for rooms 0, 1 and 2; any other
		// roomid leaves the box where it is but still shows the camera.
		if(_GameData.GetComponent<GameRoot>().roomid==0){
			_GameData.GetComponent<CatController>().box.transform.localPosition=new Vector3(0.17f,0f,-1.22f);
		}else if(_GameData.GetComponent<GameRoot>().roomid==1){
			_GameData.GetComponent<CatController>().box.transform.localPosition=new Vector3(0.11f,-0.35f,0.93f);
		}else if(_GameData.GetComponent<GameRoot>().roomid==2){
			_GameData.GetComponent<CatController>().box.transform.localPosition=new Vector3(-0.35f,-0.1f,1.3f);
		}
		OpenOtherCamera();
	}
	/// <summary>
	/// Counterpart of JumpToCamera: the same rooms get a second set of positions, and the camera is
	/// hidden four seconds later.
	/// </summary>
	public void DownOfCamera(){
		if(_GameData.GetComponent<GameRoot>().roomid==0){
			_GameData.GetComponent<CatController>().box.transform.localPosition=new Vector3(-0.018f,0f,0.063f);
		}else if(_GameData.GetComponent<GameRoot>().roomid==1){
			_GameData.GetComponent<CatController>().box.transform.localPosition=new Vector3(0.11f,0f,-0.45f);
		}else if(_GameData.GetComponent<GameRoot>().roomid==2){
			_GameData.GetComponent<CatController>().box.transform.localPosition=new Vector3(0.39f,0f,0.3f);
		}
		Invoke("CloseOtherCamera",4);
	}
	/// <summary>
	/// Hides all hats, then shows Hats[id] and loads FitRoom/png/Hat_id onto its material. Example:
	/// with 15 hats, id 3 shows hat 3 and the default 20 shows none. The id must not be negative,
	/// and a null list leaves the hats untouched.
	/// </summary>
	public void HatsCtr(int id=20){ // 20 is empty
		if(Hats==null){
			return;
		}
		for(int i=0;i<Hats.Count;i++){
			Hats[i].gameObject.SetActive (false);
		}
		
		if(id<Hats.Count){
			Hats[id].gameObject.SetActive(true);
			// Reading material gives this renderer its own material instance, so the texture
			// change does not alter other renderers that share the asset.
			Hats[id].GetComponent<SkinnedMeshRenderer>().material.mainTexture=Resources.Load<Texture>("FitRoom/png/Hat_"+id);
		}
		
	}
	
	public void ShirtsCtr(int id=20){
		if(Shirts==null){
			return;
		}
		// Ids 0 to 15 show the shirt with FitRoom/png/Skirt_id; anything above 15, including the
		// default 20, hides it.
		if(id>15){  //except
			// gamelevel5 上面还有衣服的造型
			Shirts.gameObject.SetActive(false);
		}else{
			Shirts.gameObject.SetActive(true);
			Shirts.GetComponent<SkinnedMeshRenderer>().material.mainTexture=Resources.Load<Texture>("FitRoom/png/Skirt_"+id);
		}
		
	}
	/// <summary>
	/// Same show-one, hide-the-rest rule as HatsCtr, keyed on Glasses.Count; the texture
	/// FitRoom/png/Glasses_id goes onto both child renderers.
	/// </summary>
	public void GlassesCtr(int id=20){
		if(Glasses==null){
			return;
		}
		for(int i=0;i<Glasses.Count;i++){
			Glasses[i].gameObject.SetActive (false);
		}
		
		if(id<Glasses.Count){
			Glasses[id].gameObject.SetActive(true);
			Glasses[id].transform.Find("Glasses_1").GetComponent<SkinnedMeshRenderer>().material.mainTexture=Resources.Load<Texture>("FitRoom/png/Glasses_"+id);
			Glasses[id].transform.Find("Glasses_2").GetComponent<SkinnedMeshRenderer>().material.mainTexture=Resources.Load<Texture>("FitRoom/png/Glasses_"+id);
		}
		
	}
	public void NecklacesCtr(int id=20){
		if(Necklaces==null){
			return;
		}
		// Ids 0 to 15 show the necklace textured from FitRoom/png/Necklace_id; larger ids,
		// including 20, hide it.
		if(id>15){  //except
			//gamelevel5 union with BONE
			Necklaces.gameObject.SetActive(false);
		}else{
			Necklaces.gameObject.SetActive(true);
			Necklaces.GetComponent<SkinnedMeshRenderer>().material.mainTexture=Resources.Load<Texture>("FitRoom/png/Necklace_"+id);
		}
	}
	
	/// <summary>
	/// Ids 0 to 15 show the shoes with FitRoom/png/Shoes_id; larger ids, including the default 20,
	/// hide them.
	/// </summary>
	public void ShoesCtr(int id=20){
		if(Shoes==null){
			return;
		}
		// gamelevel5 union with PAW
		if(id>15){  //except
			Shoes.gameObject.SetActive(false);
		}else{
			Shoes.gameObject.SetActive(true);
			Shoes.GetComponent<SkinnedMeshRenderer>().material.mainTexture=Resources.Load<Texture>("FitRoom/png/Shoes_"+id);
		}
	}

	public void EndSlider(){
		// Looks GameData up by name on each call instead of using the cached field, so these two
		// work even before Start has run.
		GameObject.Find("GameData").GetComponent<GameRoot>().SliderReturn();
	}
	public void EndToIdle(){   //each animation end
		GameObject.Find("GameData").GetComponent<GameRoot>().SwingReturn();
	}
}
