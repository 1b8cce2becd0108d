using System;
using UnityEngine;

[Serializable]
public class moveobj : MonoBehaviour 
{
    public float speed = 0.5f;

    public void Start() {
        
    }

    /// <summary>
    /// Bounces between local x of -3.5 and 3.5; beyond a bound it turns back toward the range.
    /// </summary>
    public void Update() {

        transform.Translate(speed * Time.deltaTime, 0, 0);
        if (!(transform.localPosition.x > -3.5f))
            speed = Mathf.Abs(speed);
        if (!(transform.localPosition.x < 3.5f))
            speed = -Mathf.Abs(speed);
    }
}
