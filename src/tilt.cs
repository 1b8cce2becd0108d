/*
 * Shows the object's GUI texture three seconds after Start, and deactivates the object about three
 * seconds after its first active frame.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class tilt : MonoBehaviour
{

	public virtual void Start()
	{
		StartCoroutine( Test() );
	}

	public virtual void Update()
	{
		// Each active frame starts another timer; the first to finish deactivates the object.
		if ( gameObject.active == true )
		StartCoroutine( Check() );
	}

	public virtual IEnumerator Check ()
	{
		yield return new WaitForSeconds(3.00f);
		gameObject.active = false;
	}

	public virtual IEnumerator Test ()
	{
		yield return new WaitForSeconds(3.00f);
		gameObject.guiTexture.enabled = true;
	}

}
