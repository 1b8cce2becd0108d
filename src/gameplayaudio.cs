using UnityEngine;

/// <summary>
/// On the object named "GamePlayAudio": plays each stage's music. A crash turns the source off;
/// the next stage turns it on again.
/// </summary>
[System.Serializable]
public class gameplayaudio : MonoBehaviour
{
	public AudioClip tunnelclip;
	public AudioClip sideclip;
	public AudioClip airclip;

	public virtual void TunnelAudio ()
	{
		PlayClip (tunnelclip);
	}

	public virtual void SideAudio ()
	{
		PlayClip (sideclip);
	}

	public virtual void AirAudio ()
	{
		PlayClip (airclip);
	}

	public virtual void PlayClip (AudioClip clip)
	{
		audio.enabled = true;
		audio.clip = clip;
		audio.Play ();
	}
}
