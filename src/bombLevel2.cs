/*
 * Shows this object's renderer when Inventory.weaponOwned is exactly 2, checked in Awake and every
 * frame; control makes the change run once.
 */
using UnityEngine;

[System.Serializable]
public class bombLevel2 : MonoBehaviour {
	public bool control;
	
	public virtual void Awake()
	{
		if (Inventory.weaponOwned == 2)
			renderer.enabled = true;
	}
	
	public virtual void Update()
	{
		if (Inventory.weaponOwned == 2 && !(control))
			change();
	}
	
	public virtual void change()
	{
		renderer.enabled = true;
		control = true;
	}
}
