// Stand-in for the ad and share service: it shows no ads and shares nothing, it only logs what would be shown.
using UnityEngine;

public enum GameState { GAME_PLAY, LEVEL_COMPLETE, LEVEL_FAIL }

public class OBMENOAdsManager : MonoBehaviour {
	public static OBMENOAdsManager Instance;

	private void OnEnable () {
		if (Instance == null)
			Instance = this;
	}
	private void OnDisable () {
		if (Instance != null)
			Instance = null;
	}

	public void ShowAd (GameState state) { Debug.Log("ad: " + state); }
	public void ShowPopupAd (GameState state) { Debug.Log("popup ad: " + state); }
	public void Share () { Debug.Log("share"); }
	public void ShowMoreGames () { Debug.Log("more games"); }
}
