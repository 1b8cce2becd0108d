/*
 * Spins its object about its own z axis, 90 degrees a second.
 */
using UnityEngine;

[System.Serializable]
public class rotateed : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        this.transform.Rotate(0, 0, 90 * Time.deltaTime);
    }
}
