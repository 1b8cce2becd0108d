/*
 * Removes its game object five seconds after it starts, using a coroutine that Start launches
 * once.
 */
using System;
using System.Collections;
[Serializable]
public class bulletdestroy : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
        StartCoroutine_Auto(Check());
    }

    public virtual void Update()
    {
    }

    public virtual IEnumerator Check()
    {
        yield return new UnityEngine.WaitForSeconds(5);
        Destroy(gameObject);
    }
}
