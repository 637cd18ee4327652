/*
 * Relays trigger contact with Ground-tagged colliders to the assigned SharkController: enter and
 * stay both call GroundCollision, and exit calls GroundCollisonExit.
 */
using UnityEngine;

public class GroundDetection : MonoBehaviour {
	
	/// <summary>
	/// Assigned in the Inspector, and every Ground trigger callback calls into it.
	/// </summary>
	public SharkController _sharkScript;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {}
	
	void OnTriggerEnter(Collider _hitGround)
	{
		if(_hitGround.gameObject.tag == "Ground")
		{
			print("hit ground");
			_sharkScript.GroundCollision();
		}
	}
	
	void OnTriggerStay(Collider _hitGround)
	{
		if(_hitGround.gameObject.tag == "Ground")
		{
			print("hit ground");
			_sharkScript.GroundCollision();
		}
	}
	
	void OnTriggerExit(Collider _hitGroundExit)
	{
		if(_hitGroundExit.gameObject.tag == "Ground")
		{
			print ("exit ground");
			_sharkScript.GroundCollisonExit();
		}
	}
}
