using System;
using System.Collections;
/// <summary>
/// Player controller for the runner: moves the holder forward, drives the character, spawns track
/// pieces in time phases and handles pickups, swipes and resets.
/// </summary>
[Serializable]
public class testingprabhu : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject rotobject;
    public UnityEngine.GameObject[] aireffect;
    public int tempspeed;
    public UnityEngine.AudioClip coinsound;
    public UnityEngine.Vector3 campos;
    public UnityEngine.Quaternion camrot;
    public UnityEngine.GameObject scorehandler;
    public UnityEngine.Vector3 playerpos;
    public UnityEngine.Vector3 tpos;
    public UnityEngine.Quaternion trot;
    public UnityEngine.GameObject objrot;
    public bool inair;
    public UnityEngine.GameObject targetobj;
    public UnityEngine.GameObject maincam;
    public UnityEngine.GameObject[] t1;
    public UnityEngine.GameObject[] t2;
    public UnityEngine.GameObject[] t3;
    public UnityEngine.GameObject holder;
    public bool holdermove = false;
    public UnityEngine.CharacterController controller;
    public float speed = 6;
    public float jumpSpeed = 8;
    public float gravity = 20;
    private UnityEngine.Vector3 moveDirection = UnityEngine.Vector3.zero; 
    public UnityEngine.Quaternion startrot;
    public UnityEngine.Vector3 holderpos;
    public UnityEngine.Quaternion holderrot;
    public UnityEngine.GameObject destroyeffect;
    public int time = 0;
    public int n1 = 0;
    public int n2 = 0;
    public int n0 = 0;
    public UnityEngine.GameObject clone;
    public UnityEngine.GameObject clone1;
    public UnityEngine.GameObject clone2;
    public UnityEngine.GameObject clone3;
    public bool track = false;
    public bool test = false;
    public bool jumped = false;
    public UnityEngine.CapsuleCollider capsuleCollider;
    public bool swipeup = false;
    public bool swipe = false;
    public bool swipedown = false;
    public UnityEngine.Texture swipup;
    public UnityEngine.Texture swipdown;
    public UnityEngine.Texture swipleft; 
    public UnityEngine.Texture swipright; 
    public virtual void Start()
    {
        // Only "Cylinder" is looked up by name here; if no object has that name, the Rotate call
        // in FixedUpdate fails once holdermove is set.
        rotobject = ((UnityEngine.GameObject)(UnityEngine.GameObject.Find("Cylinder")));
        // tempspeed stores the starting speed as an int, so a fractional speed such as 6.5 comes
        // back as 6 in PlayerMove.
        tempspeed = ((int)(speed));
        ((UnityEngine.Component)(this)).animation.CrossFade("fa");
        // Every start pose is captured once, before anything moves; RestartPlayer and
        // RestartPlayer1 put objects back to these values.
        campos = maincam.transform.position;
        camrot = maincam.transform.rotation;
        holderpos = holder.transform.position;
        holderrot = holder.transform.rotation;
        playerpos = ((UnityEngine.Component)(this)).transform.position;
        tpos = targetobj.transform.position;
        trot = targetobj.transform.rotation;
        startrot = ((UnityEngine.Component)(this)).transform.rotation;
    }

    /// <summary>
    /// The holder carries the spawned track and is moved forward at speed units per second; the
    /// character itself only moves vertically while on the ground.
    /// </summary>
    public virtual void FixedUpdate()
    {
        if (((bool)(holdermove)) == true)
        {
            holder.transform.Translate(((float)(0)), ((float)(0)), ((float)(speed * UnityEngine.Time.deltaTime)));
            rotobject.transform.Rotate(((float)(0)), ((float)(-4 * UnityEngine.Time.deltaTime)), ((float)(0)));
        }
        // The controller is looked up again on every tick. SwipeDown and InreaseControllerHeight
        // use this field, so they depend on FixedUpdate having run at least once.
        controller = ((UnityEngine.CharacterController)(((UnityEngine.Component)(this)).GetComponent(typeof(UnityEngine.CharacterController))));
        if (controller.isGrounded)
        {
            // The move vector is zeroed, so on the ground only the y part (jump, then gravity) has
            // any effect. Multiplying by speed leaves it at zero.
            moveDirection = new UnityEngine.Vector3(((float)(0)), ((float)(0)), ((float)(0)));
            moveDirection = ((UnityEngine.Component)(this)).transform.TransformDirection(moveDirection);
            moveDirection *= (speed);
            if (UnityEngine.Input.GetButton("Jump")) moveDirection.y = (jumpSpeed);
            // jumped is set by SwipeLeft and cleared here, so a swipe made in the air waits until
            // the next grounded tick.
            if (((bool)(jumped)) == true)
            {
                jumped = false;
                ((UnityEngine.Component)(this)).animation.CrossFade("Robot_jump");
                moveDirection.y = (jumpSpeed);
                ((UnityEngine.Component)(this)).animation.CrossFadeQueued("Robot_run");
            }
        }
        // Run animation speed follows speed/20, so the starting speed of 6 plays it at 0.3x and 20
        // plays it at 1x.
        if (inair == false)
        {
            ((UnityEngine.Component)(this)).animation["Robot_run"].speed = ((float)(speed / 20));
            gravity = 20;
            ((UnityEngine.Component)(this)).transform.rotation = startrot;
            moveDirection.y -= (gravity * UnityEngine.Time.deltaTime);
            controller.Move((moveDirection * UnityEngine.Time.deltaTime));
        }
        if (((bool)(inair)) == true)
        {
            // While flying, the x position is clamped to the range 3.6 to 6.6 before tilt steering
            // is applied.
            if (((UnityEngine.Component)(this)).transform.position.x >= 6.6f)
            {
                float v = ((float)(6.6f));
                UnityEngine.Vector3 v0 = ((UnityEngine.Component)(this)).transform.position;
                ((UnityEngine.Component)(this)).transform.position = v0 = new UnityEngine.Vector3(v, v0.y, v0.z);
            }
            if (((UnityEngine.Component)(this)).transform.position.x <= 3.6f)
            {
                float v = ((float)(3.6f));
                UnityEngine.Vector3 v0 = ((UnityEngine.Component)(this)).transform.position;
                ((UnityEngine.Component)(this)).transform.position = v0 = new UnityEngine.Vector3(v, v0.y, v0.z);
            }
            // Height is pinned to the start y, so the character keeps a fixed altitude in flight.
            float v1 = ((float)(playerpos.y));
            UnityEngine.Vector3 v2 = ((UnityEngine.Component)(this)).transform.position;
            ((UnityEngine.Component)(this)).transform.position = v2 = new UnityEngine.Vector3(v2.x, v1, v2.z);
            ((UnityEngine.Component)(this)).transform.Translate((UnityEngine.Input.acceleration.x * 12 * UnityEngine.Time.deltaTime), ((float)(0)), ((float)(0)));
            // Gravity is 0 here, but moveDirection.y still holds whatever value it had when the
            // flight began.
            gravity = 0;
            moveDirection.y -= (gravity * UnityEngine.Time.deltaTime);
            controller.Move((moveDirection * UnityEngine.Time.deltaTime));
        }
    }

    /// <summary>
    /// Starts a run: speed goes back to its starting value and the once-per-second Timer is
    /// started.
    /// </summary>
    public virtual void PlayerMove()
    {
        holder.gameObject.SendMessage("NotDead");
        speed = ((float)(tempspeed));
        ((UnityEngine.Component)(this)).animation.CrossFade("Robot_run");
        UnityEngine.Debug.Log("ok");
        holdermove = true;
        ((UnityEngine.MonoBehaviour)(this)).CancelInvoke("Timer");
        ((UnityEngine.MonoBehaviour)(this)).InvokeRepeating("Timer", ((float)(1)), ((float)(1)));
    }

    /// <summary>
    /// time counts seconds from 0 to 79 and then wraps. The phase bands in OnTriggerEnter (0-20,
    /// 21-40, 41-60, 61-80) split this cycle.
    /// </summary>
    public virtual void Timer()
    {
        if ((time += 1) >= 80) time = 0;
    }

    /// <summary>
    /// Runs as a coroutine, so a swipe-tag trigger pauses here for one second before the checks
    /// below it run for the same collider.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(UnityEngine.Collider other)
    {
        if (((UnityEngine.Component)(other)).collider.tag == "swipe")
        {
            swipe = true;
            yield return (object)(new UnityEngine.WaitForSeconds(((float)(1))));
            swipe = false;
        }
        if (((UnityEngine.Component)(other)).collider.tag == "swipeup")
        {
            swipeup = true;
            yield return (object)(new UnityEngine.WaitForSeconds(((float)(1))));
            swipeup = false;
        }
        if (((UnityEngine.Component)(other)).collider.tag == "swipedown")
        {
            swipedown = true;
            yield return (object)(new UnityEngine.WaitForSeconds(((float)(1))));
            swipedown = false;
        }
        // track blocks repeat spawns while the player stays inside a levelend trigger;
        // OnTriggerExit clears it.
        if ((((UnityEngine.Component)(other)).collider.tag == "levelend" && track == false))
        {
            track = true;
            // At time 0 through 20, pieces from t1 are spawned. The second such trigger in a row
            // puts the target back to its start pose.
            if (time <= 20)
            {
                n0 += 1;
                n1 = 0;
                n2 = 0;
                if (n0 == 2)
                {
                    targetobj.transform.position = tpos;
                    targetobj.transform.rotation = trot;
                    holder.gameObject.SendMessage("OnTunnel");
                }
                UnityEngine.Debug.Log("starting");
                int newobj = ((int)(UnityEngine.Random.Range(0, 3)));
                // The new piece is placed 69 units back along z from the trigger's parent, with
                // the same rotation as the parent. Random.Range(0, 3) on ints returns 0 to 2, so
                // t1 needs at least 3 entries.
                clone = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(((UnityEngine.Object)(t1[newobj].gameObject)), other.transform.parent.position - new UnityEngine.Vector3(((float)(0)), ((float)(0)), ((float)(69))), other.transform.parent.rotation)));
                clone.transform.parent = holder.transform;
                // The "Finish" tag is what the restart routines use to find and destroy spawned
                // pieces.
                clone.gameObject.tag = "Finish";
            }
            if (time > 20 && time <= 40)
            {
                n1 += 1;
                if (n1 == 2)
                {
                    holder.gameObject.SendMessage("SideAngle");
                    // Turns the target 32 degrees in yaw and moves it to x = 2.5, z + 1. It
                    // happens only on the second piece of this phase.
                    float v = ((float)(targetobj.transform.eulerAngles.y - 32));
                    UnityEngine.Vector3 v0 = targetobj.transform.eulerAngles;
                    targetobj.transform.eulerAngles = v0 = new UnityEngine.Vector3(v0.x, v, v0.z);
                    targetobj.transform.position = new UnityEngine.Vector3(((float)(2.5f)), targetobj.transform.position.y, targetobj.transform.position.z + 1);
                }
                int newobj1 = ((int)(UnityEngine.Random.Range(0, 3)));
                clone1 = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(((UnityEngine.Object)(t2[newobj1].gameObject)), other.transform.parent.position - new UnityEngine.Vector3(((float)(0)), ((float)(0)), ((float)(69))), other.transform.parent.rotation)));
                clone1.transform.parent = holder.transform;
                clone1.gameObject.tag = "Finish";
            }
            if (time > 40 && time <= 60)
            {
                n2 += 1;
                if (n2 == 2)
                {
                    // Speed rises by 5 while it is below 30 and by 1 after that. For example, 25
                    // becomes 30, then the next check in the same step adds 1, giving 31.
                    if (speed < 30) speed += 5;
                    if (speed >= 30) speed += 1;
                    for (int i = 0; i < aireffect.Length; i += 1) aireffect[i].gameObject.SetActive(true);
                    ((UnityEngine.Component)(this)).animation.CrossFade("Jump_to_fly");
                    ((UnityEngine.Component)(this)).animation.CrossFadeQueued("flying");
                    float v = ((float)(playerpos.y));
                    UnityEngine.Vector3 v0 = ((UnityEngine.Component)(this)).transform.position;
                    ((UnityEngine.Component)(this)).transform.position = v0 = new UnityEngine.Vector3(v0.x, v, v0.z);
                    holder.gameObject.SendMessage("OnAir");
                    // From here FixedUpdate uses the flight branch: no gravity, x is clamped, and
                    // the character steers by tilt.
                    inair = true;
                    int v1 = ((int)(180));
                    UnityEngine.Vector3 v2 = targetobj.transform.eulerAngles;
                    targetobj.transform.eulerAngles = v2 = new UnityEngine.Vector3(v2.x, ((float)(v1)), v2.z);
                    targetobj.transform.position = new UnityEngine.Vector3(5.131518f, targetobj.transform.position.y, targetobj.transform.position.z);
                }
                // n1 is reset here so the landing phase below counts its own pieces from zero.
                n1 = 0;
                int newobj2 = ((int)(UnityEngine.Random.Range(0, 3)));
                clone2 = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(((UnityEngine.Object)(t3[newobj2].gameObject)), other.transform.parent.position - new UnityEngine.Vector3(((float)(0)), ((float)(0)), ((float)(69))), other.transform.parent.rotation)));
                clone2.transform.parent = holder.transform;
                clone2.gameObject.tag = "Finish";
                // Broadcasts the current speed to the object named "AdsetupVer3.0". This fails if
                // no object has that name.
                UnityEngine.GameObject testobj = ((UnityEngine.GameObject)(UnityEngine.GameObject.Find("AdsetupVer3.0")));
                testobj.BroadcastMessage("Damage", speed);
            }
            if (time > 60 && time <= 80)
            {
                // Clearing n0 lets the next t1 phase count to 2 again and reset the target.
                n0 = 0;
                n1 += 1;
                // The second piece of this phase lands the player: air effects are turned off, x
                // goes back to the start value, and inair is set to false.
                if (n1 == 2)
                {
                    for (int i = 0; i < aireffect.Length; i += 1) aireffect[i].gameObject.SetActive(false);
                    ((UnityEngine.Component)(this)).animation.CrossFade("fly_landing");
                    ((UnityEngine.Component)(this)).animation.CrossFadeQueued("Robot_run");
                    float v = ((float)(playerpos.x));
                    UnityEngine.Vector3 v0 = ((UnityEngine.Component)(this)).transform.position;
                    ((UnityEngine.Component)(this)).transform.position = v0 = new UnityEngine.Vector3(v, v0.y, v0.z);
                    holder.gameObject.SendMessage("SideAngle");
                    inair = false;
                    float v1 = ((float)(targetobj.transform.eulerAngles.y - 32));
                    UnityEngine.Vector3 v2 = targetobj.transform.eulerAngles;
                    targetobj.transform.eulerAngles = v2 = new UnityEngine.Vector3(v2.x, v1, v2.z);
                    targetobj.transform.position = new UnityEngine.Vector3(((float)(2.5f)), targetobj.transform.position.y, targetobj.transform.position.z);
                }
                int newobj3 = ((int)(UnityEngine.Random.Range(0, 3)));
                // This phase reuses the t2 pool.
                clone3 = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(((UnityEngine.Object)(t2[newobj3].gameObject)), other.transform.parent.position - new UnityEngine.Vector3(((float)(0)), ((float)(0)), ((float)(69))), other.transform.parent.rotation)));
                clone3.transform.parent = holder.transform;
                clone3.gameObject.tag = "Finish";
            }
        }
        // Check snaps the player to the start height, then one second later to the start x.
        if (((UnityEngine.Component)(other)).collider.tag == "explosion") StartCoroutine_Auto(Check());
        if (((UnityEngine.Component)(other)).collider.tag == "coin")
        {
            scorehandler.gameObject.SendMessage("AddScore");
            UnityEngine.Object.Destroy(((UnityEngine.Object)(((UnityEngine.Component)(other)).gameObject)));
            UnityEngine.Debug.Log("coins");
            ((UnityEngine.Component)(this)).audio.clip = coinsound;
            ((UnityEngine.Component)(this)).audio.Play();
        }
        if (((UnityEngine.Component)(other)).collider.tag == "crate")
        {
            UnityEngine.Object.Destroy(((UnityEngine.Object)(((UnityEngine.Component)(other)).gameObject)));
            UnityEngine.Object.Instantiate(((UnityEngine.Object)(destroyeffect)), ((UnityEngine.Component)(other)).gameObject.transform.position, ((UnityEngine.Component)(other)).gameObject.transform.rotation);
            StartCoroutine_Auto(Check());
        }
        // Asks the parent of the exit trigger to run its Destroy handler.
        if (((UnityEngine.Component)(other)).collider.tag == "exit") ((UnityEngine.Component)(((UnityEngine.Component)(other)).transform.parent)).SendMessage("Destroy");
    }

    public virtual void OnTriggerExit(UnityEngine.Collider other)
    {
        if (((UnityEngine.Component)(other)).collider.tag == "levelend") track = false;
        if (((UnityEngine.Component)(other)).collider.tag == "explosion") print("exit");
    }

    public virtual IEnumerator Check()
    {
        float v = ((float)(playerpos.y));
        UnityEngine.Vector3 v0 = ((UnityEngine.Component)(this)).transform.position;
        ((UnityEngine.Component)(this)).transform.position = v0 = new UnityEngine.Vector3(v0.x, v, v0.z);
        yield return (object)(new UnityEngine.WaitForSeconds(((float)(1))));
        float v1 = ((float)(playerpos.x));
        UnityEngine.Vector3 v2 = ((UnityEngine.Component)(this)).transform.position;
        ((UnityEngine.Component)(this)).transform.position = v2 = new UnityEngine.Vector3(v1, v2.y, v2.z);
    }

    public virtual void SwipeLeft()
    {
        jumped = true;
    }

    /// <summary>
    /// A slide shrinks both colliders to height 0.5 for one second. It is ignored while flying.
    /// </summary>
    public virtual void SwipeDown()
    {
        if (inair == false)
        {
            ((UnityEngine.Component)(this)).animation.CrossFade("Robot_skid");
            ((UnityEngine.Component)(this)).animation.CrossFadeQueued("Robot_run");
            capsuleCollider = ((UnityEngine.CapsuleCollider)(((UnityEngine.Component)(this)).GetComponent("CapsuleCollider")));
            capsuleCollider.height = 0.5f;
            float v = ((float)(0.3f));
            UnityEngine.Vector3 v0 = capsuleCollider.center;
            capsuleCollider.center = v0 = new UnityEngine.Vector3(v0.x, v, v0.z);
            controller.height = 0.5f;
            v = ((float)(0.3f));
            v0 = controller.center;
            controller.center = v0 = new UnityEngine.Vector3(v0.x, v, v0.z);
            StartCoroutine_Auto(InreaseControllerHeight());
        }
    }

    /// <summary>
    /// Sets the colliders back to 2.15 high, centred at 1.03, and first moves the player to
    /// playerpos so they do not rise out of the ground.
    /// </summary>
    public virtual IEnumerator InreaseControllerHeight()
    {
        yield return (object)(new UnityEngine.WaitForSeconds(((float)(1))));
        ((UnityEngine.Component)(this)).transform.position = playerpos;
        controller.height = 2.15f;
        float v = ((float)(1.03f));
        UnityEngine.Vector3 v0 = controller.center;
        controller.center = v0 = new UnityEngine.Vector3(v0.x, v, v0.z);
        capsuleCollider.height = 2.15f;
        v = ((float)(1.03f));
        v0 = capsuleCollider.center;
        capsuleCollider.center = v0 = new UnityEngine.Vector3(v0.x, v, v0.z);
    }

    /// <summary>
    /// The message order matters: the high score is shown before the restart request.
    /// </summary>
    public virtual void ShowScore()
    {
        scorehandler.gameObject.SendMessage("ShowHighScore");
        scorehandler.gameObject.SendMessage("Restart");
    }

    /// <summary>
    /// Puts the target, holder and player back to their start poses, waits one second, then clears
    /// the phase state and destroys every piece tagged "Finish".
    /// </summary>
    public virtual IEnumerator RestartPlayer()
    {
        targetobj.transform.position = tpos;
        targetobj.transform.rotation = trot;
        holder.transform.position = holderpos;
        holder.transform.rotation = holderrot;
        ((UnityEngine.Component)(this)).transform.position = playerpos;
        ((UnityEngine.Component)(this)).animation.CrossFade("fly_landing");
        ((UnityEngine.Component)(this)).animation.CrossFadeQueued("robot_relax");
        yield return (object)(new UnityEngine.WaitForSeconds(((float)(1))));
        test = false;
        holder.gameObject.SendMessage("OnTunnel");
        inair = false;
        for (int i = 0; i < aireffect.Length; i += 1) aireffect[i].gameObject.SetActive(false);
        time = 0;
        // Destroy only takes effect at the end of the frame, so the objects can still be found
        // until then.
        UnityEngine.GameObject[] clones = ((UnityEngine.GameObject[])(UnityEngine.GameObject.FindGameObjectsWithTag("Finish")));
        for (int i = 0; i < clones.Length; i += 1) UnityEngine.Object.Destroy(((UnityEngine.Object)(clones[i].gameObject)));
        n0 = 0;
        n1 = 0;
        n2 = 0;
    }

    public virtual void OnGUI()
    {
        // Hint images are drawn as square labels half the screen wide, at a quarter of the screen
        // height.
        if (((bool)(swipeup)) == true) UnityEngine.GUI.Label(new UnityEngine.Rect(((float)(UnityEngine.Screen.width / 2)), ((float)(UnityEngine.Screen.height / 4)), ((float)(UnityEngine.Screen.width / 2)), ((float)(UnityEngine.Screen.width / 2))), swipup);
        if (((bool)(swipedown)) == true) UnityEngine.GUI.Label(new UnityEngine.Rect(((float)(UnityEngine.Screen.width / 2)), ((float)(UnityEngine.Screen.height / 4)), ((float)(UnityEngine.Screen.width / 2)), ((float)(UnityEngine.Screen.width / 2))), swipdown);
        if (((bool)(swipe)) == true)
        {
            // The left-swipe image sits on the right half and the right-swipe image on the left
            // half.
            UnityEngine.GUI.Label(new UnityEngine.Rect(((float)(UnityEngine.Screen.width - UnityEngine.Screen.width / 2)), ((float)(UnityEngine.Screen.height / 4)), ((float)(UnityEngine.Screen.width / 2)), ((float)(UnityEngine.Screen.width / 2))), swipleft);
            UnityEngine.GUI.Label(new UnityEngine.Rect(((float)(0)), ((float)(UnityEngine.Screen.height / 4)), ((float)(UnityEngine.Screen.width / 2)), ((float)(UnityEngine.Screen.width / 2))), swipright);
        }
    }

    /// <summary>
    /// Same as RestartPlayer, but the player waits 0.6 seconds, is placed 2 units above the start
    /// and has animation turned back on.
    /// </summary>
    public virtual IEnumerator RestartPlayer1()
    {
        targetobj.transform.position = tpos;
        targetobj.transform.rotation = trot;
        holder.transform.position = holderpos;
        holder.transform.rotation = holderrot;
        yield return (object)(new UnityEngine.WaitForSeconds(0.6f));
        UnityEngine.Debug.Log("playerposition" + playerpos);
        ((UnityEngine.Component)(this)).transform.position = (UnityEngine.Vector3)(playerpos + new UnityEngine.Vector3(((float)(0)), ((float)(2)), ((float)(0))));
        ((UnityEngine.Component)(this)).animation.CrossFade("fly_landing");
        ((UnityEngine.Component)(this)).animation.CrossFadeQueued("robot_relax");
        ((UnityEngine.Behaviour)(((UnityEngine.Component)(this)).animation)).enabled = true;
        ((UnityEngine.Component)(this)).animation.CrossFade("fly_landing");
        ((UnityEngine.Component)(this)).animation.CrossFadeQueued("robot_relax");
        yield return (object)(new UnityEngine.WaitForSeconds(((float)(1))));
        test = false;
        holder.gameObject.SendMessage("OnTunnel");
        inair = false;
        for (int i = 0; i < aireffect.Length; i += 1) aireffect[i].gameObject.SetActive(false);
        time = 0;
        UnityEngine.GameObject[] clones = ((UnityEngine.GameObject[])(UnityEngine.GameObject.FindGameObjectsWithTag("Finish")));
        for (int i = 0; i < clones.Length; i += 1) UnityEngine.Object.Destroy(((UnityEngine.Object)(clones[i].gameObject)));
        n0 = 0;
        n1 = 0;
        n2 = 0;
    }

    public virtual void Main()
    {
    }
}
