using UnityEngine;
using System.Collections;

public class Smoke : MonoBehaviour {

	// Use this for initialization
	public virtual IEnumerator Start ()
    {
        // Smoke lasts half a second, then removes its whole GameObject.
        yield return new WaitForSeconds(0.5f);
        Destroy(gameObject);
	}

    // Update is called once per frame
    void Update()
    {

    }
}
