using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class shake : MonoBehaviour
{
	public bool shakeNow;

	public float shakeTime;

	public float shakeDist;

	public Vector3 neutralPos;

	public virtual void Update()
	{
		if (shakeNow)
		{
			// Cleared before starting so one flag set starts exactly one shake.
			shakeNow = false;
			StartCoroutine_Auto(Shake(shakeTime, shakeDist));
		}
	}

	public virtual System.Collections.IEnumerator Shake(float shakeTime, float shakeDistance)
	{
		float startTime = Time.time;
		// Captured at each shake's start, so a shake started while another runs records a
		// displaced position and the object settles there.
		neutralPos = transform.position;
		while (Time.time < startTime + shakeTime)
		{
			transform.position = neutralPos + Random.onUnitSphere * shakeDistance;
			yield return null;
		}
		transform.position = neutralPos;
	}

	public virtual void Shaking()
	{
		shakeNow = true;
	}

	public virtual void Main()
	{
	}
}
