/*
 * Hides this object's renderer once Inventory.weaponOwned reaches 2, checked in Awake and in each
 * Update; control stops repeated calls.
 */
using UnityEngine;

[System.Serializable]
public class bombLevel1 : MonoBehaviour {
	public bool control;
	
	public virtual void Awake()
	{
		if (Inventory.weaponOwned >= 2)
			renderer.enabled = false;
	}
	
	public virtual void Update()
	{
		if (Inventory.weaponOwned >= 2 && !(control))
			change();
	}
	
	public virtual void change()
	{
		renderer.enabled = false;
		control = true;
	}
}
