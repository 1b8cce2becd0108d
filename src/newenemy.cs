/*
 * Plays the "movefront" trigger at start, then every 3 seconds fires a bullet and flips the "up"
 * animator flag, six shots over 18 seconds. Pressing A plays "moveback" and switches the object
 * off 3 seconds later, which also halts any volley still running. A separate timer adds one to
 * time each second between StartTimer and CancelTimer.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class newenemy : MonoBehaviour
{
	public GameObject s2;

    public GameObject bullet;

    public Transform t1;

    public int time = 0;

    public bool movedown = false;

    public int speed = 1;

    public Animator anim;

    public virtual void Start()
    {
        anim = (Animator) GetComponent("Animator");
        StartCoroutine(PlayAnim());
    }

    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            StartCoroutine(MoveBack());
        }
    }

    public virtual IEnumerator PlayAnim()
    {
        anim.SetTrigger("movefront");
        yield return new WaitForSeconds(3);
        FireBullet();
        // The flag alternates false, true, false and so on, so it ends true after the sixth shot.
        anim.SetBool("up", false);
        yield return new WaitForSeconds(3);
        FireBullet();
        anim.SetBool("up", true);
        yield return new WaitForSeconds(3);
        FireBullet();
        anim.SetBool("up", false);
        yield return new WaitForSeconds(3);
        FireBullet();
        anim.SetBool("up", true);
        yield return new WaitForSeconds(3);
        FireBullet();
        anim.SetBool("up", false);
        yield return new WaitForSeconds(3);
        FireBullet();
        anim.SetBool("up", true);
    }

    public virtual void FireBullet()
    {
        // An object named "Holder" must exist in the scene, or parenting the clone fails.
        GameObject holder = GameObject.Find("Holder");
        GameObject clone = (GameObject) Instantiate(bullet, t1.position, t1.rotation);
		// The sound is played by whichever component on s2 defines MissileAudio.
		s2.gameObject.SendMessage("MissileAudio");
		clone.gameObject.transform.parent = holder.transform;
    }

    public virtual void StartTimer()
    {
        // The first tick comes after 1 second; calling this twice doubles the count rate until
        // cancelled.
        InvokeRepeating("Timer", 1, 1);
    }

    public virtual void Timer()
    {
        time += 1;
    }

    public virtual void CancelTimer()
    {
        CancelInvoke("Timer");
    }

    public virtual IEnumerator MoveBack()
    {
        anim.SetTrigger("moveback");
        yield return new WaitForSeconds(3);
        gameObject.active = false;
    }
}
