/*
 * Records whether the shark touches the ground, as the two calls set it.
 */
using UnityEngine;

public class SharkController : MonoBehaviour {
	public bool _onGround;

	public void GroundCollision () {
		_onGround = true;
	}

	public void GroundCollisonExit () {
		_onGround = false;
	}
}
