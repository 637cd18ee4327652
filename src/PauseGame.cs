/*
 * Shows or hides the surface pause screen and the HUD, each with its own call, and publishes the
 * enabled instance in a static field.
 */
using UnityEngine;

public class PauseGame : MonoBehaviour {
	public static PauseGame _pauseScript;
	public GameObject _pauseScreen, _hud;

	private void OnEnable () {
		if (_pauseScript == null)
			_pauseScript = this;
	}
	private void OnDisable () {
		if (_pauseScript != null)
			_pauseScript = null;
	}

	public void ShowPauseScreen () {
		_pauseScreen.SetActive(true);
	}

	public void HidePauseScreen () {
		_pauseScreen.SetActive(false);
	}

	public void ShowHUD () {
		_hud.SetActive(true);
	}

	public void HideHUD () {
		_hud.SetActive(false);
	}
}
