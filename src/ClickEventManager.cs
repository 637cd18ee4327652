/*
 * Turns button clicks, identified by the clicked object's name, into game actions. These include
 * pausing and resuming through Time.timeScale, moving the menu camera, choosing or buying sharks,
 * cycling level-selection islands and loading scenes. Both static overloads switch on the name
 * string, and the two-argument one handles far more names. Scene changes set fields on
 * StaticVariables before the load call, so those writes must come first. A name that matches no
 * case is only logged.
 */
using UnityEngine;

public class ClickEventManager : MonoBehaviour {

	/// <summary>
	/// A null name returns before anything is logged; here Btn_Settings only logs, unlike in the
	/// two-argument overload.
	/// </summary>
	public static void CheckGUIClick(string clickedGUI)
	{
		if (clickedGUI == null)
			return;

		Debug.Log(clickedGUI);
		switch (clickedGUI)
		{
			case "Btn_Pause":
				print("PAUSE");
				// A timeScale of 0 freezes scaled time while the pause page shows, and Btn_Close
				// sets it back to 1.
				Time.timeScale = 0;
				GameManagerUW._gameMgrUW.PausePage();
			break;
			case "Btn_Close":
				Time.timeScale = 1;
				GameManagerUW._gameMgrUW.BackToGame();
				
			break;
			case "Btn_Settings":
			Debug.Log("setting clicked");
			break;
			
		}
	}
	public static void CheckGUIClick(string clickedGUI, GameObject _obj)
	{
		if (clickedGUI == null)
			return;

		Debug.Log(clickedGUI);
		switch (clickedGUI)
		{
			case "Btn_Pause":
				print("PAUSE");
				Time.timeScale = 0;
				GameManagerUW._gameMgrUW.PausePage();
			break;
			case "Btn_Close":
				Time.timeScale = 1;
				GameManagerUW._gameMgrUW.BackToGame();
				
			break;
			
			//Menu Checks

			case "Btn_Settings":
				CameraEffect._camPathControl.GoToStore();
				MenuManager._menuMgr.SettingsButton();
				
				break;
			
			case "Btn_Play":
				CameraEffect._camPathControl.GoToTheme();
				MenuManager._menuMgr.PlayButton();
				
				break;
			
			
			case "Btn_HomeMenu":
				CameraEffect._camPathControl.GoToMenuFromStore();
					// StaticVariables._goToMenu gets a target screen name here and in Btn_Surface,
					// Btn_UnderWater and Btn_SharkSelection.
					StaticVariables._goToMenu = "Home";
				MenuManager._menuMgr.MenuUI();
				break;

			case "Btn_BackMenuTheme":
				CameraEffect._camPathControl.GoToMenuFromTheme();
				MenuManager._menuMgr.MenuUI();
				break;
				
			case "Btn_Surface":
				CameraEffect._camPathControl.GoToMenuFromTheme();
				StaticVariables._goToMenu = "LevelSelection";
				MenuManager._menuMgr.SharkSelection();
				MenuManager._menuMgr.SharkCheck();
				break;
	
			case "Btn_UnderWater":
				CameraEffect._camPathControl.GoToMenuFromTheme();
				StaticVariables._goToMenu = "UnderWaterScene";
				MenuManager._menuMgr.SharkSelection();
				MenuManager._menuMgr.SharkCheck();
				break;

			case "Btn_BackTheme":
				CameraEffect._camPathControl.GoToTheme();
				MenuManager._menuMgr.BackToTheme();
				break;


			case "Btn_SharkSelection":
				StaticVariables._goToMenu = "SharkSelection";
				StaticVariables._loadScene = "SharkMenuFinal";
				// The destination scene goes into _loadScene before "LoadingScene" is loaded, so
				// these two lines must keep this order.
				Application.LoadLevel("LoadingScene");
				break;


			case "Btn_Retry":
				Time.timeScale = 1;
				// timeScale is reset to 1 before reloading, so a scene reloaded from a pause is
				// not left frozen at 0.
				Application.LoadLevel(Application.loadedLevel);
				break;

			case "Btn_RetryLevel":
				StaticVariables._retryMission = true;
				Time.timeScale = 1;
				Application.LoadLevel(Application.loadedLevel);
				break;
				
			case "Btn_NextShark":
				StaticVariables._nextButtonTap = true;
				MenuManager._menuMgr._buttonPressed = true;
				// _sharkNumber stays within 0 to 5. Next increments only below 5 and Prev
				// decrements only above 0, so at 5 Next still sets its flags but changes nothing
				// else. ChangeShark gets 1 for next and 0 for previous.
				if(MenuManager._sharkNumber < 5 ){
				MenuManager._sharkNumber++;	
				MenuManager._menuMgr.ChangeShark(1);
				}
				break;
			case "Btn_PrevShark":
				StaticVariables._nextButtonTap = true;
				if(MenuManager._sharkNumber > 0)
				{
				MenuManager._sharkNumber--;
				MenuManager._menuMgr.ChangeShark(0);
				}
				print("SharkNumber: " + MenuManager._sharkNumber);
				break;
			
			
			case "Btn_Resume":
				PauseGame._pauseScript.HidePauseScreen();
				PauseGame._pauseScript.ShowHUD();
				
				Time.timeScale = 1;
				break;
			case "Btn_PauseSurface":
				PauseGame._pauseScript.ShowPauseScreen();
				PauseGame._pauseScript.HideHUD();
				Time.timeScale = 0;
				break;
				

			case "Btn_Home":
				Time.timeScale = 1;
				StaticVariables._loadScene = "SharkMenuFinal";
				Application.LoadLevel("LoadingScene");
				break;
				
			case "Btn_NextLevel":
				Time.timeScale = 1;
				StaticVariables._retryMission = false;
				// The next level name is built before the branch, for example _nextLevel 3 gives
				// "Level3". For current levels 1 to 5, the same scene reloads until that level's
				// played counter reaches 2. Starting from 0, two presses reload the scene and
				// raise the counter to 1 and then 2, and the third press loads _levelToLoad. Any
				// other current level loads the next one at once.
				StaticVariables._levelToLoad = "Level"+StaticVariables._nextLevel;
				
				if(StaticVariables._currentLevel == 1 && StaticVariables._lvl1played < 2){
				print ("Load same Level");
				StaticVariables._lvl1played++;
				Application.LoadLevel(Application.loadedLevel);
				}else if(StaticVariables._currentLevel == 2 && StaticVariables._lvl2played < 2){
					StaticVariables._lvl2played++;
				Application.LoadLevel(Application.loadedLevel);
				}else if(StaticVariables._currentLevel == 3 && StaticVariables._lvl3played < 2){
					StaticVariables._lvl3played++;
				Application.LoadLevel(Application.loadedLevel);
				}else if(StaticVariables._currentLevel == 4 && StaticVariables._lvl4played < 2){
					StaticVariables._lvl4played++;
				Application.LoadLevel(Application.loadedLevel);
				}else if(StaticVariables._currentLevel == 5 && StaticVariables._lvl5played < 2){
					StaticVariables._lvl5played++;
				Application.LoadLevel(Application.loadedLevel);
				}else{
					print ("nextLevel");
				Application.LoadLevel(StaticVariables._levelToLoad);
				}
				
				
				break;
				
		case "Btn_NextIsland":
				// The island index cycles through 1 to 5: incrementing from 5 gives 6, which wraps
				// to 1. ChangeLevelView runs once after the index is set.
				CamLevelSelection._camLSscript._cameraNumber++;
				if(CamLevelSelection._camLSscript._cameraNumber <= 5)
				{
				CamLevelSelection._camLSscript.ChangeLevelView();
				}else{
				CamLevelSelection._camLSscript._cameraNumber = 1;
				CamLevelSelection._camLSscript.ChangeLevelView();
				}
			break;
			
		case "Btn_PrevIsland":
				// Decrementing from 1 gives 0, which wraps to 5.
				CamLevelSelection._camLSscript._cameraNumber--;
				if(CamLevelSelection._camLSscript._cameraNumber >= 1)
				{
				CamLevelSelection._camLSscript.ChangeLevelView();
				}else{
				CamLevelSelection._camLSscript._cameraNumber = 5;
				CamLevelSelection._camLSscript.ChangeLevelView();	
				}
			break;
			
		//Shark Purchase btn_presses
		case "Btn_buy2":
			// Each buy button passes its own shark index to BuyShark and then calls SharkCheck, in
			// that order.
			MenuManager._menuMgr.BuyShark(2);
			MenuManager._menuMgr.SharkCheck();
			break;
		case "Btn_buy3":
			MenuManager._menuMgr.BuyShark(3);
			MenuManager._menuMgr.SharkCheck();
			break;
		case "Btn_buy4":
			MenuManager._menuMgr.BuyShark(4);
			MenuManager._menuMgr.SharkCheck();
			break;
		case "Btn_buy5":
			MenuManager._menuMgr.BuyShark(5);
			MenuManager._menuMgr.SharkCheck();
			break;
			
		case "CameraChange":
			// The camera angle cycles 1, 2, 3: incrementing from 3 gives 4, which resets to 1.
			StaticVariables._selectedCamAngle++;
			if(StaticVariables._selectedCamAngle > 3)
			{
				StaticVariables._selectedCamAngle =1;
			}
			break;
		
		case "Btn_Promo":
			
			print ("Btn_Promo");
			break;
			
		case "Btn_fb":
			print ("Share");
			// Share and ShowMoreGames run only when OBMENOAdsManager.Instance evaluates true.
			if(OBMENOAdsManager.Instance){
			OBMENOAdsManager.Instance.Share();
			}
			break;
			
		case "Btn_Share":
			print ("Btn_Share");
			if(OBMENOAdsManager.Instance){
			OBMENOAdsManager.Instance.Share();
			}
			break;
		case "Btn_fbmsg":
			// These social buttons only print a message.
			print ("FB_MSG Pressed");
			break;
		case "Btn_Twt":
			print ("TwT Pressed");
			break;
		case "Btn_WhatsApp":
			print ("WhatsApp Pressed");
			break;
		
		case "Btn_MoreGames":
			if(OBMENOAdsManager.Instance){
			OBMENOAdsManager.Instance.ShowMoreGames();
			}
		break;
			
			
			
		}
	}
}
