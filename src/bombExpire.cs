using UnityEngine;
using System.Collections;

public class bombExpire : MonoBehaviour
{
    public AudioClip bombSFX;
    
	// Use this for initialization
	public virtual IEnumerator Start ()
    {
        audio.PlayOneShot(bombSFX);

        yield return new WaitForSeconds(0.5f);

        // Sprite hides at 0.5 seconds and the object is destroyed at 0.7 seconds.
        renderer.enabled = false;

        //폭탄뒤 흔적 
        yield return new WaitForSeconds (0.2f);

        Destroy(gameObject);
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
