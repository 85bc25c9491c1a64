using UnityEngine;
using System.Collections;

[System.Serializable]
public class DeathAnim2 : MonoBehaviour
{
	// Use this for initialization
	public virtual void Start()
	{
		// This shorter effect removes itself 0.3 seconds after it appears.
		StartCoroutine_Auto(lifetime());
	}
	
	// Update is called once per frame
	public virtual void Update()
	{
	
	}
	
	public virtual IEnumerator lifetime()
	{
		yield return new WaitForSeconds(0.3f);
		Destroy(gameObject);
	}
}
