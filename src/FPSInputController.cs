/*
 * Runs one touch-screen first-person shooter level. Update reads touch areas and passes aim, jump,
 * shooting, zoom and breath-holding to the FPSController and GunHanddle on the same object. OnGUI
 * draws the HUD and ends the round once AppLevelData's kill count reaches the target or the
 * elapsed seconds reach the level duration. The GameOver flag then stops input and routes to a
 * win, level-failed or player-name dialog, each redrawn on every GUI pass while its flag is set.
 * Scores, coins, level index and player registration persist through PlayerPrefs, and a
 * leaderboard service and an Android interstitial plugin are called along the way.
 */
using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// Awake fetches FPSController with GetComponent, so this attribute makes Unity add one; GunHanddle
/// gets no such guarantee.
/// </summary>
[RequireComponent(typeof(FPSController))]
public class FPSInputController : MonoBehaviour
{
    #region Variables
    
    private GunHanddle gunHanddle;
    private FPSController FPSmotor;
    /// <summary>
    /// Each wraps one screen rectangle built in Start; Update reads presses and drags from these
    /// areas rather than from the GUI buttons.
    /// </summary>
    private TouchScreenVal touchMove, touchAim, touchShoot, touchZoom, touchBreath;
    /// <summary>
    /// Screen size cached once in Start; every HUD, dialog and touch rectangle is scaled from w and
    /// h.
    /// </summary>
    private int w;
    private int h;
    /// <summary>
    /// Shared singleton holding kill count, target, duration, score and coins; the dialogs read it
    /// and reset it before loading another scene.
    /// </summary>
    private AppLevelData AppLData;
	//PLAY BUTTON STYLES ...
    public GUIStyle MainGUI;
    private bool blnShoot;
    /// <summary>
    /// Zoom button state from the previous frame, so the toggle acts only on the frame a press
    /// begins.
    /// </summary>
    private bool blnZoom;
    public GUIStyle ShootBtnStyle;
	public GUIStyle ZoomBtnStyle;
	public GUIStyle BreathBtnStyle;
	public GUIStyle PauseBtnStyle;
	public GUIStyle SliderStyle;
	public GUIStyle SliderThumbStyle;
	public GUISkin SliderSkin;
    private Rect KillsRect;
	private Rect lblKilledRect;
	private Rect TimerRect;
	private Rect lblTimerRect;
	private Texture2D KillsTex;
	private Texture2D TimerTex;
	private bool ShowZoomSlider;
	/// <summary>
	/// Set once when the round ends; from then on Update ignores input and OnGUI skips the
	/// end-of-round work.
	/// </summary>
	private bool GameOver;
    /// <summary>
    /// Stays between 0 and 1, the slider's two ends.
    /// </summary>
    private float vSliderValue;
	/// <summary>
	/// Whole seconds since level load plus one, refreshed only while the HUD is drawn; compared
	/// with timeDuration to end the round.
	/// </summary>
	private int startTime;
	private int pauseTime;
	/// <summary>
	/// Dialog flags read by OnGUI on every pass; any that are set get drawn.
	/// </summary>
	private bool GameOverDialog;
	private bool GamePauseDialog;
	private bool GamePlayerDialog;
	private bool LevelFailedDialog;
	private Texture texGameOverDialog;
	private Texture texLevelFailedDialog;
	private Texture texPauseDialog;
	private Texture texPlayerDialog;
	
	public GUIStyle MenuBtnStyle;
	public GUIStyle RestartBtnStyle;
	public GUIStyle PDMenuBtnStyle;
	public GUIStyle PDRestartBtnStyle;
	public GUIStyle PDResumeBtnStyle;
	public GUIStyle SubmitBtnStyle;
	public GUIStyle SkipBtnStyle;
	public GUIStyle NameTfStyle;
	
	/// <summary>
	/// Working copies that HeadShotsBonus counts down to animate the totals on the game-over
	/// dialog.
	/// </summary>
	private int HeadShots;
	private int Accuracy;
	private bool showHud=true;
	
	//Leaderboards
	private string strPlayerName = "Player 1";
	/// <summary>
	/// Replaced by a retry prompt when the leaderboard rejects the entered name.
	/// </summary>
	private string strTitleLabel = "Enter Your Name";
	
