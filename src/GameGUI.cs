/*
 * Runs the in-level HUD and end-of-level flow for a driving level using Unity's immediate-mode
 * GUI. Collisions, the finish trigger and a log-crash flag set the shared static flags
 * levelCompleted and isCrashed after a short delay. Each OnGUI pass draws the control buttons and
 * then lets DialogGUI count down the timer, read those flags and pick a win, crash or pause
 * dialog. Showing a dialog freezes time and audio, and its buttons either reload a scene or resume
 * play. OnGUI relies on the button textures that Start loads into the styles.
 */
using UnityEngine;

public class GameGUI : MonoBehaviour {

	/// <summary>
	/// Dialog kinds that ShowDialog can draw; DialogGUI picks among Success, Crashed and Paused.
	/// </summary>
	private enum eDialogs
	{
		Success,
		Crashed,
		TimeOver,
		Paused
	}

	public GUIStyle Race,Revers , Handbreake , Left , Right ,Horn , PausedButtonStyle;

	private Texture2D timer_bg;
	//lables 
	public GUIStyle labels;
	//Script Varibale
	public static bool levelCompleted = false;
	/// <summary>
	/// Static, so it outlives this object across a scene reload; Awake resets it and levelCompleted
	/// whenever a level loads.
	/// </summary>
	public static bool isCrashed ;
	private bool isPaused ;
	/// <summary>
	/// Lets the pause-menu interstitial show once per scene load; it is cleared after the first
	/// pause and again on resume.
	/// </summary>
	private bool isPausedads =true;
	private bool isads = true;
	//Timer Variable 
	private double startTime;
	/// <summary>
	/// Seconds allowed for the level; once the elapsed count reaches this, DialogGUI treats the run
	/// as crashed.
	/// </summary>
	public double timeDuration = 160.0;
	/// <summary>
	/// Remaining seconds shown on screen, computed in OnGUI as timeDuration minus startTime.
	/// </summary>
	private double Etimer;

	//Dilog Variables 
	private Texture2D levelCompleted_texture;
	private Texture2D levelfailedtxture;
	private Texture2D LevelPausedTexture;

	public GUIStyle   LevelsButtonStyle ,
	                  RestartButtonStyle ,
	                  NextButtonStyle  ,
	                  ResumeButtonStyle;
	
	//Soundss
	public AudioClip horn , breaksound ;

