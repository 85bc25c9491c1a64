/*
 * Waits one second after the object starts, then sets the Animator's bombAnim integer to 1.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BombTell : MonoBehaviour
{

	// Use this for initialization
	public virtual IEnumerator Start()
	{
		Animator myAnim = (Animator)GetComponent(typeof(Animator));
		yield return new WaitForSeconds(1);
		myAnim.SetInteger("bombAnim", 1);
	}
}