	/// <summary>
	/// One-shot guard, so the scoring and saving in ShowGameOverDialog run on its first call only,
	/// although OnGUI calls it on every pass.
	/// </summary>
	private bool invokeHeadShotsBonus = true;
	//FONT SIZE = 16 for normal;
	private float FontSize = 16;
	
	
	#endregion
	#region Methods

    void Start()
    {
        w = Screen.width; h = Screen.height;
        AppLData = AppLevelData.Instance;
        // A coroutine runs up to its first yield at once, so with a connection OverAllTopScore is
        // fetched during Start.
        StartCoroutine( GetOverallBestScore());
        // AudioListener.pause is global, so the stored volume setting mutes or resumes all game
        // audio.
        if (AppLData.VolumeOn)
        {
            AudioListener.pause = false;
        }
        else
        {
            AudioListener.pause = true;
        }
     

        ShootBtnStyle.normal.background = (Texture2D)Resources.Load("FireOff");
        ShootBtnStyle.hover.background = (Texture2D)Resources.Load("FireOn");
        ShootBtnStyle.active.background = (Texture2D)Resources.Load("FireOn");
		
		ZoomBtnStyle.normal.background = (Texture2D)Resources.Load("ZoomOff");
        ZoomBtnStyle.hover.background = (Texture2D)Resources.Load("ZoomOn");
        ZoomBtnStyle.active.background = (Texture2D)Resources.Load("ZoomOn");

        BreathBtnStyle.normal.background = (Texture2D)Resources.Load("HoldBreathOff");
        BreathBtnStyle.hover.background = (Texture2D)Resources.Load("HoldBreathOn");
        BreathBtnStyle.active.background = (Texture2D)Resources.Load("HoldBreathOn");
		
		PauseBtnStyle.normal.background = (Texture2D)Resources.Load("PauseOff");
        PauseBtnStyle.hover.background = (Texture2D)Resources.Load("PauseOn");
        PauseBtnStyle.active.background = (Texture2D)Resources.Load("PauseOn");
		
		// On a 1280x720 screen this is 256x102.4 at (12.8, 7.2); height is scaled from width, so
		// the icon keeps its shape on any aspect ratio.
		KillsRect = new Rect(w*0.01f , h*0.01f , w*0.2f , w*0.08f);
        // Mirrors KillsRect: x = w - 0.21w leaves the same 0.01w margin at the right edge.
        TimerRect = new Rect(w - w * 0.21f, h * 0.01f, w * 0.2f, w * 0.08f);
		
		lblKilledRect = new Rect(w*0.1f , h*0.055f , w*0.2f , w*0.1f);
        lblTimerRect = new Rect(w*0.8f , h*0.055f , w*0.2f , w*0.1f);

        KillsTex = (Texture2D)Resources.Load("kills");
        TimerTex = (Texture2D)Resources.Load("time");
		
		SliderStyle.normal.background= (Texture2D)Resources.Load("SliderBar");
		SliderThumbStyle.normal.background= (Texture2D)Resources.Load("SliderThumb");
		
		texGameOverDialog = (Texture)Resources.Load("GameOverBg");
		texPauseDialog = (Texture)Resources.Load("PauseDlgBg");
		texPlayerDialog = (Texture)Resources.Load("PopupNameBg");
		texLevelFailedDialog = (Texture)Resources.Load("LevelFailedBg");
		
		MenuBtnStyle.normal.background= (Texture2D)Resources.Load("MenuOff");
		MenuBtnStyle.hover.background = (Texture2D)Resources.Load("MenuOn");
		MenuBtnStyle.active.background = (Texture2D)Resources.Load("MenuOn");
		
		RestartBtnStyle.normal.background= (Texture2D)Resources.Load("RestartOff");
		RestartBtnStyle.hover.background = (Texture2D)Resources.Load("RestartOn");
		RestartBtnStyle.active.background = (Texture2D)Resources.Load("RestartOn");
		
		PDMenuBtnStyle.normal.background= (Texture2D)Resources.Load("PDMenuOff");
		PDMenuBtnStyle.hover.background = (Texture2D)Resources.Load("PDMenuOn");
		PDMenuBtnStyle.active.background = (Texture2D)Resources.Load("PDMenuOn");
		
		PDRestartBtnStyle.normal.background= (Texture2D)Resources.Load("PDRestartOff");
		PDRestartBtnStyle.hover.background = (Texture2D)Resources.Load("PDRestartOn");
		PDRestartBtnStyle.active.background = (Texture2D)Resources.Load("PDRestartOn");
		
		PDResumeBtnStyle.normal.background= (Texture2D)Resources.Load("PDResumeOff");
		PDResumeBtnStyle.hover.background = (Texture2D)Resources.Load("PDResumeOn");
		PDResumeBtnStyle.active.background = (Texture2D)Resources.Load("PDResumeOn");
		
		NameTfStyle.normal.background = (Texture2D)Resources.Load("TextBg");
		
		SubmitBtnStyle.normal.background= (Texture2D)Resources.Load("SubmitOff");
		SubmitBtnStyle.hover.background = (Texture2D)Resources.Load("SubmitOn");
		SubmitBtnStyle.active.background = (Texture2D)Resources.Load("SubmitOn");
		
		SkipBtnStyle.normal.background= (Texture2D)Resources.Load("SkipOff");
		SkipBtnStyle.hover.background = (Texture2D)Resources.Load("SkipOn");
		SkipBtnStyle.active.background = (Texture2D)Resources.Load("SkipOn");

        Application.targetFrameRate = 60;

        // Left half of the screen below its top 20 percent; the move/aim drag area.
        touchMove = new TouchScreenVal( new Rect(0 , h*0.2f , Screen.width/2 , Screen.height - h*0.2f));
        touchAim = new TouchScreenVal( new Rect(Screen.width/2 , 0 , Screen.width , Screen.height));
        // Shoot and zoom squares are sized from width and breath from height; ShowHud draws its
        // buttons on these same rectangles, so the visuals line up with the touch areas.
        touchShoot = new TouchScreenVal(new Rect(w*0.87f, h*0.8f , w*0.1f , w*0.1f));
        touchZoom = new TouchScreenVal(new Rect(w*0.87f, h*0.6f , w*0.1f , w*0.1f));
        touchBreath = new TouchScreenVal(new Rect(w*0.03f, h*0.81f , h*0.18f , h*0.18f));
    }public static string InterUnit_Id="YOUR_INTERSTITIAL_AD_UNIT_ID";
    private static AndroidJavaObject jo;
    /// <summary>
    /// One flag shared by the game-over and level-failed dialogs, so a round end shows one
    /// interstitial; ispauseadds limits the pause dialog to its first opening.
    /// </summary>
    private bool isadds=true;
    private bool ispauseadds=true;
    void Awake() 
	{
        // Fetched here, before Start, so both references are set before the first Update.
        FPSmotor = GetComponent<FPSController>();
        gunHanddle = GetComponent<GunHanddle>();
		
		// Start Showing Ad.
			jo =new AndroidJavaObject("com.example.googleplayplugin.playads");
			// Creates the plugin object that showads later calls, and calls playintads on it with
			// the ad unit id.
			jo.Call("playintads",InterUnit_Id) ;
	}
    void Update()
    {
        if (GameOver || GamePauseDialog)
        {

        }
        else
        {
            //Normal Controls
            Vector2 DegAim = touchMove.OnDragDirection(true);
            // Drags on the move area are passed to Aim.
            FPSmotor.Aim(DegAim);
            //Movement
            Vector2 DegMove = touchMove.OnTouchDirection(false);
            //Jump
            FPSmotor.Jump(Input.GetButton("Jump"));
            //Shoot
            if (touchShoot.OnTouchPress())
            {
                blnShoot = true;
                // Called on every frame the shoot area is pressed, not only on the first.
                gunHanddle.Shoot();
            }
            else if (!touchShoot.OnTouchPress())
            {
                blnShoot = false;
            }
			//Zoom
			if (touchZoom.OnTouchPress() && !blnZoom)
			{
				// Each press toggles the zoom slider and also calls Zoom on the gun; holding it toggles once.
				if(ShowZoomSlider)
				{
					ShowZoomSlider = false;
				}
				else {
						ShowZoomSlider = true;
					}
				gunHanddle.Zoom();
			}
			// Stored after the check, so the next frame compares against this frame's press.
			blnZoom = touchZoom.OnTouchPress();
			//Extra Controls
			//HoldBreath
			FPSmotor.Holdbreath(1);
			if (touchBreath.OnTouchPress())
			{
				FPSmotor.Holdbreath(0);
			}
            
        }
    }
    void showads(){
	// Calls the plugin object that Awake created.
	jo.Call("displayInterstitial");
	}
	void OnGUI()
	{
		
        if(showHud)
        {
    		ShowHud();
        }
		// ShowHud refreshes startTime, so the HUD must be drawn before this check in the same
		// pass.
		if(AppLData.Killed >= AppLData.target || startTime >= AppLData.timeDuration)
		{
			// Guards the block, so the level index advances and a dialog is chosen only once per
			// round.
			if(GameOver == false)
			{
				GameOver = true;
                showHud = false;
				
				if(AppLData.Killed >= AppLData.target)
				{
					//Advancing the Level Index
					int GameIndex = PlayerPrefs.GetInt(AppLevelData.GAME_INDEX , 1 );
					GameIndex++;
					PlayerPrefs.SetInt(AppLevelData.GAME_INDEX , GameIndex );
					PlayerPrefs.Save();
					//Checking Player Exists Or Not
					if(PlayerPrefs.GetString(AppLevelData.PLAYER_EXISTS_KEY , "false" ).Equals("true")) //Player Already Exists
					{
						GameOverDialog = true; //Showing GameOver Dialog
					}
					else
					{
						//Check Internet
						if(LeaderBoards.CheckInternet()  )
						{
							GamePlayerDialog = true;
						}
						else
						{
							GameOverDialog = true;  //SHowing GameOverDialog
						}
					}
					
				}
				else
				{
					LevelFailedDialog = true;
				}
			}
		}
        if (GameOverDialog)
        {
                ShowGameOverDialog();//Showing GameOverDialog
        }
		if(GamePauseDialog)
		{
			ShowPauseDialog();
		}
		if(GamePlayerDialog)
		{
			ShowPlayerNameDialog();
		}
		if(LevelFailedDialog)
		{
			ShowLevelFailedDialog();
		}
	}
	
