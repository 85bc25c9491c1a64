using UnityEngine;
using System.Collections;

[System.Serializable]
public class DeathAnim : MonoBehaviour
{
	// Use this for initialization
	public virtual void Start()
	{
		// A death effect removes itself 0.8 seconds after it appears.
		StartCoroutine_Auto(lifetime());
	}
	
	// Update is called once per frame
	public virtual void Update()
	{
	
	}
	
	public virtual IEnumerator lifetime()
	{
		yield return new WaitForSeconds(0.8f);
		Destroy(gameObject);
	}
}
