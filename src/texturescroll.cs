/*
 * Scrolls the material's main texture sideways by scrollSpeed texture widths per second and sets
 * it to repeat.
 */
using System;
using UnityEngine;


[Serializable]
public class texturescroll : MonoBehaviour
{
	public float scrollSpeed;
	  public texturescroll()
	  {
	    scrollSpeed = 0.5f;
	  }
	
	public virtual void  Start (){}

	public virtual void  Update ()
	{
		float offset = Time.time * scrollSpeed;
		renderer.material.mainTextureOffset = new Vector2 (offset, 0);
		renderer.material.mainTexture.wrapMode = TextureWrapMode.Repeat;
	}
	public virtual void Check()
	{
		print("working");
		// At speed 0 the offset is 0 on every frame, so the texture snaps back to its start.
		scrollSpeed = 0;
	}
}
