/*
 * Runs a single-scene endless runner from one component: the player's steering, jumping and
 * scripted flight, the timed speed and eat-legs power-ups, the follow camera, every menu screen,
 * and saving progress to PlayerPrefs. Unity's Update, FixedUpdate and LateUpdate each branch on
 * UI_curState, so gameplay runs only in UI_STATE_GAME, and then only after the 3-second countdown
 * in UI_GAME_321_Update. Screens switch through the goto* methods, which push the previous state
 * onto UI_stack so gotoBack can return to it. Hamburger counts flow from GameHambers through
 * TotalHambersOld into TotalHambers, which Daoju_savedate_save persists. Purchases, ads, sharing
 * and leaderboards go through StoreKitBinding and GameCenterBinding.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class PlayerControls : MonoBehaviour {
	/// <summary>
	/// Used in GameUpdate as TurningSpeed*100*deltaTime, the fraction of the sideways gap to the
	/// target closed each frame; 0.04 gives 4*deltaTime, about 0.067 at 60 frames per second.
	/// </summary>
	public float TurningSpeed=0.04f;									//The speed at which the character turns to follow the cross hairs
	public bool isPhone				= 		true;
	/// <summary>
	/// GameUpdate clamps the steering target's x to plus or minus this value, and OnDrawGizmos
	/// draws both limits as blue lines.
	/// </summary>
	internal float MovementLimits=12;									//How far the player can move each side //Y
	internal Vector3 PlayerPos = Vector3.zero;
	internal float speed_daoju_timer=-1;                                //天空bonus倒计时
	private float citie_daoju_timer=-1;                                 //吃腿bonus倒计时

	/// <summary>
	/// Holds the previous UI_curState ints. Each goto* call made with isback false pushes onto it,
	/// and gotoBack pops from it.
	/// </summary>
	private Stack UI_stack=new Stack();									//UI逻辑状态栈
	/// <summary>
	/// When speed_daoju_timer drops below this many seconds, the player and the "ww" platform
	/// effects start blinking.
	/// </summary>
	internal float speeddaoju_blankstart_time=2.5f;					//speed倒计时几秒开始闪
	private float speeddaoju_blank_time=0.2f;							//speed倒计时闪烁间隔
	internal const int UI_STATE_MAINMENU=0;								//主菜单状态码
	internal const int UI_STATE_GAME=1;									//游戏中状态码
	internal const int UI_STATE_HELP=2;									//帮助状态码
	internal const int UI_STATE_PAUSE=3;								//暂停状态码
	internal const int UI_STATE_STORE_HAMBER=4;                         //商店 金币界面 状态码
	internal const int UI_STATE_STORE_MONEY=5;                          //商店现金界面 状态码
	internal const int UI_STATE_SCORE_END=6;                            //得分状态码
	internal const int UI_STATE_HIGHSCORE=7;							//高分榜

	internal float g=1;
	internal float normalspeed=20;                                  	//人物运动速度
	/// <summary>
	/// Initial upward velocity given to the rigidbody when a jump starts in GameUpdate.
	/// </summary>
	internal float upspeed=1;                                           //人物上扬速度
	internal int comlength = 50;										//常规的platform长度
	public bool isiOS = true;											//平台类型

	private float flycamera_z=6;                                        //飞行镜头变量
	private float flycamera_y=5;                                        //飞行镜头变量

	/// <summary>
	/// With flyg_down used as gravity, this launch speed gives a rise of 60/30 = 2 seconds to the
	/// apex. fly() shapes the sky hamburger arc with the same numbers.
	/// </summary>
	internal float flyupspeed = 60;										//老王飞行时上升的速度
	internal float flyzspeed=50;										//老王飞行时z轴移动速度
	internal float flyg_up=30;											//老王飞行时,上升时的g
	internal float flyg_down=30;										//老王飞行时,下降时的g

	/// <summary>
	/// This and the tables below are indexed with level-1, so level 0 switches the item off. Level
	/// 1 of the speed item lasts Daoju_speed_value[0] = 7.5 seconds, and level 1 of the eat-legs
	/// item lasts 5 seconds.
	/// </summary>
	internal int[] Daoju_bighamber_hambers={500,1500,3500,10000,50000};			//在Daoju_bighamber_hambers次吃后,为大汉堡包升级
	internal int[] Daoju_bighamber_value={50,100,150,200,300};					//吃大汉堡包时的汉堡包数额
	internal int[] Daoju_citie_hambers={1000,2500,5000,20000,100000};			//在Daoju_citie_hambers次吃后，为吃腿升级
	internal int[] Daoju_citie_value={5,7,10,14,19};							//吃腿价格
	internal int[] Daoju_speed_hambers={1500,3500,6500,30000,100000};			//在Daoju_speed_hambers次吃后，为吃天空升级
	internal float[] Daoju_speed_value={7.5f,9.5f,11.5f,14.5f,18.5f};			//吃天空作用时长
	/// <summary>
	/// Boost lengths in seconds: StartSpeed1 uses index 0 (4 s) and StartSpeed2 uses index 1 (20
	/// s). The timer is applied when the countdown ends.
	/// </summary>
	internal int[] Daoju_startspeedtime={4,20};//弹射座椅时间

	internal int[] Daoju_buyhambers={10000,200,20000,90000};					//第四页花钱购买的某样东西该花多少Hambers
	/// <summary>
	/// Money_EndBuy matches the first four entries to Money_ProductsID by position, and share()
	/// grants index 4.
	/// </summary>
	internal int[] Daoju_moneyhambers={5000,5000,75000,1000000,2500};			//第五页花RMB得到Hambers数目
	/// <summary>
	/// Order matters: Money_StartBuy picks an entry by index, Money_EndBuy maps entry i to
	/// Daoju_moneyhambers[i], and entry 0 also turns ads off. Start joins all of them with commas
	/// for the product request.
	/// </summary>
	internal string[] Money_ProductsID ={											//Products的id
		"com.lorvelin.allinrunner.hambers11",
		"com.lorvelin.allinrunner.hambers12",
		"com.lorvelin.allinrunner.hambers33",
		"com.lorvelin.allinrunner.hambers14"
	};

	/// <summary>
	/// Hamburgers banked before the current run. UI_Update sets TotalHambers to this plus
	/// GameHambers, and hamber_reset folds TotalHambers back into it. The initializer stays in
	/// effect only when isLoadLevelHambers is false, since otherwise the saved value replaces it.
	/// </summary>
	internal int TotalHambersOld=5000000;
	internal int Daoju_level_bighamber = 0;										//Daoju_bighamber_hambers:{500,1500,3500,10000,50000}
	internal int Daoju_level_citie = 0;											//Daoju_citie_hambers={1000,2500,5000,20000,100000}
	/// <summary>
	/// Starts at 1 rather than 0, so the speed item works at level 1 even before anything has been
	/// saved.
	/// </summary>
	internal int Daoju_level_speed = 1;											//Daoju_speed_hambers={1500,3500,6500,30000,100000}
	internal int Daoju_rebirth=0;												//重生之门
	internal int Daoju_startspeed1=0;											//弹射座椅
	internal int Daoju_startspeed2=0;
	internal int Daoju_playerinfo=0;

	internal GameObject PlatformCreator;								//PlatformCreator对象
	internal float GameDistance = 0.0f;									//当前游戏里得分
	internal int GameHambers = 0;										//当前游戏拿到的汉堡包数目
	internal int TotalHambers	= 0;									//目前所拥有的的汉堡包数目
	private int HighestScore_lastdistance = 0;							//上次游戏分数
	private int HighestScore_lasthamber = 0;							//上次游戏汉堡数
	private int HighestScore_maxdistance = 0;							//历史最高分数
	private int HighestScore_maxhamber = 0;								//历史最高分数里的最多汉堡数

	internal float Speed;												//玩家移动速度
	/// <summary>
	/// Only 0, 1 and 2 are set in this class: a jump sets 1, a downward velocity turns 1 into 2,
	/// and a collision while in 2 or 4 resets it to 0.
	/// </summary>
	internal int JumpState					=		0;					//老王跳跃状态 0=未跳跃  1=正在上扬 2=正在下坠 3=正在二段上扬 4=正在二段下坠
	internal bool isFly						=		false;				//老王是否飞行
	/// <summary>
	/// Set in fly() to flyzspeed*(60/30+60/30) = 50*4 = 200 units with the defaults; it is only
	/// logged afterwards.
	/// </summary>
	internal float flyendzpos				=		0;					//老王飞多远(在第几个platform)
	private float flyzlength				=		0;					//老王飞了多远
	/// <summary>
	/// Computed as (flyendzpos - 25 - NewPlatformCopy.z)/50, turning the flight length into a count
	/// of 50-unit platforms measured from the newest platform copy.
	/// </summary>
	internal float flyendplatformindex		=		0;					//老王飞多远(在第几个platform)
	private bool speed_isblank				=		false;				//老王加速时是否为闪烁状态
	private float speed_blank_timer			=		0.0f;				//老王加速时的闪烁计时
	internal Vector3 InitPos;											//人物初始位置

	internal Transform SpeedEffect;
	public Transform SmokeEffect;										//老王落脚特效Prefab
	private Transform SmokeEffectCopy;									//老王落脚特效Prefab实例
	public Transform TrailEffect;										//老王飞机喷气尾流的Prefab
	public Transform[] player_body;
	public Transform[] player_head;
	public Transform player_npc3_foot1;
	public Transform player_npc3_foot2;
	public Animation[] playeranimation;
	public Material[] player_normalmat;									//老王材料
	public GameObject[] player_gameobjs;
	public Material player_speedmat;									//老王加速时的材料
	public Transform speed_effect;										//加速时的曳尾
	public PlatformCreator platformcreator;
	public Transform citie_effect;

	/// <summary>
	/// pause_g and pause_v keep gravity and velocity while paused; the countdown puts them back
	/// once it reaches 3 seconds.
	/// </summary>
	private Vector3 pause_g;											//暂停时暂存的重力
	private Vector3 pause_v;											//暂停时暂存的老王velocity
	internal bool isPause;												//游戏是否在暂停
	/// <summary>
	/// Set by the trigger named "coll" and consumed by GameFixedUpdate, so the launch happens in
	/// the physics step. It also makes OnCollisionEnter ignore collisions until fly() clears it.
	/// </summary>
	private bool isNeedFly;

	/// <summary>
	/// Counts up from 0. Below 3 the game shows the countdown and skips gameplay, and ReBirth sets
	/// it to 3.5 to skip the countdown entirely.
	/// </summary>
	internal float UI_GAME_321_starttimer=0;							//开始倒计时记录变量
	private bool ishaveuserebirth=false;								//这盘是否使用了重生之门
	public Transform[] kongzhonghanbao;									//天空中的汉堡包预置体
	public GameObject alpha;
	public Transform[] Gem;
	internal int player_id=0;											//玩家id

	internal int UI_curState=UI_STATE_MAINMENU;							//当前状态码
	public GameObject ui_mainmenu;										//主菜单界面对象
	public GameObject ui_game;											//游戏中界面对象
	public GameObject ui_help;											//帮助界面对象
	public GameObject ui_pause;											//暂停界面对象
	public GameObject ui_store_hamber;                                  //商店 金币界面 界面对象
	public GameObject ui_store_money;                                   //商店 现金界面 界面对象
	public GameObject ui_score_end;                                     //得分界面 界面对象
	public GameObject ui_score_hamber_scorllview;                       //得分界面2 界面对象
	public GameObject ui_highscore;										//高分榜 界面对象

	public UILabel UI_Game_llbScore;									//游戏中分数标签
	public UILabel UI_Game_llbHamber;									//游戏中汉堡包标签
	public UILabel UI_Pause_llbScore;									//暂停界面分数标签
	public UILabel UI_Pause_llbHamber;									//暂停界面汉堡包标签
	public UILabel UI_ScoreEnd_llbScore;								//结束界面分数标签
	public UILabel UI_ScoreEnd_llbHamber;								//结束界面汉堡包标签
	public UILabel UI_StoreHamber_llbTotalHamber;                       //商店 金币界面 汉堡包标签
	public UILabel UI_StoreMoney_llbTotalHamber;                        //商店 现金界面 汉堡包标签

	public Transform UI_Game_left;										//游戏界面，左边距
	public Transform UI_Game_right;										//游戏界面，右边距

	public Transform UI_MainMenu_left;									//主界面，左边距
	public Transform UI_MainMenu_right;									//主界面，右边距

	public UILabel UI_HighestScore_totalHamber;							//高分榜 总汉堡包标签
	public UILabel UI_HighestScore_label1;								//高分榜 1行标签
	public UILabel UI_HighestScore_label2;								//高分榜 2行标签
	public UILabel UI_HighestScore_label3;								//高分榜 3行标签
	public UILabel UI_HighestScore_label4;								//高分榜 4行标签

	public UILabel ui_game_321;											//游戏321倒
	public Animation ui_game_ani;										//倒计时UI动画--321back
	public Animation ui_game_helpani;
	private bool ishaveshowchartboost=false;							//是否显示了chartboost
	private bool ishavenewgame=false;									//是否新游戏过
	private bool isshowhelp=true;
	public GameObject manmenusence;										//manmenu的场景对象
	public GameObject StoreMoney_android;
	public GameObject StoreMoney_ios;

	public AudioSource asMenuBG; 										//主菜单背景
	public AudioSource asGameBG; 										//游戏背景
	public AudioSource asSpeedUpBG; 									//天空加速
	public AudioSource asCiTieBG; 										//吃腿了加速
	public AudioClip acLand; 											//落地特效

	public AudioClip acEatHamber; 										//吃汉堡包
	public AudioClip acEatBigHamber; 									//吃大相色一个
	public AudioClip acFly; 											//飞行天空
	public AudioClip acGameOver; 										//游戏结束
	public AudioClip acEatUntiles; 										//吃腿
	public AudioClip acLandMark; 										//break record

	public UIImageButton rebirthbutton;									//重生之门按钮
	public UIImageButton startspeed1;										//弹射座椅按钮
	public UIImageButton startspeed2;										//弹射座椅按钮
	/// <summary>
	/// Seconds of boost chosen at the start of a run; the countdown hands it to startSpeed and then
	/// zeroes it.
	/// </summary>
	private float StartSpeed_timer=0f;									//弹射座椅时间

	/// <summary>
	/// Set when a purchase starts; UI_Update hides the loading panel and clears the flag once
	/// StoreKitBinding reports that no purchase is processing.
	/// </summary>
	private bool Money_isBuyProcessing =false;
	public UIPanel UI_load;
	public UIPanel UI_load_ini;


	public Transform pickupani;
	private bool isHaveShared=false;
	internal bool isShowAdMob;											//是否回去admob广告
	/// <summary>
	/// Makes sure the store buttons are moved up only once, even though checkMoneyUI runs on every
	/// visit to the money store.
	/// </summary>
	private bool checkMoneyUI_ischecked=false;
	public bool isLoadLevelHambers;
	public GameObject UI_Money_sharebutton;
	public GameObject UI_Money_removead;
	public GameObject UI_Money_1;
	public GameObject UI_Money_20;
	public GameObject UI_Money_100;

	public UISprite UI_GAME_IPAD1024;
	public UISprite UI_GAME_IPHONE960;
	public GameObject UI_GAME_Star;
	public GameObject UI_ISGOTOSTORE;

	public GameObject UI_Game_BreakRecord_Ani;
	public GameObject UI_Game_BreakThrough_Ani;
	public UILabel UI_Game_BreakThrough_Label;
	/// <summary>
	/// Next distance milestone step: 0 waits for 500 m, and n of 1 or more waits for n*1000 m.
	/// </summary>
	private int UI_Game_BreakThrough_iState=0;
	private bool UI_Game_BreakRecord_isShowed=false;

	/// <summary>
	/// Set in Awake so other code can reach the single instance; RatingCheck also reads UI_Prompt
	/// through it.
	/// </summary>
	internal static PlayerControls player;

	public GameObject Android_Mainmenu_soundbutton;
	public GameObject Android_Mainmenu_sharebutton;
	public GameObject Android_Mainmenu_storebutton;
	public GameObject Android_Mainmenu_topbutton;
	public GameObject Android_Mainmenu_startbutton;


	public GameObject Android_HamberStore_gotomoneystorebutton;
	public GameObject Android_HamberStore_backbutton;
	public GameObject Android_ScoreEnd_sharebutton;
	public GameObject Android_ScoreEnd_top10button;
	public GameObject Android_ScoreEnd_storebutton;
	public GameObject Android_ScoreEnd_moregamebutton;
	public GameObject UI_Prompt;



	public bool Android_isAmazon=false;
	public bool Android_isLeTang=false;
	public bool Android_isQuataNex=false;


	//==================================================================================================================
	void Start () {
		// The flag is copied before any other StoreKitBinding call in this method.
		StoreKitBinding.isLeTang = Android_isLeTang;//添加
		
		//对platformcreate的引用
		PlatformCreator = GameObject.FindWithTag("PlatformCreator");
		
		//记录initPos变量
		InitPos = transform.position;
		
		//开始播放动画
		playeranimation[player_id].CrossFade("Move");
		
		// Volumes must be set before the menu music can be heard. The save load follows and may
		// select a different character.
		checkSoundOn();

		//获取道具数目
		Daoju_savedate_load();

		//request product
		string _productidsss = Money_ProductsID[0];
		// Builds one comma-separated string, for example "a,b,c,d" for the four IDs, for a single
		// product request.
		for(int i=1;i<Money_ProductsID.Length;i++)
			_productidsss+=","+Money_ProductsID[i];
		StoreKitBinding.requestProductData (_productidsss);

		// UI_Start ends in gotoMainMenu, which pushes the initial state onto UI_stack.
		// Android_Start reads isShowAdMob, which the load above has already set.
		UI_Start();
		Android_Start();


		// Clears earlier reminders, then schedules one each for 1, 2 and 3 days from now;
		// getNextXDayTime moves an early-morning time to between 9 and 10 o'clock.
		NotificationServices.CancelAllLocalNotifications();
		NotificationServices.ClearLocalNotifications();
		int[] hourNotice = new int[]{1, 2, 3};
		foreach (int hour in hourNotice) {
			DateTime theTime = getNextXDayTime(hour);
			LocalNotification localNotification = new LocalNotification();
			localNotification.alertBody = "Come run across Hongkong street!";
			localNotification.fireDate = theTime;
			NotificationServices.ScheduleLocalNotification(localNotification);
		}
	}
	//==================================================================================================================
	public void checkSoundOn(){
		// A missing "soundon" key counts as on. Only the four looping sources are muted, and
		// one-shot clips play through asGameBG.
		if(PlayerPrefs.GetInt("soundon",1)==1){
			asCiTieBG.volume = 1f;
			asGameBG.volume = 1f;
			asMenuBG.volume = 1f;
			asSpeedUpBG.volume = 1f;
		}else{
			asCiTieBG.volume = 0f;
			asGameBG.volume = 0f;
			asMenuBG.volume = 0f;
			asSpeedUpBG.volume = 0f;
		}
	}
	//==================================================================================================================
	void LateUpdate(){
		// Runs after the player has moved this frame, so the camera does not lag one frame behind
		// the character.
		switch(UI_curState){
			case UI_STATE_GAME:
				// During the countdown the camera stays where it was; after it, the camera follows
				// 5 units above and 6 behind, pitched down 25 degrees.
				if(UI_GAME_321_starttimer>3)
				{
					//-----------------------------------------------
					Camera.main.transform.position=new Vector3(transform.position.x,transform.position.y+flycamera_y,transform.position.z-flycamera_z);
					Camera.main.transform.localEulerAngles=new Vector3(25,0,0);
					//-----------------------------------------------
				}
				break;
			// In the menu the camera sits ahead of the character (z + 4.22) and is turned 180
			// degrees to face it.
			case UI_STATE_MAINMENU:
				//-----------------------------------------------
				Camera.main.transform.position=new Vector3(transform.position.x,transform.position.y+1.61f,transform.position.z+4.22f);
				Camera.main.transform.localEulerAngles=new Vector3(11,180,0);
				//-----------------------------------------------
				break;
		}
	}
	//==================================================================================================================
	private void fly(){
		Debug.Log("fly========================");

		// The collider stays off while rising through platforms; GameUpdate turns it back on in
		// the same check that hides the trail once vertical velocity goes negative.
		collider.enabled = false;
		if(TrailEffect != null)
		{
			TrailEffect.gameObject.active = true;//飞机尾气效果
		}
		asGameBG.PlayOneShot(acFly);
		playeranimation[player_id].CrossFade("Fly");//飞机喷气效果
		isFly=true;
		// JumpState is reset so a landing while flying is handled by the isFly branch of
		// OnCollisionEnter, not by the jump branch.
		JumpState = 0;

		flyendzpos = flyzspeed*(flyupspeed/flyg_down+flyupspeed/flyg_down);//胡乱写的。
		//求，离initPosz轴 flyendposz 距离 对应的，platformCopy链表上第几个
		flyendplatformindex = (flyendzpos-comlength/2-PlatformCreator.GetComponent<PlatformCreator>().NewPlatformCopy.position.z)/comlength;
		// Launch velocity plus gravity of -flyg_down give a parabola that peaks after 2 s and
		// returns to y = 0 after 4 s with the defaults.
		rigidbody.velocity =new Vector3(rigidbody.velocity.x,flyupspeed,rigidbody.velocity.z);
		Physics.gravity =new Vector3(0,-flyg_down,0);//飞机那物理效果
		isNeedFly=false;//飞吧飞吧

		// The height is forced to 0 so the arc starts from the same height that the hamburger arc
		// below assumes.
		transform.position=new Vector3(transform.position.x,0,transform.position.z);
		Transform _kongzhonghanbaoCopy = (Transform)Instantiate(kongzhonghanbao[UnityEngine.Random.Range(0, kongzhonghanbao.Length)],
		                                      new Vector3(0,0,100), Quaternion.identity);
		_kongzhonghanbaoCopy.localRotation=Quaternion.identity;
		// GetComponentsInChildren includes the group's own root, so the root is also moved onto
		// the arc and also gets a gem.
		Transform[] _temptss = _kongzhonghanbaoCopy.GetComponentsInChildren<Transform>();
		foreach(Transform _chi in _temptss)
		{
			float _tempx = _chi.localPosition.x;
			float _tempz = _chi.localPosition.z;
			float _tempy = _chi.localPosition.y;

			// A point at local z lies 100 + z ahead of the player (the group is spawned at z =
			// 100), so at flyzspeed it is reached after (100+z)/50 s. The height is the player's
			// height at that moment: at z = 0, t = 2 gives 60*2 - 15*4 = 60, the apex, and at z =
			// 100, t = 4 gives 0.
			float _temptime = (100+_tempz)/flyzspeed;
			_tempy = flyupspeed*_temptime-0.5f*flyg_down*_temptime*_temptime;
			_chi.localPosition=new Vector3(_tempx,_tempy,_tempz);
			Transform _tempgem = (Transform)Instantiate(Gem[UnityEngine.Random.Range(0, Gem.Length)],
			                        Vector3.zero, UnityEngine.Random.rotation);
			_tempgem.transform.parent = _chi.transform;
			_tempgem.transform.localPosition = new Vector3(0,0,0);
		}
	}
	private void setPlatformSpeedEffect(bool enable){
		// Passing true includes inactive children, which lets this method switch on "ww" objects
		// that are currently off.
		Transform[] temptsss = platformcreator.GetComponentsInChildren<Transform>(true);
		foreach(Transform ttt in temptsss)
		{
			if(ttt.name.Equals("ww"))
			{
				ttt.gameObject.active = enable;
			}
		}
	}
	/// <summary>
	/// Unlike setPlatformSpeedEffect, this toggles only renderers and leaves objects active. The
	/// blink in GameUpdate uses it so the effect objects are not reactivated every 0.2 s.
	/// </summary>
	private void setPlatformSpeedEffectVisable(bool enable){
		Transform[] temptsss = platformcreator.GetComponentsInChildren<Transform>(true);
		foreach(Transform ttt in temptsss)
		{
			if(ttt.name.Equals("ww"))
			{
				if(ttt.renderer!=null)
				ttt.renderer.enabled = enable;
			}
		}
	}
	//==================================================================================================================
	public void startSpeed(){
		// Level 0 means not owned. Otherwise stopSpeed first resets materials, visibility and the
		// blink state, so calling this again during a boost restarts the full duration.
		if(Daoju_level_speed<=0)
			return;
		stopSpeed();
		speed_daoju_timer=Daoju_speed_value[Daoju_level_speed-1];
		player_body[player_id].renderer.material=player_speedmat;
		player_head[player_id].renderer.material=player_speedmat;
		if(player_id==2){
			player_npc3_foot1.renderer.material=player_speedmat;
			player_npc3_foot2.renderer.material=player_speedmat;
		}
		speed_effect.gameObject.active=true;
		speed_isblank=false;
		// The blink timer is reloaded so the first toggle comes 0.2 s after blinking begins.
		speed_blank_timer=speeddaoju_blank_time;
		setPlatformSpeedEffect(true);
		asSpeedUpBG.Play();
	}
	public void stopSpeed(){
		// Restores the normal material, makes the renderers visible again in case the boost ended
		// in a hidden blink phase, and turns the "ww" effects off. Character 2 has separate foot
		// renderers that need the same treatment.
		player_body[player_id].renderer.material=player_normalmat[player_id];
		player_head[player_id].renderer.material=player_normalmat[player_id];
		if(player_id==2){
			player_npc3_foot1.renderer.material=player_normalmat[player_id];
			player_npc3_foot2.renderer.material=player_normalmat[player_id];
		}
		speed_effect.gameObject.active=false;
		speed_isblank=false;
		speed_blank_timer=speeddaoju_blank_time;
		player_body[player_id].renderer.enabled = true;
		player_head[player_id].renderer.enabled = true;
		if(player_id==2){
			player_npc3_foot1.renderer.enabled = true;
			player_npc3_foot2.renderer.enabled = true;
		}
		setPlatformSpeedEffectVisable(true);
		setPlatformSpeedEffect(false);
		asSpeedUpBG.Pause();
	}
	/// <summary>
	/// True while the countdown is positive; playerReset sets it to -1 and stopSpeed leaves it
	/// unchanged.
	/// </summary>
	public bool isSpeed(){
		if(speed_daoju_timer>0)
			return true;
		return false;
	}
	public void startCitie(){
		// Level 1 gives Daoju_citie_value[0] = 5 seconds. stopCitie runs first so the effect
		// children start from a known off state.
		if(Daoju_level_citie<=0)
			return;
		stopCitie();
		citie_daoju_timer=Daoju_citie_value[Daoju_level_citie-1];
		// Every descendant of citie_effect, including the root and inactive ones, is switched on;
		// stopCitie switches them all off again.
		Transform[] temptss = citie_effect.GetComponentsInChildren<Transform>(true);
		foreach(Transform _temps in temptss)
			_temps.gameObject.active=true;
		asCiTieBG.Play();
	}
	public void stopCitie(){
		Transform[] temptss = citie_effect.GetComponentsInChildren<Transform>(true);
		foreach(Transform _temps in temptss)
			_temps.gameObject.active=false;
		asCiTieBG.Pause();
	}
	public bool isCitie(){
		if(citie_daoju_timer>0)
			return true;
		return false;
	}
	//==================================================================================================================
	void Update () {
		if(!isPhone)
		{
			System.Threading.Thread.Sleep(30);
			//蛋疼机
		}
		// HIGHSCORE has no case, so neither UI_Update nor the zeroing of physics runs while that
		// screen is shown.
		switch(UI_curState){
			case UI_STATE_GAME:
				GameUpdate();
				UI_Update();
				UI_Game_BreakAni_Update();
				break;
			case UI_STATE_MAINMENU:
				UI_Update();
				// Pins the character at the origin behind the main menu.
				transform.position=Vector3.zero;
				break;
			case UI_STATE_HELP:
			case UI_STATE_PAUSE:
			case UI_STATE_STORE_HAMBER:
			case UI_STATE_STORE_MONEY:
			case UI_STATE_SCORE_END:
				UI_Update();
				// Gravity and velocity are zeroed every frame on these screens, so the character
				// stays frozen wherever the run stopped.
				Physics.gravity=Vector3.zero;
				rigidbody.velocity=Vector3.zero;
				break;
		}
	}
	private void GameUpdate(){
		// The countdown advances even while paused, which is how gotoResumeGame's restart of the
		// timer leads to unpausing.
		UI_GAME_321_Update();
		if(isPause)
			return;
		if(UI_GAME_321_starttimer<3) 
			return;

		//=====================口袋妖怪天空bonus倒计时===========================
		if(speed_daoju_timer>0)
		{
			speed_daoju_timer-=Time.deltaTime;
			// With 2.5 s left the blink starts and flips visibility every 0.2 s, giving about 12
			// flips before the boost ends.
			if(speed_daoju_timer<speeddaoju_blankstart_time)
			{
				speed_blank_timer-=Time.deltaTime;
				if(speed_blank_timer<0)
				{
					speed_isblank=!speed_isblank;
					speed_blank_timer=speeddaoju_blank_time;
				}
				if(speed_isblank){
					player_body[player_id].renderer.enabled = false;
					player_head[player_id].renderer.enabled = false;
					if(player_id==2){
						player_npc3_foot1.renderer.enabled = false;
						player_npc3_foot2.renderer.enabled = false;
					}
					setPlatformSpeedEffectVisable(false);
				}else{
					player_body[player_id].renderer.enabled = true;
					player_head[player_id].renderer.enabled = true;
					if(player_id==2){
						player_npc3_foot1.renderer.enabled = true;
						player_npc3_foot2.renderer.enabled = true;
					}
					setPlatformSpeedEffectVisable(true);
				}
			}
			// Checked after the decrement so stopSpeed runs on the frame the timer crosses zero;
			// the outer guard then keeps it from running again.
			if(speed_daoju_timer<0)
			{
				stopSpeed();
			}
		}
		//=====================口袋妖怪吃腿bonus倒计时===========================
		if(citie_daoju_timer>0)
		{
			citie_daoju_timer-=Time.deltaTime;
			if(citie_daoju_timer<0)
			{
				stopCitie();
			}
		}
		//==========================如果played飞了，才记录飞行高度=========================
		if(isFly) flyzlength+=Time.deltaTime*flyzspeed;
		else flyzlength=0;
		//=============跑的路程，然后player跳起或飞的控制==============
		GameDistance+=Speed*Time.deltaTime;
		// A jump starts only on the ground with JumpState 0 and not in flight, so there is no
		// double jump here.
		if(!isFly&&Input.GetButtonDown("Jump")&&JumpState==0)
		{
			Debug.Log("Input.mousePosition.y : "+Input.mousePosition.y);
			// mousePosition.y is measured from the bottom, so taps in the top 90/960 of the screen
			// are ignored; on a 960-pixel-tall screen that is anything above y = 870.
			if(Input.mousePosition.y>Screen.height*870/960)
				return;
			JumpState=1;
			rigidbody.velocity =new Vector3(rigidbody.velocity.x,upspeed,rigidbody.velocity.z);
		}
		if(rigidbody.velocity.y<0&&JumpState == 1) 
		{
			JumpState=2;
		}
		if(rigidbody.velocity.y<0&&isFly){
			if(TrailEffect!=null)
			{
				TrailEffect.gameObject.active=false;
				collider.enabled = true;
			}
		}
		//======================人物根据平面的左右移动(只能左右移动，不能上下移动)============
		Plane playerPlain = new Plane(Vector3.forward, InitPos+new Vector3(0, 0, 6));
		float _tempx=0;
		if(!isPhone){
			// The tilt or key axis is mapped to a screen x around the center: with a width of 640,
			// a tilt of 0.5 gives 320 + 160 = 480. Keyboard input is halved by the 0.5 factor.
			_tempx = (Screen.width/2)+0.5f*(Input.GetAxis("Horizontal")*Screen.width/2);
		}else{
			_tempx = (Screen.width/2)+(Input.acceleration.x*Screen.width/2);
		}
		// A ray through that screen point, cast onto the plane 6 units ahead of the start, gives a
		// world x to steer toward. If the ray misses, the target stays at the origin.
		Ray playerRay = Camera.main.ScreenPointToRay(new Vector3(_tempx ,Screen.height/2, 0));
		float _tempdd = 0f;
		Vector3 targetPosition = new Vector3(0,0,0);
		if(playerPlain.Raycast(playerRay,out _tempdd)){
			targetPosition =playerRay.GetPoint(_tempdd);
		}
		if(targetPosition.x>MovementLimits) targetPosition.x = MovementLimits;
		if(targetPosition.x<-MovementLimits) targetPosition.x = -MovementLimits;
		transform.LookAt(targetPosition);
		PlayerPos.x=targetPosition.x;
		PlayerPos.z=InitPos.z;
		// Eases toward the target instead of snapping: at x = 0 with target 6 and dt = 1/60, the
		// player moves 6*0.04*100/60 = 0.4 this frame.
		transform.position=new Vector3(transform.position.x-(transform.position.x-PlayerPos.x)*TurningSpeed*100*Time.deltaTime,
		                               transform.position.y,transform.position.z);
		// The depth is held at 0, so the character runs in place on z.
		transform.position=new Vector3(transform.position.x, transform.position.y, 0);
		//物体运动完之后,还要重新对一遍transform角度进行变化，否则转弯时人物会旋转
		transform.rotation = new Quaternion(transform.rotation.z,transform.rotation.y,0,transform.rotation.w);

		//===============Player掉到y<-1时，触发游戏结束事件==============
		if(transform.position.y<-1)//掉出平面了，游戏结束
		{
			gotoScoreEnd(false);
			asGameBG.PlayOneShot(acGameOver);
		}

		//===================播放当前的动画============================
		if(!isFly)
		{
			if(JumpState == 0){
				if(isSpeed()){
					playeranimation[player_id].CrossFade("Move2");
				}else{
					playeranimation[player_id].CrossFade("Move");
				}
			}
			else if(JumpState == 1 || JumpState == 3)playeranimation[player_id].CrossFade("Jump");
			else if(JumpState == 2 || JumpState == 4)playeranimation[player_id].CrossFade("Jump");
		}else{
			if(rigidbody.velocity.y<0)playeranimation[player_id].CrossFade("Fly");
			else playeranimation[player_id].CrossFade("Fly");
		}
	}
	//==================================================================================================================
	void OnTriggerEnter(Collider collision){
		// Only triggers named "coll" start a flight, and the launch itself waits for the next
		// FixedUpdate.
		if(!collision.name.Equals("coll"))return;
		isNeedFly=true;
		Debug.Log("transform.position.z:"+transform.position.z+" flyendzpos:"+flyendzpos+" flyendplatformindex:"+flyendplatformindex);
		Debug.Log("NewPlatformCopy.position.z:"+PlatformCreator.GetComponent<PlatformCreator>().NewPlatformCopy.position.z);
	}
	//==================================================================================================================
	void OnCollisionEnter(Collision collision) {
		// While a launch is pending, collisions are ignored so the touch that set it does not
		// count as a landing.
		if(isNeedFly)return;//飞时候才不理睬别的platform
		if(isFly)
		{
			// Landing from a flight restores normal gravity and spawns a smoke effect under the
			// character.
			isFly=false;
			Physics.gravity=new Vector3(0,-9.81f,0);
			if(SmokeEffect!=null)
			{
				
				SmokeEffectCopy=Instantiate(SmokeEffect, Vector3.zero, Quaternion.identity) as Transform;
				SmokeEffectCopy.transform.parent=transform;
				SmokeEffectCopy.transform.localPosition=new Vector3(0,0.1f,0);
				SmokeEffectCopy.transform.localRotation=Quaternion.identity;
				asGameBG.PlayOneShot(acLand); //落地声
			}
		}
		// Only a descending jump lands; a collision while still rising (state 1) leaves the jump
		// state unchanged.
		if(JumpState == 2 || JumpState == 4)
		{
			JumpState=0;
			if(SmokeEffect!=null)
			{
				SmokeEffectCopy=(Transform)Instantiate(SmokeEffect, Vector3.zero, Quaternion.identity);
				SmokeEffectCopy.transform.parent=transform;
				SmokeEffectCopy.transform.localPosition=new Vector3(0,0.1f,0);
				SmokeEffectCopy.transform.localRotation=Quaternion.identity;
				asGameBG.PlayOneShot(acLand);
			}
		}
	}
	//==================================================================================================================
	void OnDrawGizmos() {
		Gizmos.color = Color.blue;
		Gizmos.DrawLine(new Vector3(MovementLimits,0,0), new Vector3(MovementLimits,10,0));
		Gizmos.color = Color.blue;
		Gizmos.DrawLine(new Vector3(-MovementLimits,0,0), new Vector3(-MovementLimits,10,0));
	}
	//==================================================================================================================
	void FixedUpdate () {
		// Only the game state does physics-step work here.
		switch(UI_curState){
			case UI_STATE_GAME:
				GameFixedUpdate();
				break;
			case UI_STATE_MAINMENU:
				break;
			default:
				break;
		}
	}
	private void GameFixedUpdate(){
		// fly() changes rigidbody velocity and Physics.gravity, so it runs in the fixed step that
		// applies them.
		if(isNeedFly)fly();
	}
	//==================================================================================================================
	private void UI_Start(){
		//=================================计算屏幕与游戏中开本大小，然后做适当变形====================================
		float _width_screenToPixels=(Screen.width*960f)/Screen.height;
		float _dis = (_width_screenToPixels-640)*0.5f;
		UI_Game_left.localPosition=new Vector3(UI_Game_left.localPosition.x-_dis,UI_Game_left.localPosition.y,UI_Game_left.localPosition.z);
		UI_Game_right.localPosition=new Vector3(UI_Game_right.localPosition.x+_dis,UI_Game_right.localPosition.y,UI_Game_right.localPosition.z);
		
		UI_MainMenu_left.localPosition=new Vector3(UI_MainMenu_left.localPosition.x-_dis,UI_MainMenu_left.localPosition.y,UI_MainMenu_left.localPosition.z);
		UI_MainMenu_right.localPosition=new Vector3(UI_MainMenu_right.localPosition.x+_dis,UI_MainMenu_right.localPosition.y,UI_MainMenu_right.localPosition.z);
		//===================================Ini完之后，进入主界面菜单========================================
		gotoMainMenu(false);
	}
	//==================================================================================================================
	public void UI_Update(){
		//=================================Money_isBuyProcessing 控制==============================================
		if(Money_isBuyProcessing && !StoreKitBinding.isProcessing()){
			NGUITools.SetActive(UI_load.gameObject,false);
			Money_isBuyProcessing = false;
		}
		//===============游戏中控制============================
		TotalHambers=TotalHambersOld+GameHambers;
		UI_Game_llbScore.text="[FFC400]"+Mathf.Round(GameDistance)+"m";
		UI_Game_llbHamber.text="[FFC400]"+GameHambers;
		//===============暂停函数===============================
		UI_Pause_llbScore.text="Distance:\n[FFC400]"+Mathf.Round(GameDistance)+"m";
		UI_Pause_llbHamber.text="Hamberger:\n[FFC400]"+GameHambers;
		//===============游戏结束函数===========================
		UI_ScoreEnd_llbScore.text="Total Distance:\n[FFC400]"+Mathf.Round(GameDistance)+"m";
		UI_ScoreEnd_llbHamber.text="[FFC400]"+GameHambers;
		//===============商店函数===============================
		UI_StoreHamber_llbTotalHamber.text="[FFC400]"+TotalHambers;
		UI_StoreMoney_llbTotalHamber.text="[FFC400]"+TotalHambers;
		//===============高分榜函数=============================
		UI_HighestScore_totalHamber.text="[FFC400]"+TotalHambers;
		UI_HighestScore_label1.text="Distance:"+HighestScore_lastdistance+"m";
		UI_HighestScore_label2.text="Hamburgers:"+HighestScore_lasthamber;
		UI_HighestScore_label3.text="Distance:"+HighestScore_maxdistance+"m";
		UI_HighestScore_label4.text="Hamburgers:"+HighestScore_maxhamber;
	}
	//==================================================================================================================
	private void UI_GAME_321_Update(){
		// Shows 3, 2, 1: with a timer of 0.4 the label reads 3 - 0 = 3, and at 2.7 it reads 1.
		if(UI_GAME_321_starttimer<3)
		{
			//============做到它只活3秒===================
			ui_game_321.enabled = true;
			ui_game_321.text=""+(3-(int)UI_GAME_321_starttimer);
			UI_GAME_321_starttimer+=Time.deltaTime;
			//============结束================
			if(UI_GAME_321_starttimer>=3)
			{
				// The help animation is shown after the countdown, at most once per session, and
				// only if the saved flag asked for it.
				if(isshowhelp){
					NGUITools.SetActive(ui_game_helpani.gameObject,true);
					isshowhelp=false;
				}
				// Resuming after a pause waits for the countdown to finish, then restores the
				// stored gravity and velocity.
				if(isPause){
					isPause=false;
					Physics.gravity=pause_g;
					rigidbody.velocity=pause_v;
				}
				ui_game_321.enabled = false;
				StartSpeedHideButton();
				ui_game_ani.Stop();
				ui_game_ani.gameObject.transform.localRotation=Quaternion.identity;
				// A boost bought at the start replaces the level-based duration with 4 or 20
				// seconds.
				if(StartSpeed_timer>0){
					startSpeed();
					speed_daoju_timer=StartSpeed_timer;
					StartSpeed_timer=0;
				}
			}
		}
	}
	private void clearPlatforms(){
		// Without the true argument, inactive descendants are skipped; every active descendant
		// except the creator's own transform is destroyed, which Unity carries out at the end of
		// the frame.
		Transform[] _transforms = platformcreator.GetComponentsInChildren<Transform>();
		for(int i=0;i<_transforms.Length;i++)
		{
			if(_transforms[i]!=platformcreator.transform)
				Destroy(_transforms[i].gameObject);
		}
	}
	/// <summary>
	/// Player state, the platform creator and the per-run counters are all reset; the banked total
	/// stays in TotalHambersOld.
	/// </summary>
	private void resetGame(){
		playerReset();
		platformcreator.reset();
		hamber_reset();
	}
	private void playerReset(){
		JumpState					=		0;
		isFly						=		false;
		flyendzpos					=		0;
		flyendplatformindex			=		0;
		PlayerPos 					= Vector3.zero;
		speed_daoju_timer			=		-1;
		speed_isblank				=		false;
		speed_blank_timer			=		0.0f;
		citie_daoju_timer			=		-1;
		// Leaves the game paused with normal gravity saved, so the countdown's end restores -9.81
		// and zero velocity. gotoNewGame and ReBirth clear isPause right after calling this.
		isPause						= true;
		ishaveuserebirth			= false;
		Physics.gravity				=		new Vector3(0,-9.81f,0);
		pause_g						=		Physics.gravity;
		pause_v						=		Vector3.zero;
		isNeedFly					= false;
		UI_GAME_321_starttimer		=		0;
		transform.position=Vector3.zero;
		transform.localEulerAngles=Vector3.zero;
		rigidbody.velocity=Vector3.zero;
		playeranimation[player_id].CrossFade("Move");
		// stopCitie and stopSpeed run after the timers are set to -1, so both power-ups end fully.
		stopCitie();
		stopSpeed();
		UI_Game_BreakThrough_iState=0;
		UI_Game_BreakRecord_isShowed=false;
	}
	//==================================================================================================================
	public void gotoMainMenu(bool isback){
		// With isback true the method only redraws this screen; the push, cleanup and reset happen
		// only on a forward move.
		if(!isback){
			UI_stack.Push(UI_curState);
			clearPlatforms();
			playerReset();
			NGUITools.SetActive(manmenusence,true);
			manmenusence.GetComponent<Platform321>().enabled=false;
			manmenusence.transform.position=Vector3.zero;
			if(ishavenewgame && !ishaveshowchartboost){
				ishaveshowchartboost=true;
			}
		}
		// Every goto* method sets the state and then turns on exactly its own panels. A new panel
		// has to be added to each of them.
		UI_curState=UI_STATE_MAINMENU;
		NGUITools.SetActive(ui_mainmenu,true);
		NGUITools.SetActive(ui_game,false);
		NGUITools.SetActive(ui_help,false);
		NGUITools.SetActive(ui_pause,false);
		NGUITools.SetActive(ui_store_hamber,false);
		NGUITools.SetActive(ui_score_hamber_scorllview,false);
		NGUITools.SetActive(ui_store_money,false);
		NGUITools.SetActive(ui_score_end,false);
		NGUITools.SetActive(ui_highscore,false);
		Android_MainmenuCheck();
	}
	//==================================================================================================================
	public void gotoNewGame(bool isback){
		// The order matters: the menu scene is placed and enabled, old platforms are destroyed,
		// then resetGame rebuilds state. isPause is cleared afterwards because playerReset sets
		// it.
		if(!isback){
			NGUITools.SetActive(manmenusence,true);
			manmenusence.GetComponent<Platform321>().enabled=true;
			manmenusence.transform.position=Vector3.zero;
			clearPlatforms();
			resetGame();
			UI_stack.Push(UI_curState);
			asGameBG.Play();
			asMenuBG.Pause();
			UI_GAME_321_starttimer=0;
			ui_game_ani.Play();
			isPause=false;
			ishavenewgame=true;
			if(isShowAdMob)
				StoreKitBinding.hideAdmob ();
		}
		UI_curState=UI_STATE_GAME;
		NGUITools.SetActive(ui_mainmenu,false);
		NGUITools.SetActive(ui_game,true);
		NGUITools.SetActive(ui_help,false);
		NGUITools.SetActive(ui_pause,false);
		NGUITools.SetActive(ui_store_hamber,false);
		NGUITools.SetActive(ui_score_hamber_scorllview,false);
		NGUITools.SetActive(ui_store_money,false);
		NGUITools.SetActive(ui_score_end,false);
		NGUITools.SetActive(ui_highscore,false);
		// StartSpeedShowButton shows the boost buttons only for items still owned and clears any
		// earlier choice.
		StartSpeedShowButton();
		checkGameUI();
	}
	/// <summary>
	/// Does not reset the player or platforms; it restarts the countdown, and the countdown then
	/// unpauses and restores the stored physics.
	/// </summary>
	public void gotoResumeGame(bool isback){
		if(!isback){
			UI_stack.Push(UI_curState);
			asGameBG.Play();
			asMenuBG.Pause();
			UI_GAME_321_starttimer=0;
			if(isShowAdMob)
				StoreKitBinding.hideAdmob ();
		}
		UI_curState=UI_STATE_GAME;
		NGUITools.SetActive(ui_mainmenu,false);
		NGUITools.SetActive(ui_game,true);
		NGUITools.SetActive(ui_help,false);
		NGUITools.SetActive(ui_pause,false);
		NGUITools.SetActive(ui_store_hamber,false);
		NGUITools.SetActive(ui_score_hamber_scorllview,false);
		NGUITools.SetActive(ui_store_money,false);
		NGUITools.SetActive(ui_score_end,false);
		NGUITools.SetActive(ui_highscore,false);
		StartSpeedHideButton();
		checkGameUI();
	}
	public void gotoPause(bool isback){
		// Pausing is refused during the countdown, including when it is reached through gotoBack;
		// the state then stays unchanged.
		if(UI_GAME_321_starttimer<3) return;
		if(!isback){
			UI_stack.Push(UI_curState);
			isPause=true;
			// Physics is saved before being zeroed, because Update keeps it at zero while this
			// screen shows.
			pause_g=Physics.gravity;
			pause_v=rigidbody.velocity;
			Physics.gravity=Vector3.zero;
			rigidbody.velocity=Vector3.zero;
			asGameBG.Pause();
			asMenuBG.Play();
			Daoju_savedate_save();
			if(isShowAdMob)
				StoreKitBinding.showAdmob ();
			UI_Game_BreakAni_Hide();
		}
		UI_curState=UI_STATE_PAUSE;
		NGUITools.SetActive(ui_mainmenu,false);
		NGUITools.SetActive(ui_game,false);
		NGUITools.SetActive(ui_help,false);
		NGUITools.SetActive(ui_pause,true);
		NGUITools.SetActive(ui_store_hamber,false);
		NGUITools.SetActive(ui_score_hamber_scorllview,false);
		NGUITools.SetActive(ui_store_money,false);
		NGUITools.SetActive(ui_score_end,false);
		NGUITools.SetActive(ui_highscore,false);
	}
	public void gotoHelp(bool isback){
		if(!isback){
			UI_stack.Push(UI_curState);
		}
		UI_curState=UI_STATE_HELP;
		NGUITools.SetActive(ui_mainmenu,false);
		NGUITools.SetActive(ui_game,false);
		NGUITools.SetActive(ui_help,true);
		NGUITools.SetActive(ui_pause,false);
		NGUITools.SetActive(ui_store_hamber,false);
		NGUITools.SetActive(ui_score_hamber_scorllview,false);
		NGUITools.SetActive(ui_store_money,false);
		NGUITools.SetActive(ui_score_end,false);
		NGUITools.SetActive(ui_highscore,false);
	}
	public void gotoHighScore(bool isback){
		if(!isback){
			UI_stack.Push(UI_curState);
		}
		UI_curState=UI_STATE_HIGHSCORE;
		NGUITools.SetActive(ui_mainmenu,false);
		NGUITools.SetActive(ui_game,false);
		NGUITools.SetActive(ui_help,false);
		NGUITools.SetActive(ui_pause,false);
		NGUITools.SetActive(ui_store_hamber,false);
		NGUITools.SetActive(ui_score_hamber_scorllview,false);
		NGUITools.SetActive(ui_store_money,false);
		NGUITools.SetActive(ui_score_end,false);
		NGUITools.SetActive(ui_highscore,true);
	}
	public void gotoScoreEnd(bool isback){
		if(!isback){
			UI_stack.Push(UI_curState);
			asGameBG.Pause();
			asMenuBG.Play();
			// The distance is truncated to whole meters before reporting: 1234.9 is reported as
			// 1234.
			GameCenterBinding.reportScore ((Int64)GameDistance, "score");
			isPause=true;
			if(isShowAdMob)
				StoreKitBinding.showAdmob ();
			HighestScore_lastdistance=(int)GameDistance;
			HighestScore_lasthamber=GameHambers;
			// The best score is replaced only when the distance is strictly greater, and the
			// hamburger count of that run is stored with it.
			if(HighestScore_lastdistance>HighestScore_maxdistance)
			{
				HighestScore_maxdistance=HighestScore_lastdistance;
				HighestScore_maxhamber=HighestScore_lasthamber;
			}
			Daoju_savedate_save();
			UI_Game_BreakAni_Hide();


			RatingCheck(); //点击了show ,就永远不显示更多game了
		}
		UI_curState=UI_STATE_SCORE_END;
		NGUITools.SetActive(ui_mainmenu,false);
		NGUITools.SetActive(ui_game,false);
		NGUITools.SetActive(ui_help,false);
		NGUITools.SetActive(ui_pause,false);
		NGUITools.SetActive(ui_store_hamber,false);
		NGUITools.SetActive(ui_score_hamber_scorllview,false);
		NGUITools.SetActive(ui_store_money,false);
		NGUITools.SetActive(ui_score_end,true);
		NGUITools.SetActive(ui_highscore,false);
		// The rebirth button is hidden if it was used in this run, which allows one rebirth per
		// run.
		if(ishaveuserebirth){
			NGUITools.SetActive(rebirthbutton.gameObject,false);
		}
		NGUITools.SetActive(UI_ISGOTOSTORE,false);
		Android_ScoreEndCheck();
	}
	public void gotoStoreHamber(bool isback){//金币购买界面
		if(!isback){
			UI_stack.Push(UI_curState);
		}
		UI_curState=UI_STATE_STORE_HAMBER;
		NGUITools.SetActive(ui_mainmenu,false);
		NGUITools.SetActive(ui_game,false);
		NGUITools.SetActive(ui_help,false);
		NGUITools.SetActive(ui_pause,false);
		NGUITools.SetActive(ui_store_hamber,true);
		NGUITools.SetActive(ui_score_hamber_scorllview,true);
		NGUITools.SetActive(ui_store_money,false);
		NGUITools.SetActive(ui_score_end,false);
		NGUITools.SetActive(ui_highscore,false);
		Android_HamberStoreCheck();
	}
	public void gotoStoreMoney(bool isback){//现金购买界面
		// For Android_isAmazon the method returns before pushing or switching, so the current
		// screen stays.
		if(Android_isAmazon)return;
		if(!isback){
			UI_stack.Push(UI_curState);
		}
		UI_curState=UI_STATE_STORE_MONEY;
		NGUITools.SetActive(ui_mainmenu,false);
		NGUITools.SetActive(ui_game,false);
		NGUITools.SetActive(ui_help,false);
		NGUITools.SetActive(ui_pause,false);
		NGUITools.SetActive(ui_store_hamber,false);
		NGUITools.SetActive(ui_score_hamber_scorllview,false);
		NGUITools.SetActive(ui_store_money,true);
		NGUITools.SetActive(ui_score_end,false);
		NGUITools.SetActive(ui_highscore,false);
		// Only one of the two platform store panels is deactivated here; the other keeps whatever
		// state it already had.
		if(isiOS){
			NGUITools.SetActive(StoreMoney_android,false);
		}else{
			NGUITools.SetActive(StoreMoney_ios,false);
		}
		checkMoneyUI();
	}
	public void gotoBack(){
		// Popping an empty stack throws. States without a case here, such as game, help and high
		// score, are popped and nothing changes on screen.
		switch((int)UI_stack.Pop()){
			case UI_STATE_STORE_HAMBER:
				gotoStoreHamber(true);
				break;
			case UI_STATE_MAINMENU:
				gotoMainMenu(true);
				break;
			case UI_STATE_PAUSE:
				gotoPause(true);
				break;
			case UI_STATE_SCORE_END:
				gotoScoreEnd(true);
				break;
			case UI_STATE_STORE_MONEY:
				gotoStoreMoney(true);
				break;
		}
	}
	//==================================================================================================================
	public void hamber_reset(){//玩了一下后重置游戏资源
		// TotalHambers still holds the previous run's total, so copying it banks the previous
		// run's hamburgers before GameHambers returns to 0.
		GameDistance=0;
		GameHambers=0;
		TotalHambersOld=TotalHambers;
	}
	//==================================================================================================================
	public void Daoju_savedate_load(){
		//Debug用，删除存档
		if(!isLoadLevelHambers){
			Daoju_savedate_save();
			switch(Daoju_playerinfo){
				case 0:
				case 2:
					SelectPlayer(0);
					break;
				case 1:
					SelectPlayer(1);
					break;
			}
		}else {
			// A missing "TotalHambers" key gives 0. The key is written by Daoju_savedate_save from
			// TotalHambers.
			TotalHambersOld = PlayerPrefs.GetInt("TotalHambers");
			Daoju_level_bighamber = PlayerPrefs.GetInt("Daoju_level_bighamber",0);
			Daoju_level_citie = PlayerPrefs.GetInt("Daoju_level_citie",0);
			Daoju_level_speed = PlayerPrefs.GetInt("Daoju_level_speed",1);
			Daoju_rebirth = PlayerPrefs.GetInt("Daoju_rebirth",0);
			Daoju_startspeed1 = PlayerPrefs.GetInt("Daoju_startspeed1",0);
			Daoju_startspeed2 = PlayerPrefs.GetInt("Daoju_startspeed2",0);
			Daoju_playerinfo = PlayerPrefs.GetInt("Daoju_playerinfo",0);
			HighestScore_lastdistance = PlayerPrefs.GetInt("HighestScore_lastdistance",0);
			HighestScore_lasthamber = PlayerPrefs.GetInt("HighestScore_lasthamber",0);
			HighestScore_maxdistance = PlayerPrefs.GetInt("HighestScore_maxdistance",0);
			HighestScore_maxhamber = PlayerPrefs.GetInt("HighestScore_maxhamber",0);
			Debug.Log("Daoju_playerinfo:"+Daoju_playerinfo);
			// A stored "playerselect" overrides the choice derived from Daoju_playerinfo; -1 means
			// no stored choice. Player info values 0 and 2 both select character 0.
			int _out = PlayerPrefs.GetInt("playerselect",-1);
			if(_out==-1){
				switch(Daoju_playerinfo){
					case 0:
					case 2:
						SelectPlayer(0);
						break;
					case 1:
						SelectPlayer(1);
						break;
				}
			}else{
				SelectPlayer(_out);
			}
			isShowAdMob = PlayerPrefs.GetInt("isShowAdMob",1)==1 ? true : false;
			
			if(isShowAdMob)
				StoreKitBinding.showAdmob ();
			else
				StoreKitBinding.hideAdmob ();
			isHaveShared=PlayerPrefs.GetInt("isHaveShared",0)==1 ? true:false;
			isshowhelp=PlayerPrefs.GetInt("isshowhelp",1)==1 ? true:false;
			// The help flag is cleared in storage right away, so the help animation shows in the
			// first session only.
			if(isshowhelp)PlayerPrefs.SetInt("isshowhelp",0);
		}
	}
	//==================================================================================================================
	public void Daoju_savedate_save(){
		// Only the total is saved, not TotalHambersOld, so a save made mid-run already includes
		// that run's hamburgers.
		PlayerPrefs.SetInt("Daoju_level_bighamber",Daoju_level_bighamber);
		PlayerPrefs.SetInt("Daoju_level_citie",Daoju_level_citie);
		PlayerPrefs.SetInt("Daoju_level_speed",Daoju_level_speed);
		PlayerPrefs.SetInt("Daoju_rebirth",Daoju_rebirth);
		PlayerPrefs.SetInt("Daoju_startspeed1",Daoju_startspeed1);
		PlayerPrefs.SetInt("Daoju_startspeed2",Daoju_startspeed2);
		PlayerPrefs.SetInt("Daoju_playerinfo",Daoju_playerinfo);
		PlayerPrefs.SetInt("TotalHambers",TotalHambers);
		PlayerPrefs.SetInt("isShowAdMob",isShowAdMob?1:0);
		PlayerPrefs.SetInt("HighestScore_lastdistance",HighestScore_lastdistance);
		PlayerPrefs.SetInt("HighestScore_lasthamber",HighestScore_lasthamber);
		PlayerPrefs.SetInt("HighestScore_maxdistance",HighestScore_maxdistance);
		PlayerPrefs.SetInt("HighestScore_maxhamber",HighestScore_maxhamber);
	}
	/// <summary>
	/// Resumes straight into a flight: gotoResumeGame pushes and switches to the game, playerReset
	/// clears the state, and fly() launches. The timer of 3.5 skips the countdown. GameDistance and
	/// GameHambers are not reset, so the score continues.
	/// </summary>
	public void ReBirth(){
		if(Daoju_rebirth>0){
			gotoResumeGame(false);
			playerReset();
			fly();
			UI_GAME_321_starttimer=3.5f;
			isPause=false;
			Daoju_rebirth-=1;
			Daoju_savedate_save();
			ishaveuserebirth=true;
		}else{
			// With no rebirths left, the offer to visit the store is shown instead.
			showIsGoToStroeUI();
		}
	}
	private void StartSpeedHideButton(){
		NGUITools.SetActive(startspeed1.gameObject,false);
		NGUITools.SetActive(startspeed2.gameObject,false);
	}
	private void StartSpeedShowButton(){
		StartSpeedHideButton();
		if(Daoju_startspeed1>0){
			NGUITools.SetActive(startspeed1.gameObject,true);
		}
		if(Daoju_startspeed2>0){
			NGUITools.SetActive(startspeed2.gameObject,true);
		}
		// Clears any boost chosen earlier, so a new run starts without one unless a button is
		// pressed.
		StartSpeed_timer=0;
	}
	public void StartSpeed1(){
		if(Daoju_startspeed1>0){
			// Both buttons are hidden after a choice, so only one boost can be used per run; the
			// count is saved right away.
			StartSpeed_timer=Daoju_startspeedtime[0];
			StartSpeedHideButton();
			Daoju_startspeed1-=1;
			Daoju_savedate_save();
		}
	}
	public void StartSpeed2(){
		if(Daoju_startspeed2>0){
			StartSpeed_timer=Daoju_startspeedtime[1];
			StartSpeedHideButton();
			Daoju_startspeed2-=1;
			Daoju_savedate_save();
		}
	}
	//==================================================================================================================
	public void SelectPlayer(int id){
		// Deactivates every other character object and then activates the chosen one. An id
		// outside player_gameobjs throws.
		for(int i=0;i<player_gameobjs.Length;i++)
		{
			if(i!=id)
				NGUITools.SetActive(player_gameobjs[i],false);
		}
		player_id=id;
		NGUITools.SetActive(player_gameobjs[player_id],true);
	}
	//==================================================================================================================
	public void Money_StartBuy(int id){
		// No purchase starts and no loading panel opens when payments are unavailable.
		if(StoreKitBinding.canMakePayments()){
			StoreKitBinding.purchaseProduct(Money_ProductsID[id],1);
			Money_isBuyProcessing =true;
			NGUITools.SetActive(UI_load.gameObject,true);
		}
	}
	public void Money_EndBuy(string id){
		//=======在这完成代币交易======================
		NGUITools.SetActive(UI_load.gameObject,false);
		// IDs that match none of the four entries grant nothing and are not saved; the loading
		// panel is hidden in every case.
		if(id.Equals(Money_ProductsID[0])){
			isShowAdMob=false;
			StoreKitBinding.hideAdmob ();
			// Both fields are raised: Old keeps the grant through UI_Update's recomputation, and
			// Total makes the save include it.
			TotalHambersOld+=Daoju_moneyhambers[0];
			TotalHambers+=Daoju_moneyhambers[0];
			Daoju_savedate_save();
		}else if(id.Equals(Money_ProductsID[1])){
			TotalHambersOld+=Daoju_moneyhambers[1];
			TotalHambers+=Daoju_moneyhambers[1];
			Daoju_savedate_save();
		}else if(id.Equals(Money_ProductsID[2])){
			TotalHambersOld+=Daoju_moneyhambers[2];
			TotalHambers+=Daoju_moneyhambers[2];
			Daoju_savedate_save();
		}else if(id.Equals(Money_ProductsID[3])){
			TotalHambersOld+=Daoju_moneyhambers[3];
			TotalHambers+=Daoju_moneyhambers[3];
			Daoju_savedate_save();
		}
	}
	//==================================================================================================================
	public void share(bool isGetHambers){
		// Does nothing on non-iOS builds. The hamburger reward is paid only when isGetHambers is
		// true, and the share button is then hidden and its flag saved.
		if(isiOS)
		{
			StoreKitBinding.share ();
			if(isGetHambers){
				TotalHambersOld+=Daoju_moneyhambers[4];
				TotalHambers+=Daoju_moneyhambers[4];
				Daoju_savedate_save();
				isHaveShared=true;
				PlayerPrefs.SetInt("isHaveShared",isHaveShared?1:0);
				NGUITools.SetActive(UI_Money_sharebutton,false);
			}
		}
	}
	private void checkMoneyUI(){
		if(isiOS){
			if(isHaveShared)
				NGUITools.SetActive(UI_Money_sharebutton,false);
		}
		// Once ads are removed, the remove-ads button is hidden and the other buttons move up 120
		// units into its space, only once per session because of checkMoneyUI_ischecked.
		if(!isShowAdMob){
			NGUITools.SetActive(UI_Money_removead,false);
			if(!checkMoneyUI_ischecked){
				checkMoneyUI_ischecked=true;
				UI_Money_1.transform.localPosition=
					new Vector3(0,UI_Money_1.transform.localPosition.y+120,0);
				UI_Money_20.transform.localPosition=
					new Vector3(0,UI_Money_20.transform.localPosition.y+120,0);
				UI_Money_100.transform.localPosition=
					new Vector3(0,UI_Money_100.transform.localPosition.y+120,0);
				UI_Money_sharebutton.transform.localPosition=
					new Vector3(0,UI_Money_sharebutton.transform.localPosition.y+120,0);
			}
		}
	}
	//==================================================================================================================
	private void checkGameUI(){
		// Screens 640 or narrower use the 960 sprite, and wider ones use the 1024 sprite.
		if(Screen.width<=640){//iphone4
			UI_GAME_IPAD1024.enabled=false;
			UI_GAME_IPHONE960.enabled=true;
		}else{
			UI_GAME_IPAD1024.enabled=true;
			UI_GAME_IPHONE960.enabled=false;
		}
		UI_Game_BreakAni_Hide();
		NGUITools.SetActive(ui_game_helpani.gameObject,false);
		NGUITools.SetActive(UI_GAME_Star,false);
	}
	//==================================================================================================================
	public void showIsGoToStroeUI(){
		NGUITools.SetActive(UI_ISGOTOSTORE,true);
	}
	//==================================================================================================================
	private void UI_Game_BreakAni_Update(){
		// Milestones come at 500 m, then 1000, 2000, 3000 and so on: state 1 waits for 1000, state
		// 2 for 2000.
		if(UI_Game_BreakThrough_iState==0){
			if(GameDistance>=500){
				UI_Game_BreakAni_ShowThrough(500);
				UI_Game_BreakThrough_iState++;
			}
		}else{
			if(GameDistance>=UI_Game_BreakThrough_iState*1000)
			{
				UI_Game_BreakAni_ShowThrough(UI_Game_BreakThrough_iState*1000);
				UI_Game_BreakThrough_iState++;
			}
		}
		// The new-record banner needs a positive previous best, shows once per run, and appears
		// only after the distance goes strictly above it.
		if(HighestScore_maxdistance>0 && !UI_Game_BreakRecord_isShowed && GameDistance>HighestScore_maxdistance && UI_curState == UI_STATE_GAME){
			UI_Game_BreakAni_ShowRecord();
			UI_Game_BreakRecord_isShowed=true;
		}
		// Each banner object is hidden once its animation has stopped playing.
		if(UI_Game_BreakThrough_Ani.active && !UI_Game_BreakThrough_Ani.animation.isPlaying){
			UI_Game_BreakThrough_Ani.active=false;
			UI_Game_BreakThrough_Label.enabled=false;
		}
		if(UI_Game_BreakRecord_Ani.active && !UI_Game_BreakRecord_Ani.animation.isPlaying){
			UI_Game_BreakRecord_Ani.active=false;
		}
	}
	private void UI_Game_BreakAni_ShowThrough(int distance){
		UI_Game_BreakThrough_Ani.active=true;
		UI_Game_BreakThrough_Label.enabled=true;
		UI_Game_BreakThrough_Ani.animation.Play();
		UI_Game_BreakThrough_Label.text=""+distance+"m";
		asGameBG.PlayOneShot(acLandMark);
	}
	private void UI_Game_BreakAni_ShowRecord(){
		UI_Game_BreakRecord_Ani.active=true;
		UI_Game_BreakRecord_Ani.animation.Play ();
		asGameBG.PlayOneShot(acLandMark);
	}
	private void UI_Game_BreakAni_Hide(){
		UI_Game_BreakRecord_Ani.active=false;
		UI_Game_BreakThrough_Ani.active=false;
		UI_Game_BreakThrough_Label.enabled=false;
	}
	//==================================================================================================================
	void Awake () {
		// Awake runs before any Start, so player is set before other scripts' Start methods read
		// it.
		player = this;
		GameCenterBinding.authenticateLocalPlayer ();
		if(Application.platform == RuntimePlatform.IPhonePlayer){
			NGUITools.SetActive(UI_load_ini.gameObject,true);
		}
	}
	//==================================================================================================================
	void OnApplicationPause() {
		// Only an active run is paused; gotoPause still refuses during the countdown.
		if(UI_curState==UI_STATE_GAME)
			gotoPause (false);
	}
	//==================================================================================================================
	private void Android_Start(){
		// Skipped entirely on iOS builds. The banner observer is initialized only when ads are
		// shown and Android_isLeTang is false.
		if(isiOS)return;
		//==========non LeTang version============
		if(isShowAdMob && !Android_isLeTang){
			AdBannerObserver.Initialize("YOUR_ADMOB_PUBLISHER_ID","test_device_code_here", 30f);
		}
		//==========Gplay version=================
		if(!Android_isAmazon){
			//此处为版本公匙
			string _publickey = "your public key from the Android developer portal here";
			_publickey = "YOUR_LICENSE_PUBLIC_KEY";
		}
	}
	private void Android_MainmenuCheck(){
		// On iOS only the start button is hidden. Otherwise share and top are hidden too, and
		// sound and store take over their positions.
		if(isiOS){
			NGUITools.SetActive(Android_Mainmenu_startbutton,false);
		}else{
			NGUITools.SetActive(Android_Mainmenu_sharebutton,false);
			NGUITools.SetActive(Android_Mainmenu_topbutton,false);
			Android_Mainmenu_soundbutton.transform.localPosition=Android_Mainmenu_sharebutton.transform.localPosition;
			Android_Mainmenu_storebutton.transform.localPosition=Android_Mainmenu_topbutton.transform.localPosition;
			NGUITools.SetActive(Android_Mainmenu_startbutton,false);
		}
	}
	private void Android_HamberStoreCheck(){
		if(isiOS)return;
	}
	private void Android_ScoreEndCheck(){
		if(isiOS)return;
		// Off iOS the score screen shows the more-games button instead of the top-10 button.
		NGUITools.SetActive(Android_ScoreEnd_top10button,false);
		NGUITools.SetActive(Android_ScoreEnd_moregamebutton,true);
	}
	private void OnApplicationQuit() {
	}
	public static DateTime getNextXDayTime(int theValue) {
		// Adds the given number of days, keeping the time of day. A time before 9 o'clock is moved
		// to between 9 and 10 the same day: at 07:30 with a random value of 0.4, 9 + 0.4 - 7 = 2.4
		// hours gives 09:54.
		DateTime nextDayTime = System.DateTime.Now.AddDays(theValue);
		if(nextDayTime.CompareTo(System.DateTime.Now)>0){
			if(nextDayTime.Hour<9){
				nextDayTime = nextDayTime.AddHours(9+UnityEngine.Random.value-nextDayTime.Hour);
			}else if(nextDayTime.Hour>23){
				nextDayTime = nextDayTime.AddHours(33+UnityEngine.Random.value-nextDayTime.Hour);
			}
		}
		return nextDayTime;
	}
	public void RatingCheck(){
		// The first call only records the current time. Later calls show UI_Prompt once more than
		// a day has passed since the recorded time, then record the current time again.
		string _time = PlayerPrefs.GetString("rating_time",string.Empty);
		if(_time.Equals(string.Empty)){
			PlayerPrefs.SetString("rating_time",System.DateTime.Now.ToString());
			return;
		}
		// "haveshow" is written by RatingShow and stops the prompt for good.
		if(_time.Equals("haveshow"))return;
		System.DateTime _tempDateTime = DateTime.Parse(_time);
		_tempDateTime = _tempDateTime.AddDays(1);
		if(_tempDateTime.CompareTo(System.DateTime.Now)<0){
			NGUITools.SetActive(player.UI_Prompt,true);
			PlayerPrefs.SetString("rating_time",System.DateTime.Now.ToString());
		}
	}
	public void RatingShow(){
		// Writing the marker first means RatingCheck never prompts again. The store page that
		// opens depends on isiOS and the two Android flags.
		PlayerPrefs.SetString("rating_time","haveshow");
		if(isiOS){
			Application.OpenURL("https://itunes.apple.com/app/idYOUR_APP_ID");
		}
		else{
			if(Android_isAmazon && !Android_isLeTang)
				Application.OpenURL("http://www.amazon.com/gp/mas/dl/android?p=com.lorvelin.allinrunner.amazon");
			else if(Android_isAmazon && Android_isLeTang)
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.lejellyk.cityrunner3d");
			else
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.lorvelin.allinrunner");
		}
	}
}
