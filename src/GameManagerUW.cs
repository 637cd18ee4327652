/*
 * Shows and hides the underwater pause page, with the enabled instance kept in a static field for
 * other scripts.
 */
using UnityEngine;

public class GameManagerUW : MonoBehaviour {
	public static GameManagerUW _gameMgrUW;
	public GameObject _pausePage;

	private void OnEnable () {
		if (_gameMgrUW == null)
			_gameMgrUW = this;
	}
	private void OnDisable () {
		if (_gameMgrUW != null)
			_gameMgrUW = null;
	}

	public void PausePage () {
		_pausePage.SetActive(true);
	}

	public void BackToGame () {
		_pausePage.SetActive(false);
	}
}
