using UnityEngine;

/// <summary>
/// On the track holder, named "Holder": keeps whether the run is dead and which stage the track
/// is in.
/// </summary>
[System.Serializable]
public class trackholder : MonoBehaviour
{
	public bool dead;
	public string stage = "tunnel";

	public virtual void NotDead ()
	{
		dead = false;
	}

	public virtual void DeadCheck ()
	{
		dead = true;
	}

	public virtual void PlayerRestart ()
	{
		dead = false;
	}

	public virtual void OnTunnel ()
	{
		stage = "tunnel";
	}

	public virtual void SideAngle ()
	{
		stage = "side";
	}

	public virtual void OnAir ()
	{
		stage = "air";
	}

	public virtual void OnSlide ()
	{
		stage = "slide";
	}

	public virtual void OnWater ()
	{
		stage = "water";
	}

	public virtual void SetHolderRotation ()
	{
		transform.rotation = Quaternion.Euler (0, 0, 0);
	}
}
