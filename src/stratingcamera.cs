/*
 * Orbits its object about the world z axis through the origin, 20 degrees a second.
 */
using UnityEngine;

[System.Serializable]
public class stratingcamera : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        this.transform.RotateAround(Vector3.zero, Vector3.forward, 20 * Time.deltaTime);
    }
}
