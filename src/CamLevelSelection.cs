/*
 * Keeps the enabled level-selection camera in a static field and jumps it to the view picked by
 * the 1-based _cameraNumber.
 */
using UnityEngine;

public class CamLevelSelection : MonoBehaviour {
	public static CamLevelSelection _camLSscript;
	public int _cameraNumber = 1;
	public Transform[] _levelViews;

	private void OnEnable () {
		if (_camLSscript == null)
			_camLSscript = this;
	}
	private void OnDisable () {
		if (_camLSscript != null)
			_camLSscript = null;
	}

	public void ChangeLevelView () {
		transform.position = _levelViews[_cameraNumber - 1].position;
	}
}
