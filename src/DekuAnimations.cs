/*
 * Five seconds after start, sets the Animator's DekuAnim integer to 1 and raises the hiding
 * counter shared by all instances.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DekuAnimations : MonoBehaviour
{

	public Animator anim;
	[System.NonSerialized]
	public static int hiding;
	static DekuAnimations()
	{
		hiding = 0;
	}
	
	public virtual IEnumerator Start()
	{
		anim = (Animator)gameObject.GetComponent(typeof(Animator));
		yield return new WaitForSeconds(5);
		anim.SetInteger("DekuAnim", 1);
		hiding++;
	}
}
