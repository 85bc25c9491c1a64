/*
 * Fades a screen-covering GUI texture out at scene start and back to black once
 * GameBoard.inTownFade is set. While the static sceneStarting flag is true, Update starts a new
 * delayed StartScene coroutine every frame.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SceneFadeInOut : MonoBehaviour {
	public float fadeSpeed;
	public SceneFadeInOut()
	{
		fadeSpeed = 0.5f;
	}
	
	[System.NonSerialized]
	public static bool sceneStarting = true;
	public virtual void Awake()
	{
		guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
	}
	
	public virtual void Update()
	{
		if (sceneStarting)
			StartCoroutine_Auto(StartScene());
		if (GameBoard.inTownFade == true)
			EndScene();
	}
	
	public virtual void FadeToClear()
	{
		// Lerping by fadeSpeed * deltaTime moves a fixed fraction of the remaining distance per
		// call, so the texture approaches clear without quite reaching it.
		guiTexture.color = Color.Lerp(guiTexture.color, Color.clear, fadeSpeed * Time.deltaTime);
	}
	
	public virtual void FadeToBlack()
	{
		guiTexture.color = Color.Lerp(guiTexture.color, Color.black, fadeSpeed * Time.deltaTime);
	}
	
	public virtual IEnumerator StartScene()
	{
		yield return new WaitForSeconds(1);
		FadeToClear();
		// An alpha at or below 0.001 counts as done: the color snaps to clear, the texture is
		// hidden, and sceneStarting is cleared so no more coroutines start.
		if (!(guiTexture.color.a > 0.001f))
		{
			guiTexture.color = Color.clear;
			guiTexture.enabled = false;
			sceneStarting = false;
		}
	}
	
	public virtual void EndScene()
	{
		guiTexture.enabled = true;
		FadeToBlack();
	}
}
