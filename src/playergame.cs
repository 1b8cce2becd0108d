/*
 * Runs a single-lane runner. PlayerMove or MovePlayer starts it, and Update re-aims forward
 * velocity on each grounded frame, turns a SwipeLeft flag into a jump, pins x and applies gravity.
 * OnTriggerEnter shows swipe textures for one second, reuses pooled objects in t1 by activating
 * one 69 units ahead, deactivates an exit trigger's parent, and hides coins for two seconds.
 * Respawn or explosion collisions set dead and run DeadCheck, which later asks ScoreHandler for
 * ShowHighScore and Restart. RestartPlayer, PauseGame and ResumeGame reset, halt or resume speed,
 * and SpeedIncrease raises it in steps.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;

[System.Serializable]
public class playergame : MonoBehaviour
{
    private Vector3 startpos;

    public AudioClip a1;

    public playergame()
    {
        this.speed = 6.0f;
        this.jumpSpeed = 8.0f;
        this.gravity = 20.0f;
        this.moveDirection = Vector3.zero;
    }

    public bool swipeup;

    public int newno;

    public int previousno;

    public GameObject target;

    public bool dead;

    public bool move;

    public Transform holder;

    public GameObject[] t1;

    public bool cam1;

    public GameObject cam;

    public bool left;

    public bool right;

    public int l1;

    public int l2;

    public int l3;

    public int n1;

    public int n2;

    public int n3;

    public Vector3 newpos;

    public bool test;

    public GameObject destroyeffect;

    public GameObject scorehandler;

    public virtual void Start()
    {
        animation.CrossFade("fa");
        // The spawn point is kept for RestartPlayer. controller must already be assigned, because
        // Start uses it before Update looks it up.
        startpos = this.transform.position;
        controller.height = 2.15f;
        controller.center = new Vector3(controller.center.x, .97f, controller.center.z);
        scorehandler = GameObject.Find("ScoreHandler");
    }

    public bool swipe;
    public bool swipedown;

    public CharacterController controller;

    public float speed;

    public float jumpSpeed;

    public float gravity;

    private Vector3 moveDirection;

    public GameObject clone;

    public virtual void Update()
    {
        if (!dead)
        {
            controller = (CharacterController)this.GetComponent(typeof(CharacterController));
            if (controller.isGrounded && this.move == true)
            {
                moveDirection = new Vector3(0, 0, 1);
                moveDirection = this.transform.TransformDirection(moveDirection);
                moveDirection *= this.speed;
                //JUMP ANIMATION
                if (left == true || right == true)
                {
                    left = false;
                    right = false;
                    moveDirection.y = this.jumpSpeed;
                    animation.CrossFade("Robot_jump");
                    animation.CrossFadeQueued("Robot_run");
                }
            }
        }
        if (!dead)
        {
            // Forces x to one fixed value on every live frame, so the runner stays in one lane
            // whatever the controller's collisions do.
            if (this.transform.position.x != 4.973457f)
            {
                Vector3 lanepos = this.transform.position;
                lanepos.x = 4.973457f;
                this.transform.position = lanepos;
            }
            // Vertical speed loses gravity each frame and the grounded re-aim resets it. With
            // jumpSpeed 8 and gravity 20, a jump peaks after about 0.4 s, roughly 1.6 units up.
            moveDirection.y = moveDirection.y - (this.gravity * Time.deltaTime);
            controller.Move(moveDirection * Time.deltaTime);
        }
        if (dead == true)
        {
            moveDirection.y = moveDirection.y - (this.gravity * Time.deltaTime);
            controller.Move(moveDirection * Time.deltaTime);
        }
    }

    public virtual IEnumerator DeadGravity()
    {
        moveDirection.z = 1;
        yield return new WaitForSeconds(1);
        moveDirection.z = 0;
        moveDirection.y = moveDirection.y - (this.gravity * Time.deltaTime);
        controller.Move(moveDirection * Time.deltaTime);
    }

    /// <summary>
    /// Runs as a coroutine, so a tag's wait delays the checks after it, but each collider has one
    /// tag, so only one branch applies.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.collider.tag == "swipe")
        {
            swipe = true;
            yield return new WaitForSeconds(1);
            swipe = false;
        }
        if (other.collider.tag == "swipeup")
        {
            swipeup = true;
            yield return new WaitForSeconds(1);
            swipeup = false;
        }
        if (other.collider.tag == "swipedown")
        {
            swipedown = true;
            yield return new WaitForSeconds(1);
            swipedown = false;
        }
        if (other.collider.tag == "levelend")
        {
            // Random.Range with ints excludes the top value, so newno is 0 to 13 and t1 needs at
            // least 14 objects.
            newno = Random.Range(0, 14);
            print("newno" + newno);
            print("previousno" + previousno);
            // A repeat of the last object is avoided by taking the next index and wrapping 14 to
            // 0: previous 13 and new 13 give object 0.
            if (previousno == newno)
            {
                int changedno = newno + 1;
                if (changedno == 14)
                {
                    t1[0].gameObject.active = true;
                    t1[0].gameObject.transform.position = new Vector3(other.gameObject.transform.parent.position.x, other.gameObject.transform.parent.position.y, other.gameObject.transform.parent.position.z - 69);
                    previousno = 0;
                }
                else
                {
                    t1[newno + 1].gameObject.active = true;
                    t1[newno + 1].gameObject.transform.position = new Vector3(other.gameObject.transform.parent.position.x, other.gameObject.transform.parent.position.y, other.gameObject.transform.parent.position.z - 69);
                    print("changedno" + changedno);
                    previousno = changedno;
                }
            }
            else
            {
                t1[newno].gameObject.active = true;
                t1[newno].gameObject.transform.position = new Vector3(other.gameObject.transform.parent.position.x, other.gameObject.transform.parent.position.y, other.gameObject.transform.parent.position.z - 69);
                yield return new WaitForSeconds(1);
                previousno = newno;
            }
            //for new level no will add 69 in z position to every objects
            //because every object length is 69
        }
        if (other.collider.tag == "exit")
        {
            // Passed objects are deactivated, not destroyed, so they stay in t1 for reuse.
            other.transform.parent.gameObject.active = false;
        }
        if (other.collider.tag == "coin")
        {
            // A collected coin is hidden for two seconds and then shown again, so the same object
            // can score again when it is met later.
            other.gameObject.active = false;
            scorehandler.gameObject.SendMessage("AddScore");
            yield return new WaitForSeconds(2);
            other.gameObject.active = true;
        }
    }

    public virtual IEnumerator OnControllerColliderHit(ControllerColliderHit hit)
    {
        // Coins reached by the capsule's own collision score the same way as coin triggers.
        if (hit.gameObject.tag == "coin")
        {
            hit.gameObject.active = false;
            scorehandler.gameObject.SendMessage("AddScore");
            yield return new WaitForSeconds(2);
            hit.gameObject.active = true;
        }
        if (hit.gameObject.tag == "Respawn" && !dead)
        {
            dead = true;
            // Destroy is deferred to the end of the frame, so the hit object's transform is still
            // valid for placing destroyeffect.
            Destroy(hit.gameObject);
            Instantiate(this.destroyeffect, hit.gameObject.transform.position, hit.gameObject.transform.rotation);
            this.speed = 0;
            animation.CrossFade("robot-dead");
            //if the player collides or touches explosion object,we do same as above
            //ie we check player is dead or not is player dead we have to restart the game
            StartCoroutine(DeadCheck());
        }
        if (hit.gameObject.tag == "explosion" && !dead)
        {
            this.speed = 0;
            this.dead = true;
            animation.CrossFade("robot-dead");
            StartCoroutine(DeadCheck());
        }
    }

    public virtual void SwipeLeft()
    {
        left = true;
    }

    public virtual IEnumerator SwipeDown()
    {
        animation.CrossFade("Robot_skid");
        animation.CrossFadeQueued("Robot_run");
        controller.height = .5f;
        controller.center = new Vector3(controller.center.x, .3f, controller.center.z);
        yield return new WaitForSeconds(animation["Robot_skid"].length);
        controller.height = 2.15f;
        controller.center = new Vector3(controller.center.x, .97f, controller.center.z);
    }

    public virtual IEnumerator CheckcamPos()
    {
        yield return new WaitForSeconds(2);
        cam1 = true;
    }

    public virtual IEnumerator DeadCheck()
    {
        if (dead == true)
        {
            // Pulls target to local (0, 2, -4); RestartPlayer puts it back at (0, 2, -2).
            target.transform.localPosition = new Vector3(0, 2, -4);
            StartCoroutine(DeadGravity());
            holder.gameObject.SendMessage("DeadCheck");
            // The two seconds let the death animation and DeadGravity play before ScoreHandler
            // shows the high score and restarts.
            yield return new WaitForSeconds(2);
            scorehandler.gameObject.SendMessage("ShowHighScore");
            scorehandler.gameObject.SendMessage("Restart");
        }
    }

    public virtual void MovePlayer()
    {
        move = true;
        animation.CrossFade("Robot_run");
        audio.clip = a1;
        audio.Play();
    }

    public virtual IEnumerator PlayerMove()
    {
        // Starts at 15 and rises to 20 after two seconds. SpeedIncrease then gives 25 at about 12
        // s and 30 at about 22 s from this call.
        speed = 15; dead = false;
        move = true; animation.CrossFade("Robot_run");
        scorehandler.gameObject.SendMessage("ShowScore");
        yield return new WaitForSeconds(2);
        speed = 20;
        audio.clip = a1; audio.Play();
        // Started by name because StopCoroutine with a string stops only coroutines started with
        // that same string, which is how PauseGame and RestartPlayer stop it.
        StartCoroutine("SpeedIncrease");
    }
    public virtual void RestartPlayer()
    {
        StopCoroutine("SpeedIncrease");
        move = false;
        target.transform.localPosition = new Vector3(0, 2, -2);
        // Every pooled object is switched off, and holder is reset to zero rotation before it
        // receives PlayerRestart.
        for (int i = 0; i < t1.Length; i++)
        {
            t1[i].gameObject.active = false;
        }
        dead = false;
        holder.gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
        holder.gameObject.SendMessage("PlayerRestart");
        this.transform.position = startpos;
        this.animation.Play("fa");
    }

    public virtual void PauseGame()
    {
        StopCoroutine("SpeedIncrease");
        // With speed 0 the next grounded re-aim in Update gives no forward motion, while gravity
        // still acts.
        speed = 0;
    }

    public virtual IEnumerator ResumeGame()
    {
        // After one second speed returns to 20 and SpeedIncrease starts again from its first step,
        // whatever step it had reached.
        yield return new WaitForSeconds(1);
        speed = 20;
        StartCoroutine("SpeedIncrease");
    }

    /// <summary>
    /// Steps speed 20 to 25 to 30 at ten-second intervals; PauseGame and RestartPlayer stop it.
    /// </summary>
    public virtual IEnumerator SpeedIncrease()
    {
        yield return new WaitForSeconds(10);
        speed = 25;
        yield return new WaitForSeconds(10);
        speed = 30;
    }

    public Texture swipup;

    public Texture swipdown;

    public Texture swipleft;

    public Texture swipright;

    public virtual void OnGUI()
    {
        // Each texture is drawn from the screen's horizontal middle, a quarter of the way down, in
        // a square half the screen width on a side. The swipe pair puts swipleft in the right half
        // and swipright in the left half.
        if (swipeup == true)
        {
            GUI.Label(new Rect(Screen.width / 2, Screen.height / 4, Screen.width / 2, Screen.width / 2), swipup);
        }
        if (swipedown == true)
        {
            GUI.Label(new Rect(Screen.width / 2, Screen.height / 4, Screen.width / 2, Screen.width / 2), swipdown);
        }
        if (swipe == true)
        {
            GUI.Label(new Rect(Screen.width - Screen.width / 2, Screen.height / 4, Screen.width / 2, Screen.width / 2), swipleft);
            GUI.Label(new Rect(0, Screen.height / 4, Screen.width / 2, Screen.width / 2), swipright);
        }
    }
}
