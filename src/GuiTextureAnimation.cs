/*
 * Plays the _loading textures in order on _target's GUITexture, one every delay seconds, using a
 * coroutine that restarts itself when looping.
 */
using UnityEngine;
using System.Collections;
 
public class GuiTextureAnimation : MonoBehaviour {
	 
	public GameObject _target;
	
	public Texture[] _loading;
	public float delay = 0.1f;
	public bool loopAnim;
	 
	void Start(){
		if(loopAnim)
		{
			SplashNow();
		}
	}
	 
	public void SplashNow(){
		if(!loopAnim)
		{
			// Centres one-shot splashes on this object's own inset, so a 200-pixel-wide inset gets
			// x = -100.
			var rect = guiTexture.pixelInset;
			rect.x = -rect.width / 2;
			rect.y = -rect.height / 2;
			guiTexture.pixelInset = rect;
		}
		StartCoroutine("ChangeTexture");
		
	}
	 
	IEnumerator ChangeTexture()
	{
		for(int i = 0; i < _loading.Length; ++i)
		{
			_target.guiTexture.texture = _loading[i];
			
			yield return new WaitForSeconds(delay);
		}
		// An empty array skips the restart, which would otherwise recurse at once without waiting.
		if(loopAnim && _loading.Length > 0)
		{
			StartCoroutine("ChangeTexture");
		}
	}
}
