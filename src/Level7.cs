/*
 * Shows this object's renderer while GameBoard.zoneControl is 6 and hides it when zoneControl
 * wraps back to 0. Any other zone value leaves it as it is.
 */
using System;
using UnityEngine;

[Serializable]
public class Level7 : MonoBehaviour
{
	public bool control;
	public bool control2;

	public virtual void Awake()
	{
		if (GameBoard.zoneControl == 6){
			renderer.enabled = true;
		}
	}

		public virtual void Update()
	{
		// The hide happens on zone 0 rather than zone 7, closing the cycle of zones.
		if (GameBoard.zoneControl == 0 && !this.control2){
			changeOff();
		}
		if (GameBoard.zoneControl == 6 && !this.control){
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
