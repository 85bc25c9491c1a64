/*
 * Puts this object's particle system on the Default sorting layer at order 1 when it starts.
 */
using System;
using UnityEngine;

[Serializable]
public class ParticleLayer : MonoBehaviour
{
	public virtual void Start()
	{
		particleSystem.renderer.sortingLayerName = "Default";
		particleSystem.renderer.sortingOrder = 1;
	}
}
