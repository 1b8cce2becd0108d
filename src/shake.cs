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

	private int shakes;

	public virtual void Update()
	{
		if (shakeNow)
		{
			shakeNow = false;
			// Clearing the flag first means each request starts exactly one coroutine, and
			// requests made while a shake runs start overlapping ones.
			StartCoroutine_Auto(Shake(shakeTime, shakeDist));
		}
	}

	public virtual System.Collections.IEnumerator Shake(float shakeTime, float shakeDistance)
	{
		float startTime = Time.time;
		// Captured only when no other shake runs, so overlapping shakes share the true neutral.
		if (shakes++ == 0)
			neutralPos = transform.position;
		while (Time.time < startTime + shakeTime)
		{
			// Random.onUnitSphere has length one, so each frame the object sits exactly
			// shakeDistance from neutral in a random direction.
			transform.position = neutralPos + Random.onUnitSphere * shakeDistance;
			yield return null;
		}
		transform.position = neutralPos;
		shakes--;
	}

	public virtual void Shaking()
	{
		// The shake begins on the next Update, not here.
		shakeNow = true;
	}
}
