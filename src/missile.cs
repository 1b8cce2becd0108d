/*
 * MissileAudio loads clip t1 into this object's AudioSource and starts playing it.
 */
using System;
using UnityEngine;

[Serializable]
public class missile : MonoBehaviour 
{
    public AudioClip t1;

    public void Start() {

    }

    public void Update() {

    }

    public void MissileAudio() {
        this.audio.clip = t1;
        this.audio.Play();
    }
}
