using UnityEngine;
using System.Collections;

public class signShadow : MonoBehaviour {

	// Use this for initialization
	public virtual IEnumerator Start ()
    {
        // The renderer is switched on 0.15 seconds after this object starts.
        yield return new WaitForSeconds(0.15f);
        renderer.enabled = true;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