	void ShowHud()
	{
		GUI.DrawTexture(KillsRect , KillsTex);
		GUI.DrawTexture(TimerRect , TimerTex);
		
		MainGUI.fontSize=35;
		MainGUI.fontStyle = FontStyle.Bold;
		MainGUI.normal.textColor = Color.white;
		
		MainGUI.fontSize = GetFontSize(22);
		GUI.Label(lblKilledRect, AppLData.Killed + "/"+ AppLData.target , MainGUI);
		
		// At 0.4 s startTime is 1; with timeDuration 120 the label shows 119 s as "00:01:59", and
		// the round ends once startTime reaches 120.
		startTime = (int)(Time.timeSinceLevelLoad ) + 1;
		if(AppLData.Killed < AppLData.target && startTime < AppLData.timeDuration)
		{
			TimeSpan span = TimeSpan.FromSeconds(AppLData.timeDuration -startTime);
			string str =string.Format("{0:D2}:{1:D2}:{2:D2}",span.Hours,span.Minutes,span.Seconds);
			
			MainGUI.fontSize = GetFontSize(22);
			GUI.Label(lblTimerRect, str , MainGUI);
		}
		
		if(ShowZoomSlider)
		{
		GUI.skin = SliderSkin;
		// Top value 1, bottom 0. Rounded, so the gun gets 1 in the upper half.
		vSliderValue = GUI.VerticalSlider( new Rect (w*0.9f , h*0.3f , w*0.1f , h*0.2f) , vSliderValue , 1 , 0 );
		
		gunHanddle.ZoomAdjust((int)(vSliderValue + 0.5f));
		
		}
		// Freezing timeScale stops the gameplay that runs on scaled time, and Update already
		// ignores input while GamePauseDialog is set.
		if(GUI.Button(new Rect(w*0.01f,h*0.15f,w*0.07f,w*0.07f),"",PauseBtnStyle))
		{
			//Call Pause Game Dialog
			GamePauseDialog = true;
			Time.timeScale = 0;
			// Remembered so that Resume can extend timeDuration by any time that ran while paused.
			pauseTime = (int)(Time.timeSinceLevelLoad);
		}
		
    		// The return values are ignored; these buttons only show the pressed look, because
    		// Update reads the presses from the touch areas.
    		GUI.Button(touchShoot.AreaTouch, "", ShootBtnStyle);
    		GUI.Button(touchZoom.AreaTouch, "", ZoomBtnStyle);
		GUI.Button(touchBreath.AreaTouch, "", BreathBtnStyle);

	}
	void ShowPlayerNameDialog()
	{
		// Centred square half the screen width wide; at 1280x720 it is 640x640 at (320, 40).
		Rect groupRect = new Rect((0.50f*w)-0.5f*(w*0.50f),(0.50f*h)-0.50f*(w*0.50f),0.50f*w,0.50f*w);
		float GrWidth = groupRect.width;
		float GrHeight = groupRect.height;
		
		GUI.BeginGroup(groupRect);
		
		GUI.DrawTexture(new Rect(0,0,GrWidth,GrWidth),texPlayerDialog);
		//Showing Name Label
		MainGUI.normal.textColor= Color.white;
		MainGUI.fontSize=20;
		MainGUI.fontStyle = FontStyle.Italic;
		
		MainGUI.fontSize = GetFontSize(20);
		GUI.Label(new Rect(0.1f*GrWidth , 0.36f*GrHeight , 0.2f*GrWidth , 0.1f*GrWidth),strTitleLabel ,MainGUI);
		
		NameTfStyle.alignment = TextAnchor.MiddleLeft;
		strPlayerName = GUI.TextField(new Rect(0.08f*GrWidth , 0.45f*GrHeight , 0.85f*GrWidth , 0.1f*GrWidth) , strPlayerName , NameTfStyle);
		
		
		
		if(GUI.Button(new Rect(0.50f*GrWidth , 0.7f*GrHeight , 0.47f*GrWidth , 0.2f*GrWidth),"",SubmitBtnStyle))
		{
			// A false result keeps the dialog open with a new prompt; on success the name is
			// stored, so later wins skip this dialog.
			if(LeaderBoards.CreatePlayer(strPlayerName) == false)
			{
				strTitleLabel = "Username already exists enter another name";
			}
			else
			{
				#region Player Instance creation
				
				PlayerPrefs.SetString(AppLevelData.PLAYER_EXISTS_KEY , "true");
				PlayerPrefs.SetString(AppLevelData.PLAYER_NAME_KEY , strPlayerName);
				PlayerPrefs.Save();
				
				#endregion
				GamePlayerDialog = false;
				GameOverDialog = true; //Showing GameOverDialog
			}
		}
		if(GUI.Button(new Rect(0.05f*GrWidth , 0.7f*GrHeight , 0.47f*GrWidth , 0.2f*GrWidth),"",SkipBtnStyle))
		{
			
			// Skipping leaves the player unregistered, so the dialog comes back after a later win
			// while online.
			GamePlayerDialog = false;
			GameOverDialog = true; //Showing GameOverDialog
		}
		GUI.EndGroup();
	}
	
