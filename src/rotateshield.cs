/*
 * Spins its object about its local y axis at 90 degrees per second.
 */
using System;
using UnityEngine;

[Serializable]

public class rotateshield  : UnityEngine.MonoBehaviour
{
	
	public virtual void Start ()
	{
		
	}
	
	
	public virtual void Update ()
	{
		
		transform.Rotate(0,90*Time.deltaTime,0); 
	}

}