	/// <summary>
	/// Resets the static flags and the global audio pause, which would otherwise keep their values
	/// from the previous run when the level is reloaded.
	/// </summary>
	void Awake (){

		startTime = Time.time;
		levelCompleted = false;	

		//Script Variable
		isPaused = false;
		isCrashed = false;
		//Audio Pause
		AudioListener.pause = false;
	

		}
	void Start () {
		RCCCarControllerV2.showMobileControllerChangerButtons = true;
		// Time.timeScale is global and stays at 0 after a dialog froze the previous scene, so a
		// restart or next level would begin frozen without this.
		Time.timeScale=1;
		isads = true;
		AdsManager.ShowBanner(); //showing banner Ad
		//lables
		labels.fontSize = (int)(Screen.width * 0.018f);
		//Audio Clips
		horn = Resources.Load("sound/horn") as AudioClip;
		breaksound = Resources.Load("sound/breaksound") as AudioClip;
		//Gameplay Gui for images

		PausedButtonStyle.normal.background = Resources.Load ("gameplay/pause-off") as Texture2D;
		PausedButtonStyle.hover.background = Resources.Load ("gameplay/pause-off") as Texture2D;
		PausedButtonStyle.active.background = Resources.Load ("gameplay/pause-off") as Texture2D;
		timer_bg = Resources.Load ("gameplay/time") as Texture2D;
		
		// Each control style shows its off texture at rest and its on texture when hovered or
		// pressed, which gives touch feedback.
		Race.normal.background = Resources.Load ("gameplay/accel-off") as Texture2D;
		Race.hover.background = Resources.Load ("gameplay/accel-on") as Texture2D;
		Race.active.background = Resources.Load ("gameplay/accel-on") as Texture2D;
		
		Revers.normal.background = Resources.Load ("gameplay/reverse-off") as Texture2D;
		Revers.hover.background = Resources.Load ("gameplay/reverse-on") as Texture2D;
		Revers.active.background = Resources.Load ("gameplay/reverse-on") as Texture2D;
		
		Handbreake.normal.background = Resources.Load ("gameplay/hdn") as Texture2D;
		Handbreake.hover.background = Resources.Load ("gameplay/hdh") as Texture2D;
		Handbreake.active.background = Resources.Load ("gameplay/hdh") as Texture2D;
		
		
		Left.normal.background = Resources.Load ("gameplay/left-off") as Texture2D;
		Left.hover.background = Resources.Load ("gameplay/left-on") as Texture2D;
		Left.active.background = Resources.Load ("gameplay/left-on") as Texture2D;
		
		Right.normal.background = Resources.Load ("gameplay/Right-off") as Texture2D;
		Right.hover.background = Resources.Load ("gameplay/Right-on") as Texture2D;
		Right.active.background = Resources.Load ("gameplay/Right-on") as Texture2D;
		
		
		Horn.normal.background = Resources.Load ("gameplay/horn") as Texture2D;
		Horn.hover.background = Resources.Load ("gameplay/Horn-Hover") as Texture2D;
		Horn.active.background = Resources.Load ("gameplay/Horn-Hover") as Texture2D;
		
		//Dlog Texture
		levelCompleted_texture = Resources.Load ("gameplay/level-cmplted-frame") as Texture2D;
		levelfailedtxture = Resources.Load ("gameplay/failed-frame") as Texture2D;
		LevelPausedTexture = Resources.Load ("gameplay/pause-menu-frame") as Texture2D;
		
		
		LevelsButtonStyle.normal.background = Resources.Load ("gameplay/main-menu-btn-off") as Texture2D;
		LevelsButtonStyle.hover.background = Resources.Load ("gameplay/main-menu-btn-on") as Texture2D;
		LevelsButtonStyle.active.background = Resources.Load ("gameplay/main-menu-btn-on") as Texture2D;
		
		RestartButtonStyle.normal.background = Resources.Load ("gameplay/restart-btn-off") as Texture2D;
		RestartButtonStyle.hover.background = Resources.Load ("gameplay/restart-btn-on") as Texture2D;
		RestartButtonStyle.active.background = Resources.Load ("gameplay/restart-btn-on") as Texture2D;
		
		NextButtonStyle.normal.background = Resources.Load ("gameplay/next-btn-off") as Texture2D;
		NextButtonStyle.hover.background = Resources.Load ("gameplay/next-btn-on") as Texture2D;
		NextButtonStyle.active.background = Resources.Load ("gameplay/next-btn-on") as Texture2D;
		
		ResumeButtonStyle.normal.background = Resources.Load ("gameplay/resume-btn-off") as Texture2D;
		ResumeButtonStyle.hover.background = Resources.Load ("gameplay/resume-btn-on") as Texture2D;
		ResumeButtonStyle.active.background = Resources.Load ("gameplay/resume-btn-on") as Texture2D;
						
	
		}

	/// <summary>
	/// While the log-crash flag stays set, a new delayed Crashed call is queued every frame; the
	/// extra calls only set isCrashed again.
	/// </summary>
	void Update () {
		if(woodcollision1.woodcrashed)
		{
			Invoke("Crashed",2f);
		}
	}
	/// <summary>
	/// Hits on traffic or crash-tagged objects end the run two seconds later; Invoke counts scaled
	/// time, so a pending call does not fire while a dialog holds timeScale at 0.
	/// </summary>
	void OnCollisionEnter (Collision col){		
		if (col.gameObject.tag == "trafic") {		
						Invoke ("Crashed", 2f);
				}
		if (col.gameObject.tag == "crashed") {		
			Invoke ("Crashed", 2f);
		}
		}

	/// <summary>
	/// The finish completes the level one second later, so it races a pending crash: whichever
	/// delay ends first freezes time and holds back the other call.
	/// </summary>
	void OnTriggerEnter (Collider other){
		if (other.gameObject.tag == "levelcomplete") {		
			Invoke ("levelcomplete", 1f);
				}
		
		}
	
	void levelcomplete (){
		levelCompleted = true;

	
		}
	void Crashed (){
		isCrashed = true;
		}
	