	void ShowGameOverDialog()
	{
         // isadds is shared with the level-failed dialog and is never set back to true in this
         // code.
         if(isadds)
        {
        showads();
         isadds = false;
         }

		// Centred on both axes using the 0.6w width for the vertical offset as well; at 1280 wide
		// the group is 768x729.6.
		Rect groupRect = new Rect((w*0.5f)-0.5f*(w*0.6f),(h*0.5f)-0.5f*(w*0.6f),w*0.6f,w*0.57f);
		float GrWidth = groupRect.width;
		float GrHeight = groupRect.height;
		
		GUI.BeginGroup(groupRect);
		GUI.DrawTexture(new Rect(0,0,GrWidth,GrWidth),texGameOverDialog);
		
		//Lable Styles ONLY
		MainGUI.normal.textColor= Color.white;
        MainGUI.fontStyle = FontStyle.Bold;
        MainGUI.fontSize = 35;
		MainGUI.alignment = TextAnchor.MiddleLeft;

        GUI.Label(new Rect(GrWidth*0.54f , GrHeight*0.27f , GrWidth*0.2f , GrWidth*0.1f ) , AppLData.OverAllTopScore .ToString()  , MainGUI);
		
		MainGUI.fontSize = 30;
		 
		GUI.Label(new Rect(GrWidth*0.35f , GrHeight*0.42f , GrWidth*0.2f , GrWidth*0.1f ) , AppLData.HeadShots.ToString() , MainGUI);
		
		GUI.Label(new Rect(GrWidth*0.35f , GrHeight*0.50f , GrWidth*0.2f , GrWidth*0.1f ) , AppLData.Killed.ToString() , MainGUI);
		
		GUI.Label(new Rect(GrWidth*0.35f , GrHeight*0.58f , GrWidth*0.2f , GrWidth*0.1f ) , AppLData.Accuracy.ToString() , MainGUI);
		
		GUI.Label(new Rect(GrWidth*0.75f , GrHeight*0.43f , GrWidth*0.2f , GrWidth*0.1f ) , AppLData.score.ToString() , MainGUI);
		
		GUI.Label(new Rect(GrWidth*0.75f , GrHeight*0.54f , GrWidth*0.2f , GrWidth*0.1f ) , AppLData.coins.ToString() , MainGUI);
		
		if(invokeHeadShotsBonus)
		{
			invokeHeadShotsBonus = false;
			HeadShots = AppLData.HeadShots;
			
			AppLData.Accuracy = (AppLData.Killed/AppLData.target) * 10   ;
			Accuracy = AppLData.Accuracy;
			
			// Base score is 100 per kill; the saved best adds 20 per head shot, and HeadShotsBonus
			// later adds the same 20s to the shown score.
			AppLData.score = AppLData.Killed * 100;
			AppLData.coins = 0;
			//After Showing Awarded Coins Submit It To App Instance
			GameOverDialog = true;
			
			#region Saving Score/Coins to Instance
			// Started before the best is saved, so CreateScore compares the score with earlier rounds' best.
			StartCoroutine(CreateScore());
			
			// With 3 head shots and Accuracy 10, 3*5 + 10*10 = 115 coins go into the stored total
			// now, and HeadShotsBonus later counts the same 115 up on the dialog from 0.
			int LastCoins = PlayerPrefs.GetInt(AppLevelData.COINS_KEY , 0);
			
			// With 8 kills and 3 head shots this gives 800 + 60 = 860.
			int TmpScore = ( AppLData.score + HeadShots * 20 );
			int LastScoreBest = PlayerPrefs.GetInt(AppLevelData.BEST_SCORE_KEY , 0 );
			
			if(TmpScore > LastScoreBest)
			{
				PlayerPrefs.SetInt(AppLevelData.BEST_SCORE_KEY , ( AppLData.score + HeadShots * 20 ) );
			}
			PlayerPrefs.SetInt(AppLevelData.COINS_KEY , LastCoins + ( HeadShots * 5 ) + (Accuracy * 10 ));
			
			PlayerPrefs.Save();
			
			#endregion
			
			// After 2 s it fires every 0.3 s of scaled time; each tick moves one head shot or one
			// accuracy point into the shown totals.
			InvokeRepeating("HeadShotsBonus" , 2 , 0.3f);
		}
		
		// Checked on every pass; once HeadShotsBonus has drained both counters, the repeat stops.
		if(HeadShots == 0 && Accuracy ==0)
		{
			CancelInvoke();
		}
		
		if(GUI.Button(new Rect(GrWidth*0.08f , GrHeight*0.75f , GrWidth*0.45f , GrWidth*0.19f),"",MenuBtnStyle))
		{
			// timeScale is global and carries over to the next scene, so it is set back to 1
			// before loading; scene 0 is the menu and scene 1 a restart.
			Time.timeScale = 1;
			GameOverDialog = false;
			AppLData.ResetData();
			
			Application.LoadLevel(0);
		}
		if(GUI.Button(new Rect(GrWidth*0.50f , GrHeight*0.75f , GrWidth*0.45f , GrWidth*0.19f),"",RestartBtnStyle))
		{
			//Reset All Variables
			Time.timeScale = 1;
			AppLData.ResetData();
			GameOverDialog = false;
			Application.LoadLevel(1);
		}

        GUI.EndGroup();

	}
	
