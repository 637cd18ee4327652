/*
 * Moves the menu camera straight to the menu, store or theme view by copying that view's position;
 * the enabled instance is published in a static field.
 */
using UnityEngine;

public class CameraEffect : MonoBehaviour {
	public static CameraEffect _camPathControl;
	public Transform _menuView, _storeView, _themeView;

	private void OnEnable () {
		if (_camPathControl == null)
			_camPathControl = this;
	}
	private void OnDisable () {
		if (_camPathControl != null)
			_camPathControl = null;
	}

	public void GoToStore () {
		transform.position = _storeView.position;
	}

	public void GoToTheme () {
		transform.position = _themeView.position;
	}

	public void GoToMenuFromStore () {
		transform.position = _menuView.position;
	}

	public void GoToMenuFromTheme () {
		transform.position = _menuView.position;
	}
}
