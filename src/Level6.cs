/*
 * Shows this object's renderer while GameBoard.zoneControl is 5 and hides it when zoneControl
 * becomes 6. Any other zone value leaves it as it is.
 */
using System;
using UnityEngine;

[Serializable]
public class Level6 : MonoBehaviour
{
	public bool control;
	public bool control2;

	public virtual void Awake()
	{
		if (GameBoard.zoneControl == 5){
			renderer.enabled = true;
		}
	}

		public virtual void Update()
	{
		// The two flags make each switch run once when the zone changes, instead of on every
		// frame.
		if (GameBoard.zoneControl == 6 && !this.control2){
			changeOff();
		}
		if (GameBoard.zoneControl == 5 && !this.control){
			change();
		}
	}
		public virtual void change()
	{
		renderer.enabled = true;
		this.control = true;
		this.control2 = false;
	}

		public virtual void changeOff()
	{
		renderer.enabled = false;
		this.control = false;
		this.control2 = true;
	}
}
