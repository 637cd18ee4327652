/*
 * Holds game state in public statics so that it outlives scene loads; no instance members exist,
 * so the MonoBehaviour base adds nothing.
 */
using UnityEngine;

public class StaticVariables : MonoBehaviour {
	public static int _presentKillTask = 3;
	public static int _limitInc = 4;
	public static bool _retryMission;
	public static int _currentLevel;
	public static int _nextLevel;
	public static string _levelToLoad;
	public static string _loadScene;
	public static string _goToMenu;
	public static bool _nextButtonTap;
	public static int _selectedCamAngle = 1;
	public static int _lvl1played, _lvl2played, _lvl3played, _lvl4played, _lvl5played;
}
