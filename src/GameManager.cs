/*
 * Runs one level of the game: Start picks a kill target, reading the shared StaticVariables
 * progression unless the player is retrying, and sizes and places the result GUI. Update checks
 * each frame whether TargetsFinished has reached that target. On success it waits a second, stores
 * the next unlocked level and awards bonus score and cash. LevelHasFailed, called from outside,
 * stops the controls and keeps the target so a retry reuses it. The checkAdd flag lets only the
 * first of these two outcomes request an ad.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
		/// <summary>
		/// Only the first enabled instance registers itself here, and OnDisable sets it back to
		/// null, so other scripts must check for null before using it.
		/// </summary>
		public static GameManager _gameManagerScript;
		public int LevelTarget;
		public int CurrentLevel;
		public int Bonus;
		public int _levelFailMusicPlay;
		/// <summary>
		/// Static, so other scripts can count kills without a reference; Start resets it to 0 for
		/// each level.
		/// </summary>
		public static int TargetsFinished;
		public static int _killnumber;
		public static bool LevelCompleted;
		public GUIText ScoreHUD;
		public GUIText CounterText;		
		public GUITexture CongratsBoard, NextButton, Share;		
		public GameObject WishBoard;
		public GameObject Controlls;
		public GameObject gameHUD;
		public GameObject _adFREE;
		public static int TargetRef;
		public static int _prevTask;
		public UIparent _LevelWinPage, _GameWinPage;
		public GUIText ScoreText, TotalScore, BonusScore;		 
		public AudioSource _peopleScream, _levelFailMusic, _winMusic;
		public bool checkAdd;
	
	#region Builder resolution
		/// <summary>
		/// Design resolution that the pixel sizes given to GuiTextureSizer are measured against.
		/// </summary>
		float buildTexPageWidth = 1280;
		float buildTexPageHeight = 800;
	#endregion
		
		private void OnEnable(){
			if (_gameManagerScript == null){
				_gameManagerScript = this;
			}
		}
		private void OnDisable(){
			if (_gameManagerScript != null){
				_gameManagerScript = null;
			}
		}
	
	void Start (){
			checkAdd = false;
			_levelFailMusicPlay = 0;
			_peopleScream = GameObject.FindGameObjectWithTag("PeopleScream").audio;
			_levelFailMusic = GameObject.FindGameObjectWithTag("LevelFailMusic").audio;
			_winMusic = GameObject.FindGameObjectWithTag("WinMusic").audio;	
			// Read before _presentKillTask is changed below, so it holds the previous level's
			// target, unless the mission limit below resets both to 3.
			_prevTask =  StaticVariables._presentKillTask;
		
			gameHUD  = GameObject.Find("HealthBarObjs");
			
				
			if(!StaticVariables._retryMission )
			   {	
					if((StaticVariables._presentKillTask >= 12)) //Mission limit
						{
							StaticVariables._presentKillTask = 3;
							_prevTask = StaticVariables._presentKillTask;
						}
				// Unity's integer Random.Range excludes its maximum, and the post-increment passes
				// the old _prevTask. For example, with _presentKillTask 5 and _limitInc 9, the
				// target is 5 to 8 and _prevTask becomes 6.
				LevelTarget = Random.Range(_prevTask++, StaticVariables._limitInc); //3-15
				
					// Widens the range by one per new level, up to 15, so later targets can run
					// higher.
					if(StaticVariables._limitInc < 15){
						StaticVariables._limitInc = StaticVariables._limitInc + 1;
						}
				_killnumber = LevelTarget;
				StaticVariables._presentKillTask =LevelTarget;
				
				
		}
		else{
			// A retry keeps the target that LevelHasFailed saved, instead of rolling a new one.
			LevelTarget = StaticVariables._presentKillTask;
			} 
		
		TargetRef = LevelTarget;
		CounterText = GameObject.Find("CounterText").guiText;		
		Time.timeScale = 1;		
		WishBoard.gameObject.SetActive(false);
		TargetsFinished = 0;			
		LevelCompleted = false;			
		AssignCurrentLevel ();
		PlayerPrefs.SetInt("Level",CurrentLevel);
		
		Controlls = GameObject.Find("Controlls");
		
		GuiTextureSizer(CongratsBoard,852,606);
		GuiTextureSizer(NextButton,84,83);
		ScoreHUD = GameObject.Find("ScoreHUD").guiText;
		GuiTextureSizer(Share,84,83);		
				
		CongratsBoard.transform.position = new Vector3(0.2f,0.15f,0);		
		NextButton.transform.position = new Vector3(0.65f,0.2f,1);
		Share.transform.position = new Vector3(0.4f,0.2f,1);
			
			
				if (OBMENOAdsManager.Instance)
        		OBMENOAdsManager.Instance.ShowAd(GameState.GAME_PLAY);
		
		print("calling add in INGAME");
		}

	void Update(){
			ScoreHUD.text = PlayerPrefs.GetInt("LevelScore").ToString();
		// LevelCompleted makes this branch run once per level, and a failed level can never
		// complete.
		if (TargetsFinished >= LevelTarget && TimeManager.LevelFailed == false && LevelCompleted == false) {
			LevelCompleted = true;
			if(_peopleScream.isPlaying){
						_peopleScream.Stop();
						}
					if(!_winMusic.isPlaying){
					_winMusic.Play();
					}
				Invoke("FinishLevel",1f);
				Debug.Log("Level Complete");	
				GameObject.Find("HealthBarObjs").SetActive(false);
			}
			InputActions ();					
		} 
		
	void InputActions(){
	}	
	//Assigns Current Level using Application Level name
	void AssignCurrentLevel(){
		
		// Parses everything after the first five characters of the scene name, so a scene named
		// Level7 gives 7. A shorter or non-numeric name throws an exception.
		CurrentLevel = int.Parse(Application.loadedLevelName.Substring(5));
		StaticVariables._currentLevel = CurrentLevel;
		StaticVariables._nextLevel = CurrentLevel +1;
		Debug.Log("Curr Level Is _" + CurrentLevel);
	}
	void FinishLevel(){
			
		Controlls.gameObject.SetActive(false);
		// Stores the next level as unlocked, but only raises the value, so replaying an early
		// level never locks later ones.
		if((CurrentLevel + 1) > PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked)){
			PlayerPrefs.SetInt(SharkGameEnum._islandUnlocked, (CurrentLevel + 1));
		}
		
		LevelCompleteUI();
	}
		
	void OnGUI (){
	
		
		CounterText.text = TargetsFinished + "/" + LevelTarget;
	
	
	}
	
	void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight){		
		// Scales a design size to the current screen. For example, 852 of 1280 on a 1920-wide
		// screen gives 1278 pixels.
		guitextureName.pixelInset = new Rect(0,0,(Screen.width*(textureWidth/buildTexPageWidth)),(Screen.height*(textureHeight/buildTexPageHeight)));			
	}
	
	private void LevelCompleteUI () {
			_LevelWinPage.MoveInGUI();			
			// Random.Range(4,6) yields 4 or 5, so level 3 earns a bonus of 120 or 150.
			Bonus = (CurrentLevel * 10) * Random.Range(4,6);
			PlayerPrefs.SetInt("TotalScore",PlayerPrefs.GetInt("TotalScore") + PlayerPrefs.GetInt("LevelScore") +Bonus);
			ScoreText.text = PlayerPrefs.GetInt("LevelScore").ToString();
			TotalScore.text = PlayerPrefs.GetInt("TotalScore").ToString();
			BonusScore.text = Bonus.ToString();
		
		// Cash reward by level score: below 500 earns 250, below 1000 earns 300, below 2000 earns
		// 500, below 3000 earns 750, and anything higher earns 1000.
		if(PlayerPrefs.GetInt("LevelScore")<500){
		PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 250);
		}
		else if(PlayerPrefs.GetInt("LevelScore")>= 500 && PlayerPrefs.GetInt("LevelScore")<1000){
		PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 300);
		}
		else if(PlayerPrefs.GetInt("LevelScore")>=1000 && PlayerPrefs.GetInt("LevelScore")<2000){
		PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 500);
		
		}
		
		else if(PlayerPrefs.GetInt("LevelScore")>=2000 && PlayerPrefs.GetInt("LevelScore")<3000){
		PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 750);
		}
		
		else if(PlayerPrefs.GetInt("LevelScore")>= 3000){
		PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 1000);
		
		}
			// Shares checkAdd with LevelHasFailed, so only the first outcome in a scene shows the
			// popup and schedules the full ad.
			if(!checkAdd)
			{
			if (OBMENOAdsManager.Instance)
			OBMENOAdsManager.Instance.ShowPopupAd(GameState.LEVEL_COMPLETE);
			checkAdd = true;
			Invoke("LevelCompletedADD", 1.2f);
			}
			
			if(StaticVariables._lvl1played == 1 && CurrentLevel == 1){
			print("Rate");
			// Calls a static Java method through Unity's Android bridge to show a rating prompt
			// for levels 1 to 3, depending on the played flags.
			AndroidJavaClass jc = new AndroidJavaClass("com.example.passmsg.MainActivity");
			jc.CallStatic("SHOWRATING");
			
		}
			else if(StaticVariables._lvl2played == 1 && CurrentLevel == 2){
			print("Rate");
			AndroidJavaClass jc = new AndroidJavaClass("com.example.passmsg.MainActivity");
			jc.CallStatic("SHOWRATING");
			
		}
			else if(StaticVariables._lvl3played == 0 && CurrentLevel == 3){
			print("Rate");
			AndroidJavaClass jc = new AndroidJavaClass("com.example.passmsg.MainActivity");
			jc.CallStatic("SHOWRATING");
			
		}
			
		}
	
	private void GameCompleteUI () {
		}
		
		
	public void LevelHasFailed() {
			
			if(_peopleScream.isPlaying){
			_peopleScream.Stop();
			}
			// _levelFailMusicPlay keeps the fail music from restarting if this method is called
			// again.
			if(!_levelFailMusic.isPlaying && _levelFailMusicPlay == 0 ){
			_levelFailMusic.Play();
			_levelFailMusicPlay = 1;
			}
			// Saves the target so that Start's retry branch gives the same goal.
			StaticVariables._presentKillTask = LevelTarget;
			gameHUD.gameObject.SetActive(false);
			Controlls.gameObject.SetActive(false);
			if(!checkAdd)
			{
			if (OBMENOAdsManager.Instance)
			OBMENOAdsManager.Instance.ShowPopupAd(GameState.LEVEL_FAIL);
			Invoke("LevelFailed",0.3f);
			checkAdd = true;
			}
		
		}
	void LevelFailed(){
		Debug.Log("LevelFailed");
				if (OBMENOAdsManager.Instance)
        		OBMENOAdsManager.Instance.ShowAd(GameState.LEVEL_FAIL);
	}
	void LevelCompletedADD() {
			if (OBMENOAdsManager.Instance)
			OBMENOAdsManager.Instance.ShowAd(GameState.LEVEL_COMPLETE);
	}
		
}