	public static bool woodcrashed;
	
	
	/// <summary>
	/// Etimer is computed before DialogGUI refreshes startTime, so the shown time lags by one GUI
	/// pass; with timeDuration 160 and 30 s since load, startTime is 31 and Etimer is 129.
	/// </summary>
	void OnGUI (){
		Etimer = timeDuration - startTime;
		GameplayGui ();
		
	
		DialogGUI ();
	
		
	
		}
	/// <summary>
	/// Buttons use screen-fraction rectangles so they scale with resolution; on a 1920x1080 screen
	/// the accelerate button sits at about x 1728, y 680 and measures about 134 by 281 pixels.
	/// </summary>
	void GameplayGui(){
		if (GUI.Button (new Rect (Screen.width * 0.9f, Screen.height * 0.63f, Screen.width * 0.07f, Screen.height * 0.26f),
		                string.Empty, Race)) {
						
			
		
			
		}
		
		if (	GUI.Button (new Rect (Screen.width * 0.75f, Screen.height * 0.68f, Screen.width * 0.08f , Screen.height * 0.2f),
		                   string.Empty, Revers)) {
						
		
		}
		
		
		// The left and right buttons appear only when the Steering preference is exactly "button";
		// a missing key reads as an empty string and hides them.
		if (PlayerPrefs.GetString ("Steering").Equals ("button")) {
			
			if (	GUI.Button (new Rect (Screen.width * 0.01f, Screen.height * 0.69f, Screen.width * 0.09f , Screen.height * 0.16f),
			                   string.Empty, Left)) {
			
			
			}
			if (	GUI.Button (new Rect (Screen.width * 0.12f, Screen.height * 0.69f, Screen.width * 0.09f , Screen.height * 0.16f),
			                   string.Empty, Right)) {
			
			
				}
		
			}
		if (	GUI.Button (new Rect (Screen.width * 0.01f, Screen.height * 0.4f, Screen.width * 0.07f , Screen.height * 0.12f),
		                   string.Empty, Horn)) {
			
			

		}
		
		if (	GUI.Button (new Rect (Screen.width * 0.89f, Screen.height * 0.4f, Screen.width * 0.08f , Screen.height * 0.14f),
		                   string.Empty, Handbreake)) {
			
			
			
	
				}
		
		
		GUI.DrawTexture (new Rect (0.42f * Screen.width, 0.011f * Screen.height, 0.16f * Screen.width, 0.07f * Screen.height)
		                 , timer_bg);
		
		// Pause only sets the flag; on the same pass DialogGUI freezes time and draws the menu.
		if (GUI.Button (new Rect (0.68f * Screen.width, 0 * Screen.height,0.08f * Screen.width , 0.125f * Screen.height),
		                string.Empty, PausedButtonStyle)) {
			
			isPaused = true;
			
		}
		
		
		}

	/// <summary>
	/// While play is active, startTime tracks seconds since load plus one; once any flag is set it
	/// stops updating, which freezes the timer display.
	/// </summary>
	void DialogGUI (){
		if (!levelCompleted && !isCrashed && !isPaused) {
			startTime = Time.timeSinceLevelLoad+1;
				}
		// Running out of time reuses the crash path, so the crash dialog and its ad appear.
		if (startTime < timeDuration){
			GUI.Box(new Rect(0.44f*Screen.width,0.028f*Screen.height,0.2f*Screen.width,0.022f*Screen.height), "Time  " + TimerFormat.FormatTime((int)Etimer),labels);//Timer Format Progrerss
		}
		else {
			isCrashed = true;
				}		
		// OnGUI runs several times per frame and every frame while this dialog is up; the coins and
		// the ad are guarded by isads so they happen once per completion.
		if (levelCompleted && !isCrashed) {
			Time.timeScale = 0f;
			AudioListener.pause =true;
			// Unlocks the next level: with level 3 stored, key LockedLevel4 is set to 4, and the
			// same value is rewritten on every GUI pass while this dialog shows.
			PlayerPrefs.SetInt ("LockedLevel" + (PlayerPrefs.GetInt ("level")+1), PlayerPrefs.GetInt ("level")+1);
			// isads makes the interstitial show only once per scene, shared by the win and crash
			// dialogs; the logs counted by Controller.woodfall are added to the total with it.
			if(isads)
			{
				PlayerPrefs.SetInt ("TOTALCOINS" ,PlayerPrefs.GetInt ("TOTALCOINS") + Controller.woodfall);
				PlayerPrefs.Save ();
				AdsManager.ShowAdmobInterstitial(); //showing Interestial Ad in game completed
				isads = false;
			}
		
			ShowDialog (eDialogs.Success);
		
	}
		// If levelCompleted and isCrashed are both set, neither the win dialog nor the crash
		// dialog is drawn.
		if (!levelCompleted && isCrashed) {
			Time.timeScale = 0f;
			AudioListener.pause =true;
			if(isads)
			{
				AdsManager.ShowAdmobInterstitial();  //showing Interestial Ad in game failed
				isads = false;
			}
			ShowDialog (eDialogs.Crashed);
	}
		// Pause is ignored once the level is won or lost, so the end dialogs take priority.
		if (isPaused&&!levelCompleted&&!isCrashed) {
			Time.timeScale = 0f;
			AudioListener.pause =true;
			if(isPausedads)
			{
				
				AdsManager.ShowUnityInterstitial();  //showing Interestial Ad in game pause
				isPausedads = false;
			}
			
			ShowDialog (eDialogs.Paused);
		}

	
		}
	

