/*
 * Switches the main menu between four pages, shows the selected shark and its buy button, and pays
 * for sharks from the saved cash. Every page method goes through ShowPage, which hides all four
 * pages before showing one, so exactly one page is left active. The selected shark index is
 * static, so it outlives scene loads.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour {
	public static MenuManager _menuMgr;
	public static int _sharkNumber;
	public bool _buttonPressed;
	public GameObject _menuPage, _settingsPage, _themePage, _sharkSelectionPage;
	public GameObject[] _sharks, _buyButtons;
	public int[] _sharkPrices;

	private void OnEnable () {
		if (_menuMgr == null)
			_menuMgr = this;
	}
	private void OnDisable () {
		if (_menuMgr != null)
			_menuMgr = null;
	}

	public void MenuUI () {
		ShowPage(_menuPage);
	}

	public void SettingsButton () {
		ShowPage(_settingsPage);
	}

	public void PlayButton () {
		ShowPage(_themePage);
	}

	public void SharkSelection () {
		ShowPage(_sharkSelectionPage);
	}

	public void BackToTheme () {
		ShowPage(_themePage);
	}

	void ShowPage (GameObject page) {
		_menuPage.SetActive(false);
		_settingsPage.SetActive(false);
		_themePage.SetActive(false);
		_sharkSelectionPage.SetActive(false);
		page.SetActive(true);
	}

	/// <summary>
	/// Shows only the shark at the static _sharkNumber, then refreshes the buy buttons; the index
	/// must already be set by the caller.
	/// </summary>
	public void ChangeShark (int direction) {
		for (int i = 0; i < _sharks.Length; i++) {
			_sharks[i].SetActive(i == _sharkNumber);
		}
		SharkCheck();
	}

	public void BuyShark (int shark) {
		int cash = PlayerPrefs.GetInt(SharkGameEnum._inGameCash);
		// With 1500 cash, a price of 1000 leaves 500 and stores Shark<n> = 1, while a price of
		// 2000 buys nothing.
		if (cash >= _sharkPrices[shark]) {
			PlayerPrefs.SetInt(SharkGameEnum._inGameCash, cash - _sharkPrices[shark]);
			PlayerPrefs.SetInt("Shark" + shark, 1);
		}
	}

	public void SharkCheck () {
		// A button shows only for the selected shark when that shark costs something and is not
		// yet owned; null slots are skipped.
		for (int i = 0; i < _buyButtons.Length; i++) {
			if (_buyButtons[i])
				_buyButtons[i].SetActive(i == _sharkNumber && _sharkPrices[i] > 0 && PlayerPrefs.GetInt("Shark" + i) == 0);
		}
	}
}
