using UnityEngine;
using System.Collections;

[System.Serializable]
public class SceneFadeInTitle : MonoBehaviour
{

	public float fadeSpeed = 0.5f;
	
	[System.NonSerialized]
	public static bool sceneStarting;

	// Use this for initialization
	public virtual void Awake()
	{
		// Set the texture so that it is the the size of the screen and covers it.
		guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		// Starts clear; EndScene re-enables it and darkens it toward black.
		guiTexture.color = Color.clear;
	}
	
	// Update is called once per frame
	public virtual void Update()
	{
		// Update starts a new StartScene coroutine every frame while sceneStarting is true, so
		// fading runs in many overlapping steps.
		if (sceneStarting)
			StartCoroutine_Auto(StartScene());

		if (GameBoard.inTownFade == true) EndScene();
	}
	
	public virtual void FadeToClear()
	{
		guiTexture.color = Color.Lerp(guiTexture.color, Color.clear, fadeSpeed * Time.deltaTime);
	}
	
	public virtual void FadeToBlack()
	{
		guiTexture.color = Color.Lerp(guiTexture.color, Color.black, fadeSpeed * Time.deltaTime);
	}
	
	public virtual IEnumerator StartScene()
	{
		// Fade the texture to clear
		yield return new WaitForSeconds(1);
		// Each call moves the colour only a fraction of the way toward clear, so the alpha shrinks
		// gradually rather than linearly.
		FadeToClear();
		// If the texture is almost clear...
		if (guiTexture.color.a > 0.001f)
		{
			// Not clear enough yet; a later coroutine started by Update does the next step.
			yield break;
		}
		else
		{
		// ... set the colour to clear and disable the GUITexture
			guiTexture.color = Color.clear;
			guiTexture.enabled = false;

			// The scene is no longer starting
			sceneStarting = false;
		}
	}
	
	public virtual void EndScene()
	{
		// Make sure the texture is enabled
		guiTexture.enabled = true;
		// Called every frame while inTownFade is true, lerping a little further toward black each
		// time.
		FadeToBlack();
	}
}
