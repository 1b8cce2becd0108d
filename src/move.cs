/*
 * Spins bloom about its y axis at speed degrees a second and yaws camera1 by the device tilt.
 * After an intro of one second, the camera1 clip and one more second, it limits that yaw to a
 * band.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class move : MonoBehaviour
{
    public bool rot;
    public int speed;
    public GameObject player;
    public GameObject bloom;
    public GameObject camera1;
    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(1);
        camera1.gameObject.animation.CrossFade("camera1");
        yield return new WaitForSeconds(1);
        rot = true;
    }

    public virtual void Update()
    {
        bloom.transform.eulerAngles = new Vector3(bloom.transform.eulerAngles.x, bloom.transform.eulerAngles.y + (speed * Time.deltaTime), bloom.transform.eulerAngles.z);
        // A tilt x of 1 turns the camera 10 degrees a second; until rot is set the yaw is not
        // limited.
        camera1.transform.Rotate(0, Input.acceleration.x * 10 * Time.deltaTime, 0);
        if (rot == true)
        {
            // Clamps yaw to 11 to 18 degrees, compared as a signed angle so a tilt below 0 goes
            // to 11.
            if (!(Mathf.DeltaAngle(0, camera1.transform.eulerAngles.y) < 18))
            {
                Vector3 angles = camera1.transform.eulerAngles;
                angles.y = 18;
                camera1.transform.eulerAngles = angles;
            }
            if (!(Mathf.DeltaAngle(0, camera1.transform.eulerAngles.y) > 11))
            {
                Vector3 angles = camera1.transform.eulerAngles;
                angles.y = 11;
                camera1.transform.eulerAngles = angles;
            }
        }
    }
}