	/// <summary>
	/// Draws a frame texture and its buttons; a click acts in the pass where it happens, and each
	/// LoadLevel reloads a scene so Awake and Start reset state.
	/// </summary>
	void ShowDialog (eDialogs dialog){
		
		if (dialog == eDialogs.Success) {	
			RCCCarControllerV2.showMobileControllerChangerButtons = false;
			
			GUI.DrawTexture (new Rect (0,0,Screen.width * 1, Screen.height * 1),levelCompleted_texture);
			
			if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.38f, Screen.width * 0.19f, Screen.height * 0.1f),
			                string.Empty, LevelsButtonStyle)) {
				
				Application.LoadLevel ("MainMenu");
			}
			
			if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.52f, Screen.width * 0.19f, Screen.height * 0.1f),
			                string.Empty, RestartButtonStyle)) {
				
					Application.LoadLevel(Application.loadedLevelName);
			}
			
			if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.65f, Screen.width * 0.19f, Screen.height * 0.1f),
			                string.Empty, NextButtonStyle)) {
				
					// Loads the scene at the next build index, so levels must sit in build order.
					Application.LoadLevel(Application.loadedLevel +1);
			}
		} else if (dialog == eDialogs.Crashed) {
			RCCCarControllerV2.showMobileControllerChangerButtons = false;
			GUI.DrawTexture (new Rect (0,0,Screen.width * 1, Screen.height * 1), levelfailedtxture);
			
			if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.38f, Screen.width * 0.19f, Screen.height * 0.1f),
			                string.Empty, RestartButtonStyle)) {
				
				Application.LoadLevel(Application.loadedLevelName);
			}
			
			if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.52f, Screen.width * 0.19f, Screen.height * 0.1f),
			                string.Empty, LevelsButtonStyle)) {
				
				Application.LoadLevel ("MainMenu");
			}
		} else if (dialog == eDialogs.TimeOver) {
			RCCCarControllerV2.showMobileControllerChangerButtons = false;
			
			// Uses fixed pixel offsets and a fixed pixel size rather than the screen fractions
			// used by the other frames.
			GUI.DrawTexture (new Rect (Screen.width / 2 - 380, Screen.height / 2 - 230, 280, 200), levelfailedtxture);
			
			if (GUI.Button (new Rect (Screen.width * (0.25f), Screen.height * 0.35f, Screen.width * (0.5f), Screen.height * (0.15f)),
			                string.Empty, RestartButtonStyle)) {
				
				Application.LoadLevel(Application.loadedLevelName);
			}
			
			if (GUI.Button (new Rect (Screen.width * (0.25f), Screen.height * 0.6f, Screen.width * (0.5f), Screen.height * (0.15f)),
			                string.Empty, LevelsButtonStyle)) {
				
				Application.LoadLevel ("MainMenu");
				
			}
		} else if (dialog == eDialogs.Paused) {
			
			RCCCarControllerV2.showMobileControllerChangerButtons = false;
			
			GUI.DrawTexture (new Rect (0,0,Screen.width * 1, Screen.height * 1),LevelPausedTexture);
			
			if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.38f, Screen.width * 0.19f, Screen.height * 0.1f),
			                string.Empty, ResumeButtonStyle)) {
				
				// Resume undoes what DialogGUI did for the pause: it restores time and audio and
				// brings back the controller changer buttons.
				isPaused = false;
				isPausedads = false;
				Time.timeScale = 1;
				RCCCarControllerV2.showMobileControllerChangerButtons = true;
				AudioListener.pause =false;
			}
			
			if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.52f, Screen.width * 0.19f, Screen.height * 0.1f),
			                string.Empty, RestartButtonStyle)) {
				
				Application.LoadLevel(Application.loadedLevelName);
			}
			
			if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.65f, Screen.width * 0.19f, Screen.height * 0.1f),
			                string.Empty, LevelsButtonStyle)) {
				
				Application.LoadLevel ("MainMenu");
				
			}
		}
		
		}

	
	}
