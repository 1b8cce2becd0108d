/*
 * Drives a runner character whose forward motion comes from moving a holder object each physics
 * step, while the character controller handles jumps, gravity and the flying mode. Trigger
 * contacts award coins, break crates, show swipe hint icons and spawn new level segments. Timer
 * counts seconds through 0 to 79, and each levelend contact picks a segment pool and a one-time
 * scene change from the quarter of that cycle it falls in. Start must run first, because it
 * records the starting transforms that the restart coroutines, Check and landing put back. Other
 * objects reach this script, and are reached by it, through SendMessage by method name.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class testingprabhu : MonoBehaviour
{
    public GameObject rotobject;
    public GameObject[] aireffect;
    /// <summary>
    /// Holds the starting speed truncated to an int in Start, so 6.5 becomes 6; PlayerMove restores
    /// speed from it after in-air boosts have raised it.
    /// </summary>
    public int tempspeed;
    public AudioClip coinsound;
    public Vector3 campos;
    public Quaternion camrot;
    public GameObject scorehandler;
    /// <summary>
    /// Starting position of the character: its y pins the height while flying, and its x is the
    /// lane that Check and landing return to.
    /// </summary>
    public Vector3 playerpos;
    public Vector3 tpos;
    public Quaternion trot;
    public GameObject objrot;
    public bool inair;
    public GameObject targetobj;
    public GameObject maincam;
    public GameObject[] t1;
    public GameObject[] t2;
    public GameObject[] t3;
    public GameObject holder;
    /// <summary>
    /// While true, FixedUpdate moves the holder forward; PlayerMove sets it.
    /// </summary>
    public bool holdermove = false;
    public CharacterController controller;
    public float speed = 6;
    public float jumpSpeed = 8;
    public float gravity = 20;
    private Vector3 moveDirection = Vector3.zero; 
    public Quaternion startrot;
    public Vector3 holderpos;
    public Quaternion holderrot;
    public GameObject destroyeffect;
    /// <summary>
    /// Seconds counter advanced by Timer and kept in 0..79; the levelend handling reads it to
    /// choose a phase.
    /// </summary>
    public int time = 0;
    /// <summary>
    /// Count levelend contacts per phase; a phase's one-time change fires only when its count
    /// reaches exactly 2.
    /// </summary>
    public int n1 = 0;
    public int n2 = 0;
    public int n0 = 0;
    public GameObject clone;
    public GameObject clone1;
    public GameObject clone2;
    public GameObject clone3;
    /// <summary>
    /// Set on entering a levelend trigger and cleared on leaving it, so one trigger spawns only one
    /// segment.
    /// </summary>
    public bool track = false;
    public bool test = false;
    public bool jumped = false;
    public CapsuleCollider capsuleCollider;
    /// <summary>
    /// Each hint flag is true for one second after its trigger, and OnGUI draws the matching
    /// textures while it is set.
    /// </summary>
    public bool swipeup = false;
    public bool swipe = false;
    public bool swipedown = false;
    public Texture swipup;
    public Texture swipdown;
    public Texture swipleft; 
    public Texture swipright; 
    public virtual void Start()
    {
        // The object named Cylinder is looked up once here and spun slowly in FixedUpdate while
        // the holder moves.
        rotobject = GameObject.Find("Cylinder");
        tempspeed = (int)speed;
        animation.CrossFade("fa");
        // Starting transforms are captured so restarts and lane changes can put objects back.
        campos = maincam.transform.position;
        camrot = maincam.transform.rotation;
        holderpos = holder.transform.position;
        holderrot = holder.transform.rotation;
        playerpos = transform.position;
        tpos = targetobj.transform.position;
        trot = targetobj.transform.rotation;
        startrot = transform.rotation;
    }

    public virtual void FixedUpdate()
    {
        if (holdermove == true)
        {
            // The holder advances speed units per second along its own z axis; this is the forward
            // motion of the run.
            holder.transform.Translate(0, 0, speed * Time.deltaTime);
            rotobject.transform.Rotate(0, -4 * Time.deltaTime, 0);
        }
        // The controller is fetched every step, which also leaves the field set for SwipeDown and
        // InreaseControllerHeight.
        controller = (CharacterController)GetComponent(typeof(CharacterController));
        if (controller.isGrounded)
        {
            // Horizontal movement is always zero here, so only the vertical component changes;
            // jump input or a pending swipe jump sets it.
            moveDirection = new Vector3(0, 0, 0);
            moveDirection = transform.TransformDirection(moveDirection);
            moveDirection *= speed;
            if (Input.GetButton("Jump")) moveDirection.y = jumpSpeed;
            // The jumped flag is set by SwipeLeft and used once, on the next grounded step.
            if (jumped == true)
            {
                jumped = false;
                animation.CrossFade("Robot_jump");
                moveDirection.y = jumpSpeed;
                animation.CrossFadeQueued("Robot_run");
            }
        }
        if (inair == false)
        {
            // Run animation speed scales with movement speed: speed 6 gives 0.3, and speed 20
            // gives normal speed 1.
            animation["Robot_run"].speed = speed / 20;
            gravity = 20;
            transform.rotation = startrot;
            // Gravity accumulates into the vertical velocity, 20 per second, until a grounded step
            // rebuilds moveDirection.
            moveDirection.y -= gravity * Time.deltaTime;
            controller.Move(moveDirection * Time.deltaTime);
        }
        if (inair == true)
        {
            // While flying, x is clamped to the range 3.6 to 6.6, and y is held at the starting
            // height.
            if (transform.position.x >= 6.6f)
            {
                transform.position = new Vector3(6.6f, transform.position.y, transform.position.z);
            }
            if (transform.position.x <= 3.6f)
            {
                transform.position = new Vector3(3.6f, transform.position.y, transform.position.z);
            }
            transform.position = new Vector3(transform.position.x, playerpos.y, transform.position.z);
            // Device tilt steers sideways at 12 units per second for each unit of acceleration on
            // x.
            transform.Translate(Input.acceleration.x * 12 * Time.deltaTime, 0, 0);
            // With gravity at zero, the vertical velocity keeps whatever value it had when flying
            // began.
            gravity = 0;
            moveDirection.y -= gravity * Time.deltaTime;
            controller.Move(moveDirection * Time.deltaTime);
        }
    }

    public virtual void PlayerMove()
    {
        // Starts or resumes a run by telling the holder NotDead, restoring the base speed and
        // starting the clock.
        holder.gameObject.SendMessage("NotDead");
        speed = tempspeed;
        animation.CrossFade("Robot_run");
        Debug.Log("ok");
        holdermove = true;
        // Cancelling first keeps repeated calls from stacking several Timer repeats.
        CancelInvoke("Timer");
        InvokeRepeating("Timer", 1, 1);
    }

    public virtual void Timer()
    {
        // Increment then wrap: 79 becomes 80, which resets to 0, so time stays in 0..79.
        if ((time += 1) >= 80) time = 0;
    }

    /// <summary>
    /// Runs as a coroutine, so a hint branch waits one second before clearing its flag, and any
    /// later checks for this contact run after that wait.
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
        // The track flag blocks repeat handling until OnTriggerExit clears it.
        if (other.collider.tag == "levelend" && track == false)
        {
            track = true;
            // Phase 0..20 counts in n0 and clears the other counts; on its second contact the
            // target is reset and the holder gets OnTunnel.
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
                Debug.Log("starting");
                // The integer Random.Range excludes its maximum, so the index is 0, 1 or 2, and
                // each pool needs at least three entries.
                int newobj = UnityEngine.Random.Range(0, 3);
                // The new segment is placed 69 units behind the trigger's parent on world z,
                // parented to the holder so it moves with it, and tagged Finish so restarts can
                // find it.
                clone = (GameObject)Instantiate(t1[newobj].gameObject, other.transform.parent.position - new Vector3(0, 0, 69), other.transform.parent.rotation);
                clone.transform.parent = holder.transform;
                clone.gameObject.tag = "Finish";
            }
            // Phase 21..40: on the second contact the holder gets SideAngle, and the target turns
            // 32 degrees and moves to x 2.5; n1 is not cleared here, so later contacts in this
            // window do not repeat the change.
            if (time > 20 && time <= 40)
            {
                n1 += 1;
                if (n1 == 2)
                {
                    holder.gameObject.SendMessage("SideAngle");
                    targetobj.transform.eulerAngles = new Vector3(targetobj.transform.eulerAngles.x, targetobj.transform.eulerAngles.y - 32, targetobj.transform.eulerAngles.z);
                    targetobj.transform.position = new Vector3(2.5f, targetobj.transform.position.y, targetobj.transform.position.z + 1);
                }
                int newobj1 = UnityEngine.Random.Range(0, 3);
                clone1 = (GameObject)Instantiate(t2[newobj1].gameObject, other.transform.parent.position - new Vector3(0, 0, 69), other.transform.parent.rotation);
                clone1.transform.parent = holder.transform;
                clone1.gameObject.tag = "Finish";
            }
            if (time > 40 && time <= 60)
            {
                n2 += 1;
                if (n2 == 2)
                {
                    // Both checks run in order: 25 becomes 30 and then 31, while 28 becomes 33 and
                    // then 34; from 30 upward each boost adds 1.
                    if (speed < 30) speed += 5;
                    if (speed >= 30) speed += 1;
                    // Enters flying mode: air effects on, fly animations, height pinned, holder
                    // told OnAir, and the target faced to 180 degrees at a fixed x.
                    for (int i = 0; i < aireffect.Length; i += 1) aireffect[i].gameObject.SetActive(true);
                    animation.CrossFade("Jump_to_fly");
                    animation.CrossFadeQueued("flying");
                    transform.position = new Vector3(transform.position.x, playerpos.y, transform.position.z);
                    holder.gameObject.SendMessage("OnAir");
                    inair = true;
                    targetobj.transform.eulerAngles = new Vector3(targetobj.transform.eulerAngles.x, 180, targetobj.transform.eulerAngles.z);
                    targetobj.transform.position = new Vector3(5.131518f, targetobj.transform.position.y, targetobj.transform.position.z);
                }
                // n1 is cleared so the landing phase counts its contacts from zero.
                n1 = 0;
                int newobj2 = UnityEngine.Random.Range(0, 3);
                clone2 = (GameObject)Instantiate(t3[newobj2].gameObject, other.transform.parent.position - new Vector3(0, 0, 69), other.transform.parent.rotation);
                clone2.transform.parent = holder.transform;
                clone2.gameObject.tag = "Finish";
                // The scene object named AdsetupVer3.0 and its children are sent Damage with the
                // current speed.
                GameObject testobj = GameObject.Find("AdsetupVer3.0");
                testobj.BroadcastMessage("Damage", speed);
            }
            // Phase 61..80 clears n0; on the second n1 contact it lands: air effects off, back to
            // the start x, holder told SideAngle, and inair cleared.
            if (time > 60 && time <= 80)
            {
                n0 = 0;
                n1 += 1;
                if (n1 == 2)
                {
                    for (int i = 0; i < aireffect.Length; i += 1) aireffect[i].gameObject.SetActive(false);
                    animation.CrossFade("fly_landing");
                    animation.CrossFadeQueued("Robot_run");
                    transform.position = new Vector3(playerpos.x, transform.position.y, transform.position.z);
                    holder.gameObject.SendMessage("SideAngle");
                    inair = false;
                    targetobj.transform.eulerAngles = new Vector3(targetobj.transform.eulerAngles.x, targetobj.transform.eulerAngles.y - 32, targetobj.transform.eulerAngles.z);
                    targetobj.transform.position = new Vector3(2.5f, targetobj.transform.position.y, targetobj.transform.position.z);
                }
                int newobj3 = UnityEngine.Random.Range(0, 3);
                clone3 = (GameObject)Instantiate(t2[newobj3].gameObject, other.transform.parent.position - new Vector3(0, 0, 69), other.transform.parent.rotation);
                clone3.transform.parent = holder.transform;
                clone3.gameObject.tag = "Finish";
            }
        }
        // Explosion and crate contacts both run Check to snap the character back to its start
        // lane.
        if (other.collider.tag == "explosion") StartCoroutine_Auto(Check());
        // A coin adds score, disappears and plays the coin sound on this object's AudioSource.
        if (other.collider.tag == "coin")
        {
            scorehandler.gameObject.SendMessage("AddScore");
            Destroy(other.gameObject);
            Debug.Log("coins");
            audio.clip = coinsound;
            audio.Play();
        }
        if (other.collider.tag == "crate")
        {
            Destroy(other.gameObject);
            // Destroy takes effect at the end of the frame, so the crate's transform is still
            // readable for placing the effect.
            Instantiate(destroyeffect, other.gameObject.transform.position, other.gameObject.transform.rotation);
            StartCoroutine_Auto(Check());
        }
        // Exit triggers tell their parent object to run its Destroy method.
        if (other.collider.tag == "exit") other.transform.parent.SendMessage("Destroy");
    }

    public virtual void OnTriggerExit(Collider other)
    {
        // Leaving a levelend trigger re-arms levelend handling for the next segment.
        if (other.collider.tag == "levelend") track = false;
        if (other.collider.tag == "explosion") print("exit");
    }

    /// <summary>
    /// Snaps the height to the starting y at once, then after one second returns x to the starting
    /// lane.
    /// </summary>
    public virtual IEnumerator Check()
    {
        transform.position = new Vector3(transform.position.x, playerpos.y, transform.position.z);
        yield return new WaitForSeconds(1);
        transform.position = new Vector3(playerpos.x, transform.position.y, transform.position.z);
    }

    public virtual void SwipeLeft()
    {
        jumped = true;
    }

    public virtual void SwipeDown()
    {
        // Sliding is only allowed on the ground.
        if (inair == false)
        {
            animation.CrossFade("Robot_skid");
            animation.CrossFadeQueued("Robot_run");
            // Both the capsule and the controller drop to height 0.5 with their center at 0.3; the
            // coroutine restores them a second later.
            capsuleCollider = (CapsuleCollider)GetComponent("CapsuleCollider");
            capsuleCollider.height = 0.5f;
            capsuleCollider.center = new Vector3(capsuleCollider.center.x, 0.3f, capsuleCollider.center.z);
            controller.height = 0.5f;
            controller.center = new Vector3(controller.center.x, 0.3f, controller.center.z);
            StartCoroutine_Auto(InreaseControllerHeight());
        }
    }

    public virtual IEnumerator InreaseControllerHeight()
    {
        yield return new WaitForSeconds(1);
        // The character is snapped to its starting position before the colliders grow back to
        // height 2.15 with center 1.03.
        transform.position = playerpos;
        controller.height = 2.15f;
        controller.center = new Vector3(controller.center.x, 1.03f, controller.center.z);
        capsuleCollider.height = 2.15f;
        capsuleCollider.center = new Vector3(capsuleCollider.center.x, 1.03f, capsuleCollider.center.z);
    }

    public virtual void ShowScore()
    {
        // Both messages go to the score handler in this order: high score first, then restart.
        scorehandler.gameObject.SendMessage("ShowHighScore");
        scorehandler.gameObject.SendMessage("Restart");
    }

    /// <summary>
    /// Resets the target, holder and character at once, then after one second clears flying state,
    /// the clock and the counts, and destroys every Finish-tagged object, which includes all
    /// spawned segments.
    /// </summary>
    public virtual IEnumerator RestartPlayer()
    {
        targetobj.transform.position = tpos;
        targetobj.transform.rotation = trot;
        holder.transform.position = holderpos;
        holder.transform.rotation = holderrot;
        transform.position = playerpos;
        animation.CrossFade("fly_landing");
        animation.CrossFadeQueued("robot_relax");
        yield return new WaitForSeconds(1);
        test = false;
        holder.gameObject.SendMessage("OnTunnel");
        inair = false;
        for (int i = 0; i < aireffect.Length; i += 1) aireffect[i].gameObject.SetActive(false);
        time = 0;
        // FindGameObjectsWithTag returns only active objects, so inactive spawned segments are not
        // removed.
        GameObject[] clones = GameObject.FindGameObjectsWithTag("Finish");
        for (int i = 0; i < clones.Length; i += 1) Destroy(clones[i].gameObject);
        n0 = 0;
        n1 = 0;
        n2 = 0;
    }

    public virtual void OnGUI()
    {
        // Each icon rect starts a quarter of the way down and is half the screen width on both
        // sides; the up and down icons share the right half.
        if (swipeup == true) GUI.Label(new Rect(Screen.width / 2, Screen.height / 4, Screen.width / 2, Screen.width / 2), swipup);
        if (swipedown == true) GUI.Label(new Rect(Screen.width / 2, Screen.height / 4, Screen.width / 2, Screen.width / 2), swipdown);
        if (swipe == true)
        {
            // The swipleft texture is drawn on the right half and swipright on the left half.
            GUI.Label(new Rect(Screen.width - Screen.width / 2, Screen.height / 4, Screen.width / 2, Screen.width / 2), swipleft);
            GUI.Label(new Rect(0, Screen.height / 4, Screen.width / 2, Screen.width / 2), swipright);
        }
    }

    /// <summary>
    /// Works like RestartPlayer, but waits 0.6 seconds before moving the character, places it 2
    /// units above its start and re-enables the Animation component.
    /// </summary>
    public virtual IEnumerator RestartPlayer1()
    {
        targetobj.transform.position = tpos;
        targetobj.transform.rotation = trot;
        holder.transform.position = holderpos;
        holder.transform.rotation = holderrot;
        yield return new WaitForSeconds(0.6f);
        Debug.Log("playerposition" + playerpos);
        transform.position = playerpos + new Vector3(0, 2, 0);
        animation.CrossFade("fly_landing");
        animation.CrossFadeQueued("robot_relax");
        animation.enabled = true;
        animation.CrossFade("fly_landing");
        animation.CrossFadeQueued("robot_relax");
        yield return new WaitForSeconds(1);
        test = false;
        holder.gameObject.SendMessage("OnTunnel");
        inair = false;
        for (int i = 0; i < aireffect.Length; i += 1) aireffect[i].gameObject.SetActive(false);
        time = 0;
        GameObject[] clones = GameObject.FindGameObjectsWithTag("Finish");
        for (int i = 0; i < clones.Length; i += 1) Destroy(clones[i].gameObject);
        n0 = 0;
        n1 = 0;
        n2 = 0;
    }
}
