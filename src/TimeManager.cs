/*
 * Counts the level time down each frame and fails the level once when it reaches zero, unless the
 * level is already completed.
 */
using UnityEngine;

public class TimeManager : MonoBehaviour {
	public static bool LevelFailed;
	public float _levelTime;

	void Start () {
		LevelFailed = false;
	}

	void Update () {
		if (LevelFailed || GameManager.LevelCompleted)
			return;
		_levelTime -= Time.deltaTime;
		if (_levelTime <= 0) {
			LevelFailed = true;
			GameManager._gameManagerScript.LevelHasFailed();
		}
	}
}