	void ShowLevelFailedDialog()
	{
        if (isadds)
        {
            showads();
            isadds = false;
        }

		Rect groupRect = new Rect((w*0.5f)-0.5f*(w*0.6f),(h*0.5f)-0.5f*(w*0.6f),w*0.6f,w*0.57f);
		float GrWidth = groupRect.width;
		float GrHeight = groupRect.height;
		
		GUI.BeginGroup(groupRect);
		GUI.DrawTexture(new Rect(0,0,GrWidth,GrWidth),texLevelFailedDialog);
		
        
		
		// Same scene routes as the game-over dialog: menu loads scene 0, restart reloads scene 1,
		// each after resetting timeScale and AppLData.
		if(GUI.Button(new Rect(GrWidth*0.2f , GrHeight*0.4f , 0.62f*GrWidth , 0.1f*GrWidth),"",PDMenuBtnStyle))
		{
			Time.timeScale = 1;
			AppLData.ResetData();
			LevelFailedDialog = false;
			Application.LoadLevel(0);
		}
		if(GUI.Button(new Rect(GrWidth*0.2f , GrHeight*0.65f , 0.62f*GrWidth , 0.1f*GrWidth),"",PDRestartBtnStyle))
		{
			//Reset All Variables
			Time.timeScale = 1;
			AppLData.ResetData();
			LevelFailedDialog = false;
			Application.LoadLevel(1);
		}
		GUI.EndGroup();
	}
	
	
	void ShowPauseDialog()
	{
         if(ispauseadds)
        {
        showads();
         ispauseadds = false;
         }


		// Hidden on every pass while the dialog is open, so startTime stops updating; Resume and
		// Menu turn the HUD back on.
		showHud = false;
		// The 0.45 and 0.53 factors place the dialog slightly right of and above the screen
		// centre.
		Rect groupRect = new Rect((0.5f*w)-0.45f*(w*0.6f),(0.50f*h)-0.53f*(w*0.57f),0.6f*w,0.57f*w);
		
		GUI.BeginGroup(groupRect);
		float GrWidth = groupRect.width;
		float GrHeight = groupRect.height;
		GUI.DrawTexture(new Rect(0,0,GrWidth,GrHeight),texPauseDialog);
		if(GUI.Button(new Rect(GrWidth*0.2f , GrHeight*0.3f , 0.62f*GrWidth , 0.1f*GrWidth),"",PDResumeBtnStyle))
		{
			Time.timeScale = 1;
			GamePauseDialog = false;
			showHud = true;
			// Pushes the end of the countdown back by any whole seconds that timeSinceLevelLoad ran
			// while paused.
			AppLData.timeDuration += (int)(Time.timeSinceLevelLoad - pauseTime);
		}
		if(GUI.Button(new Rect(GrWidth*0.2f , GrHeight*0.5f , 0.62f*GrWidth , 0.1f*GrWidth),"",PDMenuBtnStyle))
		{
			Time.timeScale = 1;
			GamePauseDialog = false;
			showHud = true;
			AppLData.ResetData();
			Application.LoadLevel(0);
		}
		if(GUI.Button(new Rect(GrWidth*0.2f , GrHeight*0.7f , 0.62f*GrWidth , 0.1f*GrWidth),"",PDRestartBtnStyle))
		{
			GamePauseDialog = false;
			Time.timeScale = 1;
			AppLData.ResetData();
			Application.LoadLevel(1);
		}
		GUI.EndGroup();
	}
	
	
	#region NORMAL METHOD(S).

