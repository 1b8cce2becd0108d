/*
 * Destroy removes the game object this component is attached to, when called.
 */
using System;
using UnityEngine;

[Serializable]
public class destroyscript : MonoBehaviour 
{
    public void Start() {

    }

    public void Update() {

    }

    public void Destroy() {
        Destroy(this.gameObject);
    }
}
