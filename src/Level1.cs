/*
 * Shows this object's renderer while GameBoard.zoneControl is 0 and hides it when zoneControl
 * becomes 1. Any other zone value leaves it as it is.
 */
using System;
using UnityEngine;

[Serializable]
public class Level1 : MonoBehaviour
{
	public bool control;
	public bool control2;

	public virtual void Awake()
	{
		if (GameBoard.zoneControl == 0){
			renderer.enabled = true;
		}
	}

		public virtual void Update()
	{
		// control and control2 record the last switch, so change and changeOff each run once per
		// zone change rather than every frame.
		if (GameBoard.zoneControl == 1 && !this.control2){
			changeOff();
		}
		if (GameBoard.zoneControl == 0 && !this.control){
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
