/*
 * Shows a shield that destroys any explosion, shield, missile or crate object it touches. Ten
 * seconds after each showing, it sends ChangeMaterial to its parent and hides itself.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]

public class shield  : UnityEngine.MonoBehaviour
{
	public bool blink;
	public virtual void Start ()
	{
		
		StartCoroutine(ShieldOff());
		StartCoroutine(Check());
	}
	
	
	public virtual void Update ()
	{
		
		if(blink == true)
			Blink();
	}
	
	public virtual void Blink ()
	{
		// Visibility flips on every frame, so the blink rate follows the frame rate.
		renderer.enabled = !renderer.enabled;
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if(other.collider.tag == "explosion" )
		{
			
			UnityEngine.Object.Destroy(other.gameObject);
			
			
			
		}
		if(other.collider.tag == "shield" )
		{
			
			Destroy(other.gameObject);
			
			
		}
		if(other.collider.tag == "missile" )
		{
			
			Destroy(other.gameObject);
			
			
		}
		if(other.collider.tag == "crate" )
		{
			
			Destroy(other.gameObject);
			
			
		}
		// An object tagged last hides the shield at once.
		if(other.collider.tag == "last")
			gameObject.active = false;
	}
	public virtual IEnumerator Check()
	{
		yield return new WaitForSeconds(5);
		blink = true;
	}
	public virtual IEnumerator ShieldOff()
	{
		// Each showing starts steady and blinks from 5 seconds.
		blink = false;
		renderer.enabled = true;
		StartCoroutine(Check());
		yield return new WaitForSeconds(10);
		transform.parent.SendMessage("ChangeMaterial");
		gameObject.active = false;
	}
	
}
