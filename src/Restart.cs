/*
 * Sets GameBoard.mousePressed when this object's collider is clicked.
 */
using UnityEngine;

[System.Serializable]
public class Restart : MonoBehaviour
{

	public virtual void OnMouseDown()
	{
		GameBoard.mousePressed = true;
	}
}
