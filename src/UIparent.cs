/*
 * Shows its own object when asked, as for the level win page.
 */
using UnityEngine;

public class UIparent : MonoBehaviour {
	public void MoveInGUI () {
		gameObject.SetActive(true);
	}
}
