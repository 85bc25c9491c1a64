using UnityEngine;
using System.Collections;

public class damagedPlayer : MonoBehaviour {
	
	// Use this for initialization
	void Start ()
    {
        renderer.enabled = false;
	
	}

    // Update is called once per frame
    void Update ()
    {
        if (GameBoard.playerDamaged)
        {
            StartCoroutine(redPlayer());  
            // Cleared right away so one hit starts one 0.1 second flash rather than a new flash
            // every frame.
            GameBoard.playerDamaged = false;
        }
    }

    //피격 마을 주민 스크립트
    public virtual IEnumerator redPlayer()
    {
        renderer.enabled = true;

       yield return new WaitForSeconds(0.1f);

        renderer.enabled = false; 
    }

}
