/*
 * Runs one play session of a color-sorting game, either in numbered levels (objstart.GAMEMODE ==
 * 1) or in an endless score mode. In level mode, GenerateLevel decodes the level's object code and
 * weights into inputlist. It then uses Invoke to start a spawn method chosen by name (l0 to l5,
 * L6, L7), and each call spawns the next entry, configures it through control and adds it to
 * objlist. In endless mode, HighScoreController fills the same role, unlocking more object kinds
 * over time and speeding up. FixedUpdate ends a level once objlist reaches the planned count and
 * nothing tagged is left. LevelLost is the shared exit: it shows the game-over panel, handles ad
 * and save bookkeeping, cancels every loop and restores the values saved by Copy.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using GameAnalyticsSDK;

public class ControllerScript : MonoBehaviour {

	//prefabs
	public Color temp;
	/// <summary>
	/// sb holds four side-ball variants, which ArrayToGO picks in pairs {0,3} or {1,2}; rb holds
	/// the two numbered balls, and the size of rb[0]'s sprite sets where l3, l4, L6 and L7 spawn.
	/// </summary>
	public GameObject [] sb,rb;
	public GameObject bomb,ob_reverse,v_catchme,Rball;
	public GameObject objcanvas,LBoards,ScoreText;
	public GameObject tempCanvas;
	/// <summary>
	/// v_white and v_black are the two background halves made at setup; control hands them to
	/// reverser objects outside l5.
	/// </summary>
	public GameObject whitepart,blackpart,bar,v_white,v_black;
	/// <summary>
	/// Quadrant parts for l5. Place reassigns them by position after a swap, and ArrayToGO and
	/// ChooseRightDirection read their instance names to tell which color is on the left of a row.
	/// </summary>
	public GameObject v_topright,v_topleft,v_bottomleft,v_bottomright;
	/// <summary>
	/// Needs at least two slots: l5 stores its upper circle in index 0 and its lower circle in
	/// index 1.
	/// </summary>
	public GameObject [] v_circle;
	public GameObject circle,v_top,v_bottom;
	public GameObject timer,v_open,levelloading;
	public GameObject []circles,others,colored,catchmes;
	public GameObject gameover,lastcreated;
	public static GameObject CONTROLLER;

	/// <summary>
	/// Ad countdown. An interstitial is requested only while this equals TimesToNextAd exactly;
	/// LevelLost subtracts from it and shows the ad once it is zero or below.
	/// </summary>
	public static float ToShowAds = 80;
	public static readonly float TimesToNextAd = 80f;

	/// <summary>
	/// type must equal a spawn method name, because Invoke and CancelInvoke use it as one. Each
	/// *copy field is part of the snapshot that Copy takes, which is used to restore after a loss
	/// or to replay after the tutorial.
	/// </summary>
	public static string type,typecopy;
	/// <summary>
	/// v_rate is the current spawn rate; each delay is drawn between INVMIN/v_rate and
	/// INVMAX/v_rate seconds, so a higher rate spawns faster.
	/// </summary>
	public static float v_rate,v_ratecopy;
	public static int sideschance,sidecopy;
	public static int remain;
	public static string smessage,smessagecopy;
	/// <summary>
	/// Example: at rate 12 the next spawn comes after 0.67 to 1 second, and at rate 32 after 0.25
	/// to 0.375 seconds.
	/// </summary>
	public const float INVMIN = 8f, INVMAX = 12f;
	/// <summary>
	/// v_f is the top rate; the level loops clamp v_rate to the saved v_fcopy.
	/// </summary>
	public static float v_f,v_fcopy;
	/// <summary>
	/// Clearing a level with this number reports 'finished' instead of 'success'.
	/// </summary>
	public static int MAXLEVELS = 170;
	/// <summary>
	/// FixedUpdate treats any value of zero or below as a loss.
	/// </summary>
	public static int v_life = 1;
	public static float v_r,v_rcopy;
	public static int[] chancearraycopy;
	public float acc;
	public static float acccopy;
	/// <summary>
	/// 1 while a run is set up and spawning. At 0, the next spawn call rebuilds the background;
	/// FixedUpdate's finish check runs only while this is 1.
	/// </summary>
	public int firstload;
	public static string allowedcode;//tells us types of objects a level has 0 for sides, 1 for bomb etc.
	/// <summary>
	/// Read index into inputlist, shared by all level spawn methods; it stops at the last index, so
	/// that entry repeats until the finish check cancels the loops.
	/// </summary>
	public int cur_l1;
	public float random_v,random_pos;
	public static float timeleft,timecopy;
	/// <summary>
	/// direction is +1 or -1 and is passed on by control. v_newpos is 0 or 1 for the two-half
	/// layout, and l5 and l3/l4 set it to 2 and 3. v_score and v_highscore are used by endless
	/// mode.
	/// </summary>
	public static int direction = -1,v_newpos,v_score,v_highscore,counter,countercopy,LEVEL;
	public static float circlesy = -1000;
	public AudioSource mysource;
	public AudioClip soundsuccess, RealSuccessSound, FinishingSound;
	/// <summary>
	/// SCALE maps a 1920-pixel-tall layout to the real screen height.
	/// </summary>
	public static float SCALE=0,LOCAL_WIDTH,FPSTIME;
	public float STARTPOSITION, CSTARTPOSITION;//CIRCLECANVASPOSITION
	public static float barheight;

	/// <summary>
	/// Endless-mode state: AllowedCodeChanger counts spawns until the weights change, and
	/// AllowPhase counts how many characters of GetAllow have been moved into allowedcode.
	/// </summary>
	int AllowedCodeChanger;
	string GetAllow;
	int AllowPhase;
	/// <summary>
	/// Six values: the weights for codes '0', '1', '2', '5' and '6' in that order, then the
	/// side-ball chance passed to ArrayToGO.
	/// </summary>
	int[] StyleCurrent;
	AdScript AScript;
	/// <summary>
	/// Reset by GenerateLevel and by HighScoreController's setup.
	/// </summary>
	bool LevelLostCalled; // To make sure the LevelLost function isn't getting multiple false calls
	bool tutorialShown = false;

	/// <summary>
	/// AllowedObjects returns allowed_ao itself, and obj_ro is set to that same list and then
	/// cleared, so a caller must finish with the result before the next call.
	/// </summary>
	List<string> obj_ro = new List<string>();
	List<string> allowed_ao = new List<string>();
	/// <summary>
	/// objlist counts the objects spawned in the current level and is compared with countercopy;
	/// inputlist is the planned spawn sequence; Pass_List holds endless-mode weights aligned with
	/// AllowedObjects' output.
	/// </summary>
	List<GameObject> objlist = new List<GameObject>();
	List<string> inputlist = new List<string>();
	List<int> Pass_List = new List<int>();

	void Awake ()
	{
		LevelLostCalled = false;
		// Set in Awake, which Unity runs before any Start, so the reference exists by the time
		// Start methods run.
		CONTROLLER = this.gameObject;//Represent Controller Script
	}
	void Start () {

		//inic variables
		FPSTIME = 0.016666668f;
		// Example: a screen 1280 tall and 720 wide gives SCALE 0.667 and LOCAL_WIDTH 720; a screen
		// only 600 wide caps LOCAL_WIDTH at 600.
		SCALE = (float)Screen.height / 1920;
		LOCAL_WIDTH = SCALE * 1080;
		if (LOCAL_WIDTH >= Screen.width)
			LOCAL_WIDTH = Screen.width;
		// Screen.height / 2 is integer division before the scaled offsets are added; at a height
		// of 1920 this gives STARTPOSITION 1088 and CSTARTPOSITION 1056.
		STARTPOSITION = Screen.height /2 + (128 * SCALE);
		CSTARTPOSITION = Screen.height /2 + (96 * SCALE);
		barheight = 8 * SCALE;//bar in the middle to detect which side a ball is on

		objcanvas.GetComponent<ScaleCanvas> ().CallMe ();
		// With the orthographic size at half the screen height, one world unit is one pixel, which
		// is why positions here are in pixels.
		Camera.main.orthographicSize = Screen.height / 2;
		mysource = GetComponent<AudioSource> ();
		levelloading = GameObject.Find ("levelloading(Clone)");
		AScript = levelloading.GetComponent<AdScript> ();
		gameover = GameObject.Find ("gov");

		// Level mode hides the two score texts of the game-over panel, gives objstart this object,
		// then asks it to load the level in LoadTheLevel.
		if (objstart.GAMEMODE == 1) {
			gameover.transform.GetChild (0).GetChild (0).gameObject.SetActive (false);
			gameover.transform.GetChild (0).GetChild (1).gameObject.SetActive (false);

			objstart.controller = gameObject;
			levelloading.GetComponent<objstart> ().Nextlevel (objstart.LoadTheLevel);
		}

		//Infinite
		else
		{
			//inic variables
			temp = Color.gray ;
			temp.a = .5f;
			// Endless mode turns ScoreText into a large, half-transparent gray number at the
			// center.
			ScoreText.GetComponent<Text> ().color = temp;
			ScoreText.GetComponent<Text> ().fontSize = 360;
			ScoreText.transform.position = new Vector3 (0, 0, ScoreText.transform.position.z);
			levelloading.GetComponent<BannerScript> ().bannerView.Hide ();


			//Build Background
			objcanvas.transform.GetChild (1).gameObject.SetActive (true);
			gameover.transform.GetChild (0).GetChild (0).gameObject.SetActive (true);
			gameover.transform.GetChild (0).GetChild (1).gameObject.SetActive (true);
			// The halves sit a quarter of the screen width left and right of center, at depth 10.
			v_white = Instantiate (whitepart, new Vector3 (0 - (Mathf.Ceil ((float)Screen.width / 4)), 0, 10), Quaternion.identity);
			v_black = Instantiate (blackpart, new Vector3 (Mathf.Ceil (((float)Screen.width / 4)), 0, 10), Quaternion.identity);

			Invoke("HighScoreController", .25f);//wait to make sure all inic are done
		}
	}
	/// <summary>
	/// Snapshot taken during GenerateLevel's setup. LevelLost restores v_rate and type from it, and
	/// DestroyTutorial replays GenerateLevel with it.
	/// </summary>
	void Copy(){
		//Keep save for revert
		timecopy = timeleft;
		typecopy = type;
		v_ratecopy = v_rate;
		countercopy = counter;
		sidecopy = sideschance;
		acccopy = acc;
		v_rcopy = v_r;
		v_fcopy = v_f;
		smessagecopy = smessage;
	}
	void FixedUpdate () {
		//check if somebody cheated and changed v_life;Losing condition
		if (v_life <= 0) {
			// v_life goes back to 1 before LevelLost, so the next physics step does not report the
			// loss again.
			v_life = 1;
			LevelLost ("fail");
		}

		//Check if Level is finished
		//-> all objects cleared, circles cleared
		if(firstload==1 && objstart.GAMEMODE==1 && objlist.Count >= countercopy){//Loop Stops when Level finished

			// Reaching this point means that in level mode the planned number of objects has been
			// spawned. Every loop is cancelled by name because any of them may be running, and l0
			// runs two at once.
			CancelInvoke ("HighScoreController");//to make sure it stops
			CancelInvoke ("l0");//for design
			CancelInvoke ("l1");//for design
			CancelInvoke ("l2");//for design
			CancelInvoke ("l3");//for design
			CancelInvoke ("l4");//for design
			CancelInvoke ("l5");//for design
			CancelInvoke ("L6");//for design
			CancelInvoke ("L7");//for design

			circles = GameObject.FindGameObjectsWithTag ("circles");
			others = GameObject.FindGameObjectsWithTag ("others");
			catchmes = GameObject.FindGameObjectsWithTag ("catchme");

			// The level ends only once nothing tagged circles, others or catchme remains; until
			// then this block repeats every physics step with the loops already cancelled.
			if (circles.Length <= 0 && others.Length <=0 && catchmes.Length <=0) {
				if (LEVEL + 1 > MAXLEVELS){
					// firstload is cleared first, so the next step does not schedule the delayed
					// call again.
					firstload = 0;
					Invoke ("LevelLostFinished", 0.75f);
				}
				else{
					firstload = 0;
					AudioSource.PlayClipAtPoint (FinishingSound, Camera.main.transform.position, 1);

					if (typecopy == "l5")
						timerscript.working = 0;//stop timer
					
					// LevelLost runs 0.75 seconds after the screen has emptied.
					Invoke ("LevelLostCaller", 0.75f);
				}
			}
		}
	}

	//Difference between original "SUCCESS", and "FINISHED" = for GameAnalytics initialization
	void LevelLostFinished()
	{
		LevelLost ("finished");
	}
	void LevelLostCaller()
	{
		LevelLost ("success");
	}

	/// <summary>
	/// speeds holds the start rate, the top rate and a multiplier. acc is the per-spawn growth: a
	/// start of 8, a top of 20, 40 objects and a multiplier of 1 give acc 0.3, so v_rate reaches 20
	/// on the 40th spawn. Only the message 'w' starts the level at once; any other message is shown
	/// in the warning first, and on the first pass at level 6 the tutorial comes before it.
	/// </summary>
	public void GenerateLevel(string leveltype,int currentlevel, int circlecount, float[] speeds,float tmer,string allowedcode_gl,int sideschance_gl,int[] chancearray_gl,string startmessage){
		//Inic Variables
		LevelLostCalled = false; // Reset it
		levelloading.GetComponent<BannerScript> ().bannerView.Hide ();
		smessage = startmessage;
		remain = circlecount;
		counter = circlecount;
		LEVEL = currentlevel;
		v_f = speeds [1];//v_current speed
		v_rate = speeds [0];//v_rate speed
		v_r = speeds [2];
		acc = (v_f - v_rate)/circlecount*speeds[2];
		sideschance = sideschance_gl;//chance of left or right side to show up
		type = leveltype;//'l0' = neither sides nor middle, 'l1' = downside moving upwards, 'l2' = upside moving downwards, 'l3' = right to left, 'l4' = left to right, 'l5'=4 circles in one
		allowedcode = allowedcode_gl;
		chancearraycopy = chancearray_gl;
		if (type == "l5")
			timeleft = tmer;
		
		Copy ();//copy

		if (startmessage == "w") {
			objstart.CURRENTLEVEL = currentlevel > 0 ? currentlevel: 1;//to set correct current level....
			objstart.LASTLEVELPLAYED = currentlevel > 0 ? currentlevel: 1;
			SaveLoad.Save ();

			List<int> chancearray = new List<int>();
			List<string> allowedobjects = new List<string> ();

			// AllowedObjects filters by the type field, so type must already hold leveltype here.
			allowedobjects = AllowedObjects (allowedcode);

			chancearray.AddRange (chancearray_gl);
			// Fits the weights to the decoded objects by dropping extra weights from the end or
			// padding with 1. Example: weights [5,3,2] for two objects give abs_dif 1; the first
			// pass removes the 2, and the second finds equal counts and does nothing.
			int abs_dif = Mathf.Abs (chancearray.Count - allowedobjects.Count);
			int LastIndex = chancearray.Count - 1;
			for (int K = 0; K <= abs_dif; K++) {
				if (chancearray.Count > allowedobjects.Count) {
					chancearray.RemoveAt (LastIndex);
					LastIndex--;
				} else if (chancearray.Count < allowedobjects.Count) {
					chancearray.Add (1);
				}
			}

			// For these types AllowedObjects keeps at most the two numbered balls, so two equal
			// weights replace the given ones.
			if (type == "l3" || type == "l4" || type == "L6" || type == "L7") {
				//sides,open will not show in these kind of levels
				chancearray.Clear ();
				chancearray.AddRange (new int[] {10, 10});
			}

			// Turns weights into running totals for PickByChance; for example, [5,3] becomes
			// [5,8].
			int sum = 0;
			for (int j = 0, len1 = chancearray.Count; j < len1; j++) {
				sum += chancearray [j];
				chancearray [j] = sum;
			}

			// Plans the whole level up front; the spawn methods then read it in order through
			// cur_l1.
			inputlist = GenerateCircleList (allowedobjects ,typecopy,circlecount, chancearray);

			ScoreText.GetComponent<Text> ().text = remain.ToString ();
			if (typecopy == "l5")
				timerscript.working = 1;
			if(!mysource.isPlaying) mysource.Play();
			ScoreText.gameObject.SetActive (true);

			//Show ads
			if (ToShowAds == TimesToNextAd) 
				AScript.RequestInterstitial ();

			PauseScript.EnablePause = true;

			// Starts the spawn method whose name equals leveltype. Every one except l5 then
			// reschedules itself.
			Invoke (leveltype, 0);
		
		//With Tutorial Handler
		} else if (currentlevel == 6) {
			// DestroyTutorial later sets tutorialShown and calls GenerateLevel again with the
			// saved values. That call reaches the else branch, which shows the warning and clears
			// the flag.
			if (!tutorialShown) {
				GameObject tutorial = Instantiate (tempCanvas, Vector3.zero, Quaternion.identity);
				tutorial.GetComponent<tutorialScript> ().controller = this.gameObject;
			} else {
				tutorialShown = false;
				Transform warning = objcanvas.transform.GetChild (0);
				warning.gameObject.SetActive (true);
				warning.GetComponent<WarningScript> ().mytext = startmessage;
				warning.GetComponent<WarningScript> ().WEnabled (72);
			}
		} else {//Same Level as above
			Transform warning = objcanvas.transform.GetChild (0);
			warning.gameObject.SetActive (true);
			warning.GetComponent<WarningScript> ().mytext = startmessage;
			warning.GetComponent<WarningScript> ().WEnabled (72);
		}
	}
	/// <summary>
	/// Takes a prefab reference, not a spawned copy. Side variants, bomb, reverser, open and Rball
	/// start at x 0 and y plus or minus STARTPOSITION, while catchme gets a random x at plus or
	/// minus CSTARTPOSITION. y is positive only when type is l1. Each kind gets its own z, so
	/// overlapping sprites stack in a fixed order. Any other prefab, such as the numbered balls,
	/// gets the zero vector.
	/// </summary>
	public Vector3 Placer(GameObject obj_pl){
		float v_x = 0, v_y = 0, v_z = 0;

		if (obj_pl == v_catchme) {
			float catchme_scaledWidth = v_catchme.GetComponent <SpriteRenderer>().sprite.rect.width * SCALE;

			// Keeps catchme inside LOCAL_WIDTH by its own scaled width: a width of 1080 and a
			// 100-pixel sprite at SCALE 1 give x between -440 and 440.
			v_x = Random.Range (-1 * (LOCAL_WIDTH / 2) + catchme_scaledWidth, (LOCAL_WIDTH / 2) - catchme_scaledWidth);

			if (type == "l1")
				v_y = CSTARTPOSITION;
			else
				v_y = -CSTARTPOSITION;

			v_z = 0;
		} else if (obj_pl == bomb) {
			v_x = 0;

			if (type == "l1")
				v_y = STARTPOSITION;
			else
				v_y = -STARTPOSITION;

			v_z = 1;
		} else if (obj_pl == ob_reverse) {
			v_x = 0;

			if (type == "l1")
				v_y = STARTPOSITION;
			else
				v_y = -STARTPOSITION;

			v_z = 3;
		} else if (obj_pl == v_open) {
			v_x = 0;

			if (type == "l1")
				v_y = STARTPOSITION;
			else
				v_y = -STARTPOSITION;

			v_z = 4;
		} else if (obj_pl == sb [0] || obj_pl == sb [1] || obj_pl == sb [2] || obj_pl == sb [3]) {
			v_x = 0;

			if (type == "l1")
				v_y = STARTPOSITION;
			else
				v_y = -STARTPOSITION;

			v_z = 5;
		} else if (obj_pl == Rball) {
			v_x = 0;

			if (type == "l1")
				v_y = STARTPOSITION;
			else
				v_y = -STARTPOSITION;

			v_z = 2;
		}
	
		return new Vector3 (v_x, v_y, v_z);
	}
	//a code to see which objects are more frequent
	string CreateAllowedCodeList()
	{
		// Builds the unlock order for endless mode. '0' is always first, the other four pool
		// characters follow in random order without repeats, and a '5' is appended, for example
		// '026515'. Repeats are avoided because each picked character is removed from code.
		string code = "06125", returnv = string.Empty;
		int len = code.Length, rnd = 0;

		int I = 0;

		for (; I < len; I++) {
			if (I == 0) {
				rnd = 0;
			} else {
				rnd = Random.Range (0, code.Length);
			}
			returnv += code [rnd];
			code = code.Remove(rnd, 1);
		}
		if (I == len)
			returnv += '5';
		return returnv;
	}

	/// <summary>
	/// Endless spawn loop that reschedules itself after each spawn. Whenever firstload is not 1, as
	/// on the first call or after LevelLost clears it, it resets score, speed, type l1 and the
	/// unlock sequence, and rebuilds the background.
	/// </summary>
	public void HighScoreController(){//this is a loop
		//Inic variables..even if a level has been restarted
		if (firstload != 1) {
			PauseScript.EnablePause = true;
			v_score = 0;
			LevelLostCalled = false; // Give permission to call reset once Level is lost again
				
			//Interstitial
			if (ToShowAds == TimesToNextAd)
				AScript.RequestInterstitial ();

			// Endless mode starts at rate INVMAX (12) and climbs toward 32.
			v_f = 32;
			if(!mysource.isPlaying) mysource.Play();
			AllowedCodeChanger = 0;
			allowedcode = string.Empty;
			AllowPhase = 0;
			GetAllow = CreateAllowedCodeList ();
			//Title
			objcanvas.transform.GetChild (1).gameObject.SetActive (true);
			v_rate = INVMAX;
			direction = 1;//go from downside towards the top -> it could change later
			type = "l1";
			typecopy = type;
			firstload = 1;
			v_newpos = 0;//generate balls on the white side

			DestroyColored ();
			v_white = Instantiate (whitepart, new Vector3 (0 - (Mathf.Ceil ((float)Screen.width / 4)), 0, 10), Quaternion.identity);
			v_black = Instantiate (blackpart, new Vector3 (Mathf.Ceil (((float)Screen.width / 4)), 0, 10), Quaternion.identity);
		}

		//Code Project
		AllowedCodeChanger--;
		// The weights change every 5 to 14 spawns. The first five changes each add the next code
		// from GetAllow (indices 0 to 4) with the base weights. After that the code stays fixed,
		// and each change draws a set: 60% base, 9% base with a side chance of 50 to 99, 11% with
		// open raised to 16, 10% with sides and bomb at 12, and 10% with sides lowered to 5.
		if (AllowedCodeChanger <= 0)//After a small series of objects change the code
		{
			if (AllowPhase < GetAllow.Length - 1)
			{
				allowedcode += GetAllow [AllowPhase];
				AllowPhase++;
				StyleCurrent = new int[] {16 , 2 , 1  , 2 , 2 , 90};
			}
			else{
				int CC = Random.Range (0, 100);//CC = current code
				if (0 <= CC && CC < 60)
					StyleCurrent = new int[] {16 , 2 , 1  , 2 , 2 , 90};//sides , sides , bomb , open , reverse , Rball
				else if (60 <= CC && CC < 69) {
					StyleCurrent = new int[] {16 , 2 , 1  , 2 , 2 , Random.Range(50, 100)};//sides , sides , bomb , open , reverse , Rball
				}
				else if (CC >= 69 && CC < 80) {
					StyleCurrent = new int[] {16 , 2 , 1  , 16 , 2 , 90};//sides , sides , bomb , open , reverse , Rball
				}
				else if (CC >= 80 && CC < 90) {
					StyleCurrent = new int[] {12 , 12 , 1  , 1 , 1 , 90};//sides , sides , bomb , open , reverse , Rball
				}
				else {
					StyleCurrent = new int[] {5 , 1 , 1  , 1 , 1 , 90};//sides , sides , bomb , open , reverse , Rball
				}
			}

			//Prepare A List
			Pass_List.Clear ();
			// One weight per character of allowedcode, in the order AllowedObjects decodes them,
			// so each weight lines up with its object: '0' sides, '1' bomb, '2' reverser, '5' open
			// and '6' catchme take StyleCurrent[0] to [4].
			for (int i = 0; i < allowedcode.Length; i++) {//Fill List
				if (allowedcode [i] == '0')
					Pass_List.Add (StyleCurrent[0]);
				else if (allowedcode [i] == '1')
					Pass_List.Add (StyleCurrent[1]);
				else if (allowedcode [i] == '2')
					Pass_List.Add (StyleCurrent[2]);
				else if (allowedcode [i] == '5')
					Pass_List.Add (StyleCurrent[3]);
				else if (allowedcode [i] == '6')
					Pass_List.Add (StyleCurrent[4]);
			}

			// Integer Random.Range excludes its upper bound, so 5 to 14 spawns pass before the
			// next change.
			AllowedCodeChanger = Random.Range (5, 15);
		}

		//increase speed
		if (v_rate < v_f) {
			// Each step adds 1 over the remaining gap, so growth speeds up near the top: the first
			// step from 12 is 0.05, and at 31.5 a single step of 2 ends the climb above 32.
			v_rate += 1 / (v_f - v_rate);
		}

		GameObject temporary = null;

		// StyleCurrent[5] is the side-ball chance, and Pass_List supplies the object weights.
		temporary = RandomGameObject (StyleCurrent [5], Pass_List);

		//Create the letters ..we put them at the left or at the right side with RandomX
		lastcreated = Instantiate (temporary, Placer (temporary), Quaternion.identity);
		//assign variables to ingredients
		control(direction,lastcreated);
		//loop
		Invoke("HighScoreController",Random.Range(INVMIN/v_rate,INVMAX/v_rate));
	}
	/// <summary>
	/// Starts l1 and l2 together. Both reschedule themselves and share cur_l1, firstload and type,
	/// so they take entries from inputlist in whatever order their calls fall.
	/// </summary>
	public void l0()//no balls on sides
	{
		Invoke("l1",0);
		Invoke("l2",0);
	}
	public void l1()//white to black..bottom to top
	{
		//Inic Variables
		if (firstload != 1) {
			firstload = 1;
			v_newpos = 0;
			DestroyColored ();
			v_white = Instantiate (whitepart, new Vector3 (0 - (Mathf.Ceil ((float)Screen.width / 4)), 0, 10), Quaternion.identity);
			v_black = Instantiate (blackpart, new Vector3 (Mathf.Ceil (((float)Screen.width / 4)), 0, 10), Quaternion.identity);
		}
		direction = 1;
		type = "l1";

		// v_rate grows by acc per spawn and is clamped at the saved top rate.
		if (v_rate + acc <= v_fcopy)
			v_rate += acc;
		else
			v_rate = v_fcopy;//reaches max speed

		GameObject temporary = null;
		// ArrayToGO runs twice here. Placer gives every sb variant the same point, so a different
		// side variant from the second call still spawns at the right place.
		temporary = ArrayToGO (inputlist[cur_l1], sideschance, string.Empty);

		//Create one Circle
		lastcreated = Instantiate (ArrayToGO(inputlist[cur_l1],sideschance, string.Empty), Placer(temporary), Quaternion.identity);//Quarternion.identity means they have no initial rotation

		// cur_l1 stops at the last index; FixedUpdate, not this method, ends the loop.
		if (cur_l1 < inputlist.Count - 1)
			cur_l1++;

		//assign variables to ingredients
		control(direction,lastcreated);
		//loop
		Invoke("l1",Random.Range(INVMIN/v_rate,INVMAX/v_rate));

		// FixedUpdate compares the size of objlist with countercopy to know that spawning is done.
		objlist.Add (lastcreated);
	}
	public void l2()//black to white..top to bottom(same as above)
	{
		//Inic Variables
		if (firstload != 1) {
			firstload = 1;
			v_newpos = 0;
			DestroyColored ();
			v_white = Instantiate (whitepart, new Vector3 (0 - (Mathf.Ceil ((float)Screen.width / 4)), 0, 10), Quaternion.identity);
			v_black = Instantiate (blackpart, new Vector3 (Mathf.Ceil (((float)Screen.width / 4)), 0, 10), Quaternion.identity);
		}
		direction = -1;
		type = "l2";

		if (v_rate + acc <= v_fcopy)
			v_rate += acc;
		else
			v_rate = v_fcopy;

		GameObject temporary = null;
		temporary = ArrayToGO (inputlist[cur_l1], sideschance);

		//Create one Circle
		lastcreated = Instantiate (ArrayToGO(inputlist[cur_l1],sideschance,string.Empty), Placer(temporary), Quaternion.identity);

		if (cur_l1 < inputlist.Count - 1)
			cur_l1++;

		//assign variables to ingredients
		control(direction,lastcreated);
		//loop
		Invoke("l2",Random.Range(INVMIN/v_rate,INVMAX/v_rate));

		objlist.Add (lastcreated);
	}
	public void l3()//right to left
	{
		// Spawn height is half the screen height plus half a scaled rb[0] sprite; a height of 1920
		// and a 200-pixel sprite at SCALE 1 give 1060.
		circlesy = (Screen.height /2) + ((rb[0].GetComponent<SpriteRenderer>().sprite.rect.height / 2) * SCALE);//get it from prefab

		direction = 1;
		type = "l3";

		if (v_rate + acc <= v_fcopy)
			v_rate += acc;
		else
			v_rate = v_fcopy;

		// This layout is two white halves and the middle bar, with no black part.
		if (firstload != 1) {
			firstload = 1;
			DestroyColored ();

			Instantiate (whitepart, new Vector3 (0 - (Mathf.Ceil ((float)Screen.width / 4)), 0, 10), Quaternion.identity);
			Instantiate (whitepart, new Vector3 (Mathf.Ceil (((float)Screen.width / 4)), 0, 10), Quaternion.identity);
			Instantiate (bar, new Vector3 (0, 0, 9), Quaternion.identity);
		}

		v_newpos = 3;//to avoid ballControl with others devices calls

		float v_sWidth=rb[0].GetComponent<SpriteRenderer>().sprite.rect.width * SCALE;

		// x spans the screen width minus one sprite width on each side; Screen.width / 2 is
		// integer division.
		random_pos = Random.Range (-Screen.width / 2 + v_sWidth, Screen.width / 2 - v_sWidth);

		GameObject temporary = null;
		temporary = ArrayToGO (inputlist[cur_l1], sideschance);
		lastcreated = Instantiate (temporary, new Vector3 (random_pos, circlesy, 0), Quaternion.identity);

		if (cur_l1 < inputlist.Count - 1)
			cur_l1++;
		objlist.Add (lastcreated);

		control(direction,lastcreated);

		Invoke("l3",Random.Range(INVMIN/v_rate,INVMAX/v_rate));
	}
	public void l4()//left to right
	{
		// Mirror of l3: the same height on the negative side, with direction -1.
		circlesy = -1 * ((Screen.height /2) + ((rb[0].GetComponent<SpriteRenderer>().sprite.rect.height / 2) * SCALE));//get it from prefab

		direction = -1;
		type = "l4";
		if (v_rate + acc <= v_fcopy)
			v_rate += acc;
		else
			v_rate = v_fcopy;//reaches max speed
		if (firstload != 1) {
			DestroyColored ();
			firstload = 1;

			Instantiate (whitepart, new Vector3 (0 - (Mathf.Ceil ((float)Screen.width / 4)), 0, 10), Quaternion.identity);
			Instantiate (whitepart, new Vector3 (Mathf.Ceil (((float)Screen.width / 4)), 0, 10), Quaternion.identity);
			Instantiate (bar, new Vector3 (0, 0, 9), Quaternion.identity);//for odd balls
		}

		v_newpos = 3;//to avoid ballControl with others devices calls

		float v_sWidth=rb[0].GetComponent<SpriteRenderer>().sprite.rect.width * SCALE;

		random_pos = Random.Range (-Screen.width / 2 + v_sWidth, Screen.width / 2 - v_sWidth);

		GameObject temporary = null;
		temporary = ArrayToGO (inputlist[cur_l1], sideschance);
		//create
		lastcreated=Instantiate(temporary,new Vector3(random_pos,circlesy,0),Quaternion.identity);

		if (cur_l1 < inputlist.Count - 1)
			cur_l1++;
		objlist.Add (lastcreated);

		//assign variables to ingredients
		control(direction,lastcreated);

		Invoke("l4",Random.Range(INVMIN/v_rate,INVMAX/v_rate));
	}
	/// <summary>
	/// l5 does not reschedule itself. Each call spawns a new pair only when both v_top and v_bottom
	/// are null, then refreshes the pair's direction and target circle.
	/// </summary>
	public void l5()//level with timer and 4 circles //all controlling is done by v_rate and such
	{
		//Inic Variables
		if (firstload != 1) {
			firstload = 1;
			DestroyColored ();
			//Ovals
			v_topleft=Instantiate(whitepart, new Vector3 (0-(Mathf.Ceil ((float)Screen.width / 4)),(Screen.height / 2),10), Quaternion.identity);
			v_topright=Instantiate(blackpart,new Vector3( (Mathf.Ceil ((float)Screen.width / 4)),(Screen.height / 2),10),Quaternion.identity);

			v_bottomleft=Instantiate(blackpart, new Vector3(0-(Mathf.Ceil ((float)Screen.width / 4)),-(Screen.height / 2),10), Quaternion.identity);
			v_bottomright=Instantiate(whitepart, new Vector3(Mathf.Ceil ((float)Screen.width / 4),-(Screen.height / 2),10), Quaternion.identity);
			//Bar
			Instantiate(bar,new Vector3(0,0,9),Quaternion.identity);
			//Circles
			v_circle[0]=Instantiate (circle,new Vector3(0,Screen.height / 3,8),Quaternion.identity);
			// The circles sit at a third of the height above the middle and a sixth below it,
			// while pairs spawn at a sixth above and a third below.
			v_circle[1]=Instantiate (circle,new Vector3(0,-(Screen.height/6),8),Quaternion.identity);
			timer.transform.GetChild(0).gameObject.SetActive (true);
		}

		//Ovals
		if (cur_l1 < inputlist.Count - 1) {
			v_newpos = 2;//to avoid ballControl with others devices calls
			random_v = Random.Range (0f, 100f);//this is for which side will the ball be on ->right or left
			//if there is no circle currently moving, create
			if (v_top == null && v_bottom == null) {
				// Each pair takes two consecutive entries. 'top' and 'bottom' tell ArrayToGO which
				// row's left color to test, and control must run after v_top is assigned so it can
				// recognise that object.
				v_top = Instantiate (ArrayToGO(inputlist[cur_l1],sideschance,"top"), new Vector3 (0,Screen.height / 6, 0), Quaternion.identity);
				//assign variables to ingredients
				control (direction, v_top);
				if (cur_l1 < inputlist.Count - 1)
					cur_l1++;
				v_bottom = Instantiate (ArrayToGO(inputlist[cur_l1],sideschance,"bottom"), new Vector3 (0, -(Screen.height / 3), 0), Quaternion.identity);
				//assign variables to ingredients
				control (direction, v_bottom);
				if (cur_l1 < inputlist.Count - 1)
					cur_l1++;
				
				objlist.Add (v_top);
				objlist.Add (v_bottom);
			}
			// Only objects tagged circles get a target circle: the top object is paired with
			// v_circle[0] and the bottom one with v_circle[1].
			if (v_top != null && v_top.tag == "circles") {
				ChooseRightDirection (v_top);
				v_top.GetComponent<mover> ().circle = v_circle [0];
			}
			if (v_bottom != null && v_bottom.tag == "circles") {
				ChooseRightDirection (v_bottom);
				v_bottom.GetComponent<mover> ().circle = v_circle [1];
			}

			type = "l5";
		}
	}
	/// <summary>
	/// Like l3, except that each object spawns at x 0 instead of a random x.
	/// </summary>
	public void L6()
	{
		circlesy = (Screen.height /2) + ((rb[0].GetComponent<SpriteRenderer>().sprite.rect.height / 2) * SCALE);//get it from prefab

		direction = 1;
		type = "L6";

		if (v_rate + acc <= v_fcopy)
			v_rate += acc;
		else
			v_rate = v_fcopy;

		if (firstload != 1) {
			DestroyColored ();
			firstload = 1;

			Instantiate (whitepart, new Vector3 (0 - (Mathf.Ceil ((float)Screen.width / 4)), 0, 10), Quaternion.identity);
			Instantiate (whitepart, new Vector3 (Mathf.Ceil (((float)Screen.width / 4)), 0, 10), Quaternion.identity);
			Instantiate (bar, new Vector3 (0, 0, 9), Quaternion.identity);
		}

		GameObject temporary = null;
		temporary = ArrayToGO (inputlist[cur_l1], sideschance);
		lastcreated = Instantiate (temporary, new Vector3 (0f, circlesy, 0), Quaternion.identity);

		if (cur_l1 < inputlist.Count - 1)
			cur_l1++;

		objlist.Add (lastcreated);

		control(direction,lastcreated);

		Invoke("L6",Random.Range(INVMIN/v_rate,INVMAX/v_rate));
	}
	/// <summary>
	/// Mirror of L6: same height on the negative side, with direction -1.
	/// </summary>
	public void L7()
	{
		circlesy = -1 * ((Screen.height /2) + ((rb[0].GetComponent<SpriteRenderer>().sprite.rect.height / 2) * SCALE));//get it from prefab

		direction = -1;
		type = "L7";

		if (v_rate + acc <= v_fcopy)
			v_rate += acc;
		else
			v_rate = v_fcopy;//reaches max speed

		if (firstload != 1) {
			DestroyColored ();
			firstload = 1;

			Instantiate (whitepart, new Vector3 (0 - (Mathf.Ceil ((float)Screen.width / 4)), 0, 10), Quaternion.identity);
			Instantiate (whitepart, new Vector3 (Mathf.Ceil (((float)Screen.width / 4)), 0, 10), Quaternion.identity);
			Instantiate (bar, new Vector3 (0, 0, 9), Quaternion.identity);//for odd balls
		}

		GameObject temporary = null;
		temporary = ArrayToGO (inputlist[cur_l1], sideschance);
		lastcreated = Instantiate (temporary, new Vector3 (0f, circlesy, 0), Quaternion.identity);

		if (cur_l1 < inputlist.Count - 1)
			cur_l1++;

		objlist.Add (lastcreated);

		control(direction,lastcreated);

		Invoke("L7",Random.Range(INVMIN/v_rate,INVMAX/v_rate));
	}

	/// <summary>
	/// Draws count_gca names independently by weight; with [sides, bomb] and totals [5,8], each
	/// draw is sides with about 5/8 chance.
	/// </summary>
	public List<string> GenerateCircleList(List <string> inputarray_gca, string type_gca, int count_gca, List <int> chancearray_gca) 
	{
		List <string> sReturn = new List<string>();
		for(int i = 0; i<count_gca; i++)
		{
			sReturn.Add(inputarray_gca[PickByChance(inputarray_gca.Count, chancearray_gca)]);
		}
			return sReturn;
	}
	//to know type of GO
	public GameObject ArrayToGO(string input_atgo, int sideschance_atgo, string l5placer="")
	{
		// Maps a name to a prefab. For 'sides' in an l5 row, the {0,3} pair is chosen with
		// sideschance percent odds when that row's left part is white, and the {1,2} pair
		// otherwise, swapped when it is black. Outside l5, v_newpos 0 chooses like a white left
		// side. Float Random.Range includes 100, so a chance of 100 always passes. Other names map
		// one to one, and an unknown name gives null.
		float chance = Random.Range(0f, 100f);
		GameObject temporary = null;//So that C# doesn't get angry when return -> unassigned
		//if the code is supposed to be a certain number
		if (input_atgo == "sides") {
			if (l5placer == "top") {
				// Depends on Unity naming instances with a '(Clone)' suffix, so the part prefabs
				// must keep the names tested here.
				if (v_topleft.name == "obj_whitepart(Clone)") {
					if (chance <= sideschance_atgo)
						temporary = sb [RandomPick (new int[] { 0, 3 })];
					else
						temporary = sb [RandomPick (new int[] { 1, 2 })];
				}
				if (v_topleft.name == "obj_blackpart(Clone)") {
					if (chance <= sideschance_atgo)
						temporary = sb [RandomPick (new int[] { 1, 2 })];
					else
						temporary = sb [RandomPick (new int[] { 0, 3 })];
				}
			} else if (l5placer == "bottom"){
				if (v_bottomleft.name == "obj_whitepart(Clone)") {
					if (chance <= sideschance_atgo)
						temporary = sb [RandomPick (new int[] { 0, 3 })];
					else
						temporary = sb [RandomPick (new int[] { 1, 2 })];
				}
				if (v_bottomleft.name == "obj_blackpart(Clone)") {
					if (chance <= sideschance_atgo)
						temporary = sb [RandomPick (new int[] { 1, 2 })];
					else
						temporary = sb [RandomPick (new int[] { 0, 3 })];
				}
			}

			if (typecopy != "l5") {
				if (v_newpos == 0) {//thrown away while black occured
					if (chance <= sideschance_atgo)
						temporary = sb [RandomPick (new int[] { 0, 3 })];
					else
						temporary = sb [RandomPick (new int[] { 1, 2 })];
				}
				//thrown away while white occured
				else {
					if (chance <= sideschance_atgo)
						temporary = sb [RandomPick (new int[] { 1, 2 })];
					else
						temporary = sb [RandomPick (new int[] { 0, 3 })];
				}
			}
		} else if (input_atgo == "bomb(Clone)") {
			temporary = bomb;
		}else if (input_atgo == "ob_reverse(Clone)") {
			temporary = ob_reverse;
		}else if (input_atgo == "number1(Clone)") {
			temporary = rb [0];
		}else if (input_atgo == "number2(Clone)") {
			temporary = rb [1];
		}else if (input_atgo == "open(Clone)") {
			temporary = v_open;
		}else if (input_atgo == "catchme(Clone)") {
			temporary = v_catchme;
		}else if (input_atgo == "Rball(Clone)") {
			temporary = Rball;
		}
		return temporary;
	}
	/// <summary>
	/// For l5 pairs, the mover gets direction 0 and type l5, and v_rightpos is 0 when that row's
	/// left part is white, otherwise 1. Any other object is left unchanged.
	/// </summary>
	public void ChooseRightDirection(GameObject obj)
	{
		if (obj == v_top) {
			obj.GetComponent<mover> ().direction = 0;
			obj.GetComponent<mover> ().type = "l5";
			if (v_topleft.name == "obj_whitepart(Clone)")
				obj.GetComponent<mover> ().v_rightpos = 0;
			else
				obj.GetComponent<mover> ().v_rightpos = 1;
		}
		else if (obj == v_bottom) {
			obj.GetComponent<mover> ().direction = 0;
			obj.GetComponent<mover> ().type = "l5";
			if (v_bottomleft.name == "obj_whitepart(Clone)")
				obj.GetComponent<mover> ().v_rightpos = 0;
			else
				obj.GetComponent<mover> ().v_rightpos = 1;
		}
	}
	/// <summary>
	/// Copies spawn settings into the object's script, chosen by tag or instance name. Outside l5
	/// direction is set; in l5 a reverser gets its row's quadrants, the top pair for v_top and the
	/// bottom pair otherwise. Rball reads typecopy and gets nothing in l5, and objects that match
	/// no branch get nothing.
	/// </summary>
	public void control(int dir,GameObject lastcreated_c)//as static information
	{
		if (lastcreated_c.tag == "circles") {
			//v_rightpos
			if (type != "l5") {
				lastcreated_c.GetComponent<mover> ().v_rightpos = v_newpos;
				lastcreated_c.GetComponent<mover> ().direction = dir;
			}
			lastcreated_c.GetComponent<mover> ().type = type;
		} else if (lastcreated_c.name == "bomb(Clone)") {
			//direction
			if (type != "l5") {
				lastcreated_c.GetComponent<bombscript> ().direction = dir;
			}
			lastcreated_c.GetComponent<bombscript> ().type = type;
		} else if (lastcreated_c.name == "ob_reverse(Clone)") {
			//v_white,v_black,direction
			if (type != "l5") {
				lastcreated_c.GetComponent<reverserScript> ().direction = dir;
				lastcreated_c.GetComponent<reverserScript> ().v_white = v_white;
				lastcreated_c.GetComponent<reverserScript> ().v_black = v_black;
			} else if (lastcreated_c == v_top) {
				lastcreated_c.GetComponent<reverserScript> ().v_white = v_topleft;
				lastcreated_c.GetComponent<reverserScript> ().v_black = v_topright;
			} else {
				lastcreated_c.GetComponent<reverserScript> ().v_white = v_bottomleft;
				lastcreated_c.GetComponent<reverserScript> ().v_black = v_bottomright;
			}
			lastcreated_c.GetComponent<reverserScript> ().type = type;
		} else if (lastcreated_c.name == "open(Clone)") {
			if (type != "l5") {
				lastcreated_c.GetComponent<mover> ().direction = dir;
			}
			lastcreated_c.GetComponent<mover> ().type = type;
		} else if (lastcreated_c.name == "catchme(Clone)") {
			if (type != "l5") {
				lastcreated_c.GetComponent<mover> ().direction = dir;
			}
			lastcreated_c.GetComponent<mover> ().type = type;	
		} else if (lastcreated_c.name == "Rball(Clone)") {
			if (typecopy != "l5") {
				lastcreated_c.GetComponent<RballScript> ().direction = dir;
				lastcreated_c.GetComponent<RballScript> ().type = typecopy;
			}
		}
	}
	/// <summary>
	/// Swaps two background parts. In l5 the positions are exchanged and Place re-reads the
	/// quadrants. Otherwise every circle changes direction first, obj1 moves to the half it was not
	/// in and obj2 to the other, both keeping obj2's height and depth, and v_newpos records obj1's
	/// new side: 1 for right, 0 for left.
	/// </summary>
	public void ChangePosition(GameObject obj1,GameObject obj2)
	{
		//get old positions
		float x1 = obj1.transform.position.x;
		float y1 = obj1.transform.position.y;

		float x2 = obj2.transform.position.x;
		float y2 = obj2.transform.position.y;

		//update growing circles
		if (type != "l5") {
			circles = GameObject.FindGameObjectsWithTag ("circles");
			for (int I = 0; I < circles.Length; I++)
				circles [I].GetComponent<mover> ().ChangeDirection ();
		}

		//change
		if (type == "l5") {
			// obj2 reads obj1's z after obj1 has moved, so both end with obj2's original depth.
			obj1.transform.position = new Vector3 (x2,y2,obj2.transform.position.z);
			obj2.transform.position = new Vector3 (x1, y1,obj1.transform.position.z);
			Place ();//to determine where is up-left etc

			obj1.GetComponent<ColorScript>().Coloring ();
			obj2.GetComponent<ColorScript>().Coloring ();
		}
		else {
			//v_newpos used because of l3, l4, l5; tells these functions where the center white is..until now l3,l4...didn't care about color of middle
			if (obj1.transform.position.x < 0) {//meaning that the touched distro is the left one
				v_newpos = 1;
				obj1.transform.position = new Vector3 (Mathf.Ceil (((float)Screen.width / 4)), obj2.transform.position.y, obj2.transform.position.z);
				obj2.transform.position = new Vector3 (0 - (Mathf.Ceil ((float)Screen.width / 4)), obj2.transform.position.y, obj2.transform.position.z);
			} else {
				v_newpos = 0;
				obj1.transform.position = new Vector3 (0 - (Mathf.Ceil ((float)Screen.width / 4)), obj2.transform.position.y, obj2.transform.position.z);
				obj2.transform.position = new Vector3 (Mathf.Ceil (((float)Screen.width / 4)), obj1.transform.position.y, obj1.transform.position.z);
			}

			obj1.GetComponent<ColorScript>().Coloring ();
			obj2.GetComponent<ColorScript>().Coloring ();
		}
	}
	/// <summary>
	/// Points on an axis count as bottom or right: top needs y above 0, and left needs x below 0.
	/// </summary>
	public void Place()//only used for 'l5'
	{
		colored = GameObject.FindGameObjectsWithTag ("colored");
		for (int I = 0; I < colored.Length; I++) {
			//top left
			if (colored [I].transform.position.y > 0 && colored [I].transform.position.x < 0)
				v_topleft = colored [I];
			//top right
			else if (colored [I].transform.position.y > 0 && colored [I].transform.position.x >= 0)
				v_topright = colored [I];
			//bottom left
			else if (colored [I].transform.position.y <= 0 && colored [I].transform.position.x < 0)
				v_bottomleft = colored [I];
			//bottom right
			else if (colored [I].transform.position.y <= 0 && colored [I].transform.position.x >= 0)
				v_bottomright = colored [I];
		}
	}

	/// <summary>
	/// Shared end for 'fail', 'success' and 'finished'. Only the first call runs, until
	/// GenerateLevel or HighScoreController's setup resets LevelLostCalled.
	/// </summary>
	public void LevelLost(string outcome){
		if (!LevelLostCalled) {
			LevelLostCalled = true;
			GetComponent<PauseScript> ().RevertPosition ();//unpause
			PauseScript.EnablePause = false;
			
			//Ads
			if (objstart.GAMEMODE == 1) {
				// Example from 80: three level completions bring the counter to -10 and show an
				// interstitial; in endless mode a score of 45 subtracts 65 and leaves 15.
				if (outcome == "success" || outcome == "finished")
					ToShowAds -= 30;
				else
					ToShowAds -= 20;
			} else {
				ToShowAds -= (v_score + 20);
			}
			if (AdScript.IsFailed)
				AScript.RequestInterstitial ();
			if (ToShowAds <= 0)
				AScript.ShowInterstitial ();

			//Banner 
			if (BannerScript.BannerFailed)
				levelloading.GetComponent<BannerScript> ().RequestBanner ();
			else
				levelloading.GetComponent<BannerScript> ().bannerView.Show ();
			
			if(mysource.isPlaying)mysource.Stop();
			objcanvas.transform.GetChild (1).gameObject.SetActive (false);//Title
			// Moving objects are found by tag, so a new kind needs one of these three tags to be
			// cleared here.
			circles = GameObject.FindGameObjectsWithTag ("circles");
			others = GameObject.FindGameObjectsWithTag ("others");
			GameObject[] cm = GameObject.FindGameObjectsWithTag ("catchme");
			for (int i = 0; i < circles.Length; i++)
				Destroy (circles [i]);
			for (int i = 0; i < others.Length; i++)
				Destroy (others [i]);
			for (int i = 0; i < cm.Length; i++)
				Destroy (cm [i]);
			if (objstart.GAMEMODE == 1) {

				// Children 3 and 7 are shown only in level mode, and child 6 only in endless mode.
				gameover.transform.GetChild (3).gameObject.SetActive (true);
				gameover.transform.GetChild (1).gameObject.SetActive (true);
				gameover.transform.GetChild (2).gameObject.SetActive (true);
				gameover.transform.GetChild (4).gameObject.SetActive (true);

				gameover.transform.GetChild (5).gameObject.SetActive (true);
				gameover.transform.GetChild (0).gameObject.SetActive (true);

				gameover.transform.GetChild (7).gameObject.SetActive (true);
				gameover.transform.GetChild (8).gameObject.SetActive (true);

				if (outcome == "fail") {//fail was called
					// GameAnalytics gets one progression event per outcome, keyed by the level
					// number.
					GameAnalytics.NewProgressionEvent (GAProgressionStatus.Fail, LEVEL.ToString ());
					// A failed level still counts as the furthest level reached, except for the
					// last level.
					if (LEVEL > objstart.LASTLEVEL && LEVEL < MAXLEVELS) {
						objstart.LASTLEVEL = LEVEL;
						SaveLoad.Save ();
					}
					AudioSource.PlayClipAtPoint (soundsuccess, Camera.main.transform.position, 1);
					// Fail stores LEVEL - 1 and success stores LEVEL, one apart, matching the
					// labels RETRY LEVEL n and NEXT LEVEL n+1.
					gameover.transform.GetChild (2).GetComponent<nextscript> ().nextlevel = LEVEL - 1;//f_nextlevel=lastlevel-1

					gameover.transform.GetChild (3).GetComponent<CurrentLevelScript> ().leveltext.GetComponent<Text>().color = new Color32(175, 54, 54, 255);
					gameover.transform.GetChild (3).GetComponent<CurrentLevelScript> ().leveltext.fontSize = 196;
					gameover.transform.GetChild (3).GetComponent<CurrentLevelScript> ().leveltext.text = "FAIL!";
					gameover.transform.GetChild (3).GetChild (0).GetComponent<Text> ().text = "<size=64> <color=black>RETRY LEVEL\n<size= 256>" + LEVEL.ToString () + "</size> </color></size>";
					
				} else {//succeed was called
					GameAnalytics.NewProgressionEvent (GAProgressionStatus.Complete, LEVEL.ToString ());
					// Example: at level 170, 171 is past MAXLEVELS, so CURRENTLEVEL stays and the
					// second branch sets LASTLEVEL to 170; at level 169, both move to 170.
					if (LEVEL + 1 <= MAXLEVELS) {
						objstart.LASTLEVELPLAYED = LEVEL + 1;
						objstart.CURRENTLEVEL = LEVEL + 1;
					}
					if (LEVEL + 1 > objstart.LASTLEVEL && LEVEL + 1 <= MAXLEVELS) {
						objstart.LASTLEVEL = LEVEL + 1;
					} else if (LEVEL + 1 >= MAXLEVELS)
						objstart.LASTLEVEL = MAXLEVELS;
					SaveLoad.Save ();
					AudioSource.PlayClipAtPoint (RealSuccessSound, Camera.main.transform.position, 1);
					gameover.transform.GetChild (2).GetComponent<nextscript> ().nextlevel = LEVEL;

					gameover.transform.GetChild (3).GetComponent<CurrentLevelScript> ().leveltext.GetComponent<Text>().color = new Color32(52, 193, 27, 255);
					gameover.transform.GetChild (3).GetComponent<CurrentLevelScript> ().leveltext.fontSize = 140;
					if (LEVEL + 1 <= MAXLEVELS) {
						gameover.transform.GetChild (3).GetComponent<CurrentLevelScript> ().leveltext.text = "SUCCESS!";
						gameover.transform.GetChild (3).GetChild (0).GetComponent<Text> ().text = "<size=64> <color=black>NEXT LEVEL\n<size= 256>" + (LEVEL + 1).ToString () + "</size> </color></size>";
					} else {
						gameover.transform.GetChild (3).GetComponent<CurrentLevelScript> ().leveltext.text = "SUCCESS!";
						gameover.transform.GetChild (3).GetChild (0).GetComponent<Text> ().text = " ";
					}
				}
			} else {
				// Endless mode saves only a beaten high score but reports every score to the
				// leaderboard.
				if (v_score > v_highscore) {
					v_highscore = v_score;
					SaveLoad.Save ();
				}
				LBoards.GetComponent<LeaderBoardsScript> ().Report (v_score);
				AudioSource.PlayClipAtPoint (soundsuccess, Camera.main.transform.position, 1);
				gameover.transform.GetChild (8).gameObject.SetActive (true);
				gameover.transform.GetChild (6).gameObject.SetActive (true);
				gameover.transform.GetChild (0).gameObject.SetActive (true);
				gameover.transform.GetChild (0).GetChild (0).GetComponent<Text> ().text = "<size=64>SCORE\n<size=256>" + v_score.ToString () + "</size></size>";
				gameover.transform.GetChild (0).GetChild (1).GetComponent<Text> ().text = "<size=64>HIGHSCORE\n" + v_highscore.ToString () + "</size>";
				gameover.transform.GetChild (5).gameObject.SetActive (true);
				gameover.transform.GetChild (4).gameObject.SetActive (true);
				gameover.transform.GetChild (2).gameObject.SetActive (true);
				gameover.transform.GetChild (1).gameObject.SetActive (true);
			}
			// Clears the scenery, then cancels every loop by name, since Invoke loops can only be
			// stopped that way.
			DestroyColored ();
			v_score = 0;
			//cancel everything
			CancelInvoke ("l0");
			CancelInvoke ("l1");
			CancelInvoke ("l2");
			CancelInvoke ("l3");
			CancelInvoke ("l4");
			CancelInvoke ("l5");
			CancelInvoke ("L6");
			CancelInvoke ("L7");
			CancelInvoke ("HighScoreController");
			//final variables
			v_rate = v_ratecopy;
			type = typecopy;
			if (typecopy == "l5") {
				timer.transform.GetChild (0).gameObject.SetActive (false);//remove timer
				timerscript.otherWork = false;
				timerscript.working = 0;
				timerscript.timer = timecopy;
			}

			//Inic Variables
			cur_l1 = 0;
			// With these cleared, the next setup rebuilds the background and reads inputlist from
			// the start, and FixedUpdate's finish check stays off.
			firstload = 0;
			inputlist.Clear ();
			objlist.Clear ();
		}
	}
	//deletes bar,white,black,circles on screen i.e level lost
	public void DestroyColored()
	{
		// Anything tagged colored, bar or round is destroyed, and the timer display is hidden, so
		// a spawn method can rebuild the scenery.
		if (timer.activeSelf)
			timer.transform.GetChild (0).gameObject.SetActive (false);//remove timer

		GameObject[] coloreds_DC = GameObject.FindGameObjectsWithTag ("colored");
		GameObject[] bars_DC = GameObject.FindGameObjectsWithTag ("bar");
		GameObject[] rounds_DC = GameObject.FindGameObjectsWithTag ("round");

		for (int I = 0; I < coloreds_DC.Length; I++)
			Destroy (coloreds_DC[I]);
		for (int I = 0; I < bars_DC.Length; I++) 
			Destroy (bars_DC[I]);
		for (int I = 0; I < rounds_DC.Length; I++) 
			Destroy (rounds_DC[I]);
	}
	//picks the correct gameobject by chance
	public int PickByChance(int nums_pbc, List<int> chance_pbc)
	{
		// Takes running totals and returns the index of the band the draw falls in. With [5,8], a
		// draw of 3.2 gives 0 and 6.1 gives 1, and a draw equal to the total falls in the last
		// band. Only the first nums_pbc bands are checked, and a draw past them gives 0.
		int temporary = 0;

		float random = Random.Range (0f, chance_pbc [chance_pbc.Count - 1]);
		for (int j = 0; j < nums_pbc; j++) {
			if (j == 0) {
				if (random <= chance_pbc [j]) {
					temporary = j;
					break;
				}
			} else if (chance_pbc [j - 1] < random && random <= chance_pbc [j]) {
				temporary = j;
				break;
			}
		}
		return temporary;
	}
	public List<string> AllowedObjects(string allowedcode_ao){
		// Decodes digits into instance names, with unknown digits counting as sides. l0, l1, l2
		// and l5 drop the numbered balls, l5 also drops open, bomb, catchme and Rball, and l3, l4,
		// L6 and L7 keep only the numbered balls. The remaining names keep the digits' order.
		allowed_ao.Clear ();

		for (int i = 0; i < allowedcode_ao.Length; i++) {
			switch (allowedcode_ao [i]) {
			case '0':
				allowed_ao.Add ("sides");
				break;
			case '1':
				allowed_ao.Add ("bomb(Clone)");
				break;
			case '2':
				allowed_ao.Add ("ob_reverse(Clone)");
				break;
			case '3':
				allowed_ao.Add ("number1(Clone)");
				break;
			case '4':
				allowed_ao.Add ("number2(Clone)");
				break;
			case '5':
				allowed_ao.Add ("open(Clone)");
				break;
			case '6':
				allowed_ao.Add ("catchme(Clone)");
				break;
			case '7':
				allowed_ao.Add ("Rball(Clone)");
				break;
			default:
				allowed_ao.Add ("sides");
				break;
			}
		}

		if (type == "l0" || type == "l1" || type == "l2" || type == "l5") {
			if (allowed_ao.Contains ("number1(Clone)"))
				allowed_ao.RemoveAll (item => item == "number1(Clone)");
			if (allowed_ao.Contains ("number2(Clone)"))
				allowed_ao.RemoveAll (item => item == "number2(Clone)");

			if (type == "l5") {
				//bomb , open , catchme , Rball
				allowed_ao.RemoveAll (item => item == "open(Clone)");
				allowed_ao.RemoveAll (item => item == "bomb(Clone)");
				allowed_ao.RemoveAll (item => item == "catchme(Clone)");
				allowed_ao.RemoveAll (item => item == "Rball(Clone)");
			}

		} else if (type == "l3" || type == "l4" || type == "L6" || type == "L7") {
			if (allowed_ao.Contains ("open(Clone)"))
				allowed_ao.RemoveAll (item => item == "open(Clone)");
			if (allowed_ao.Contains ("sides"))
				allowed_ao.RemoveAll (item => item == "sides");
			if (allowed_ao.Contains ("bomb(Clone)"))
				allowed_ao.RemoveAll (item => item == "bomb(Clone)");
			if (allowed_ao.Contains ("ob_reverse(Clone)"))
				allowed_ao.RemoveAll (item => item == "ob_reverse(Clone)");
			if (allowed_ao.Contains ("catchme(Clone)"))
				allowed_ao.RemoveAll (item => item == "catchme(Clone)");
			if (allowed_ao.Contains ("Rball(Clone)"))
				allowed_ao.RemoveAll (item => item == "Rball(Clone)");
		}

		return allowed_ao;
	}
	/// <summary>
	/// Picks uniformly among the allowed names minus bomb and open. A side chance of 100 always
	/// passes, so outside l5 sides takes the {0,3} pair when v_newpos is 0.
	/// </summary>
	public GameObject RandomObject(){
		GameObject temporary = null;
		obj_ro = AllowedObjects (allowedcode);
		//remove when random -> because using these objects are unclear
		obj_ro.RemoveAll (item => item == "bomb(Clone)");
		obj_ro.RemoveAll (item => item == "open(Clone)");

		temporary = ArrayToGO (obj_ro[Random.Range(0,obj_ro.Count)],100);
		obj_ro.Clear ();
		return temporary;
	}
	public GameObject RandomGameObject(int SChance, List<int> ChanceList){
		GameObject temporary = null;
		List<int> Passer = new List<int> (ChanceList);//to protect other scripts races
		// obj_ro must match Passer in length and order; HighScoreController builds Pass_List from
		// the same allowedcode for that reason.
		obj_ro = AllowedObjects (allowedcode);

		//Prepare list
		int sum = 0;
		// With base weights, code '0612' gives [16,2,2,1], which becomes [16,18,20,21], so sides
		// comes up about 16 times in 21.
		for (int j = 0, len1 = Passer.Count; j < len1; j++) {
			sum += Passer [j];
			Passer [j] = sum;
		}
		temporary = ArrayToGO(obj_ro [PickByChance (obj_ro.Count, Passer)], SChance);
		obj_ro.Clear (); 
		return temporary;
	}
	//changes the direction of circles in a level
	public void UpDown()
	{
		// Switches between l1 and l2. It cancels the loop named by type, starts the other one
		// after a normal delay, and flips direction and type on every moving object. typecopy
		// follows the change, so LevelLost's restore keeps it.
		CancelInvoke (type);
		if (type == "l1")
			type = "l2";
		else
			type = "l1";
		typecopy = type;
		Invoke (type, Random.Range (INVMIN / v_rate, INVMAX / v_rate));

		catchmes = GameObject.FindGameObjectsWithTag ("catchme");
		others = GameObject.FindGameObjectsWithTag ("others");
		circles = GameObject.FindGameObjectsWithTag ("circles");
		//Change current objects
		for(int i=0;i<others.Length;i++){
			if (others[i].name == "bomb(Clone)" ) {
				others [i].GetComponent<bombscript>().direction*=-1;
				others[i].GetComponent<bombscript>().type=type;
			}
			else if (others[i].name == "open(Clone)" ) {
				others [i].GetComponent<mover> ().direction *= -1;
				others [i].GetComponent<mover> ().type = type;
			}
			else if (others[i].name == "ob_reverse(Clone)") {
				others [i].GetComponent<reverserScript> ().direction *= -1;
				others [i].GetComponent<reverserScript> ().type = type;
			}
			else if (others[i].name == "Rball(Clone)") {
				others [i].GetComponent<RballScript> ().direction *= -1;
				others [i].GetComponent<RballScript> ().type = type;
			}
		}
		for(int i=0;i<catchmes.Length;i++){
			catchmes [i].GetComponent<mover> ().direction *= -1;
			catchmes [i].GetComponent<mover> ().type = type;
		}
		for (int i = 0; i < circles.Length; i++) {
			circles [i].GetComponent<mover> ().direction *= -1;
			circles [i].GetComponent<mover> ().type = type;
		}
	}
	public int RandomPick(int[] numbers){
		// Integer Random.Range excludes its upper bound, so every element has equal odds.
		return numbers[Random.Range(0,numbers.Length)];
	}
	//becomes the last function called when tutorial level is done...a temporary destroyer script is destroyed
	public void DestroyTutorial(GameObject tutorialObject){
		// Replays GenerateLevel with the Copy snapshot; tutorialShown sends that call to the
		// warning branch.
		Destroy (tutorialObject);//tutorialScript
		tutorialShown = true;
		GenerateLevel (typecopy, LEVEL , countercopy, new float[] {v_ratecopy , v_fcopy , v_rcopy}, timecopy, allowedcode, sidecopy, chancearraycopy, smessagecopy);
	}
}
