using UnityEngine;
using System.Collections;

public class Title : MonoBehaviour {

    public bool fade = true;
    //타이틀 스크립트. 누르면 화면 페이드되고 Miniscene으로

    // Use this for initialization

    public virtual void Awake()
    {
        // Reset on load so the fade flag left by an earlier press doesn't carry into this scene.
        GameBoard.inTownFade = false;
    }
	// Update is called once per frame
	void Update ()
    {
        if (Input.GetKeyDown(KeyCode.Space) && fade == true || Input.GetMouseButtonDown(0) && fade == true)
        {
            StartCoroutine(TitleFader());
        }
	
	}

    //타이틀에서사용되는 페이드
    public virtual IEnumerator TitleFader()
    {
        // Cleared first so repeated taps during the 0.5 second wait start only one fader.
        fade = false;
        GameBoard.inTownFade = true;

        yield return new WaitForSeconds(0.5f);

        Application.LoadLevel("MainScene");
    }
}