    /// <summary>
    /// With 2 head shots and Accuracy 1 it takes three ticks: score +20, coins +5 twice, then coins
    /// +10, for +40 score and 20 coins.
    /// </summary>
    public void HeadShotsBonus()
	{
		if(HeadShots > 0)
		{
			HeadShots--;
			AppLData.score +=20;
			AppLData.coins += 5;
		}
		else if(HeadShots == 0 && Accuracy > 0)
		{
			Accuracy--;
			AppLData.coins += 10;
		}
		
	}
	
	IEnumerator CreateScore()
	{
		// Only registered players post scores, since the leaderboard entry is keyed by the stored
		// name.
		if(PlayerPrefs.GetString(AppLevelData.PLAYER_EXISTS_KEY , "false").Equals("true"))//Player Exists
		{
			//First check the already exists score if exist update if not create score
			string Name =PlayerPrefs.GetString(AppLevelData.PLAYER_NAME_KEY , string.Empty);
			int LastBestScore=PlayerPrefs.GetInt(AppLevelData.BEST_SCORE_KEY , 0);
			
			
			// Compared with the best saved by earlier rounds, which includes their head-shot bonus;
			// the game-over dialog saves this round's best only after this check.
			if(LastBestScore < AppLData.score)
			{
				LeaderBoards.CreateScore(Name , AppLData.score);
			}
		}
		yield return null;
	}
	
	IEnumerator GetOverallBestScore()
	{
		
		// The body runs before the first yield, so this leaderboard call runs during Start's
		// frame.
		if(LeaderBoards.CheckInternet() == true)
		{
			AppLData.OverAllTopScore =LeaderBoards.GetBestScore();
		}
		yield return null;
	}
	
	int GetFontSize(int Ratio)
	{
	// Integer division: a 1280x720 screen with Ratio 22 gives 720/22 = 32.
	return Mathf.Min(w , h)/Ratio ;
	}
	
	#endregion
	#endregion
}
