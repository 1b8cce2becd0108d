/*
 * Drives a player character whose level cycles through water, running, flying and landing phases
 * chosen by a seconds counter. Start caches the starting poses of the player, the moving holder
 * and a target object, and PlayerMove starts the holder moving and the one-second Timer.
 * FixedUpdate moves the character through a CharacterController under rules picked by the water
 * and inair flags, which OnTriggerEnter sets when a levelend trigger is crossed. Each levelend
 * also spawns a random piece ahead, parented to the holder and tagged Finish so the restart
 * coroutines can find and destroy it. Swipe messages and swipe triggers feed jumps, slides and
 * on-screen hint textures.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class withwater : MonoBehaviour
{
    /// <summary>
    /// True during a water phase: FixedUpdate then plays the water animation, shrinks the colliders
    /// and blocks jumping.
    /// </summary>
    public bool water;
    public GameObject rotobject;
    /// <summary>
    /// Effect objects switched on when flight starts and off on landing or restart.
    /// </summary>
    public GameObject[] aireffect;
    /// <summary>
    /// Start speed truncated to an int, e.g. 6.5 becomes 6; PlayerMove restores speed from it,
    /// dropping boosts gained in flying phases.
    /// </summary>
    public  int tempspeed;
    public AudioClip coinsound;
    public Vector3 campos;
    public Quaternion camrot;
    public GameObject scorehandler;
    /// <summary>
    /// Start position of the player, reused to pin height while flying, to re-centre x on landing
    /// and as the spawn point on restart.
    /// </summary>
    public Vector3 playerpos;
    /// <summary>
    /// Start pose of targetobj, restored on restart and on the second crossing of a water phase.
    /// </summary>
    public Vector3 tpos;
    public Quaternion trot;
    public GameObject objrot;
    public bool inair;
    public GameObject targetobj;
    public GameObject maincam;

    /// <summary>
    /// Prefab pools for spawned pieces: t1 in the water phase, t2 in the running and landing
    /// phases, t3 in the flying phase.
    /// </summary>
    public GameObject[] t1;
    public GameObject[] t2;
    public GameObject[] t3;
    /// <summary>
    /// Moves forward each physics step while holdermove is true; spawned pieces are parented to it
    /// so they travel with it.
    /// </summary>
    public GameObject holder;
    public bool holdermove;
    public CharacterController controller;
    public float speed = 6f;
    public float jumpSpeed = 8f;
    public float gravity = 20f;
    private Vector3 moveDirection = Vector3.zero;
    public Quaternion startrot;
    public Vector3 holderpos;
    public Quaternion holderrot;
    public GameObject destroyeffect;
    /// <summary>
    /// Seconds since PlayerMove, advanced by Timer and wrapped from 80 to 0; its value when a
    /// levelend is crossed picks the phase.
    /// </summary>
    public int time;
    /// <summary>
    /// n0, n1 and n2 count levelend crossings within a phase; each phase change happens on the
    /// second crossing, so the first piece of a new time window still plays under the old rules.
    /// </summary>
    public int n1;
    public int n2;
    public int n0;

    /// <summary>
    /// Each Instantiate overwrites the matching field, so only the newest piece per phase is held
    /// here.
    /// </summary>
    public GameObject clone;
    public GameObject clone1;
    public GameObject clone2;
    public GameObject clone3;

    public bool track;
    public bool test;
    /// <summary>
    /// Jump request set by SwipeLeft and consumed only when the controller is grounded and not in
    /// water.
    /// </summary>
    public bool jumped;
    public CapsuleCollider capsuleCollider;

    /// <summary>
    /// Hint flags raised for one second by swipe triggers and drawn by OnGUI.
    /// </summary>
    public bool swipeup;
    public bool swipe;
    public bool swipedown;
    public Texture swipup;
    public Texture swipdown;
    public Texture swipleft;
    public Texture swipright;

    public void Start()
    {
        rotobject=GameObject.Find("Cylinder");
        tempspeed=(int) this.speed;
        animation.CrossFade("fa");
        // Poses are cached before anything moves so the restart coroutines and the phase logic can
        // put objects back.
        campos=maincam.transform.position;
        camrot=maincam.transform.rotation;
        holderpos=holder.transform.position;
        holderrot=holder.transform.rotation;
        playerpos=transform.position;
        tpos=targetobj.transform.position;
        trot=targetobj.transform.rotation;
        startrot=transform.rotation;
    }

    public void FixedUpdate()
    {
       
        // Time.deltaTime inside FixedUpdate gives the fixed step, so the holder advances speed
        // units per second along its own z axis.
        if(holdermove==true){
            holder.transform.Translate(0,0,speed * Time.deltaTime);
            rotobject.transform.Rotate(0,-4*Time.deltaTime,0);
        }
                                   


        // Fetched again every step, so the field always refers to this object's
        // CharacterController.
        controller = GetComponent (typeof(CharacterController)) as CharacterController;
        if(controller.isGrounded) {

            // Horizontal motion is zeroed on the ground, so TransformDirection and the speed
            // factor leave it at zero; only the y component ever carries movement through
            // controller.Move.
            moveDirection = new Vector3(0,0,0);
            moveDirection = transform.TransformDirection(moveDirection);
            moveDirection *= speed;

            if (water==false){
                if(Input.GetButton("Jump")) moveDirection.y = jumpSpeed;

                // The run animation is queued to resume once the jump clip ends.
                if( jumped==true ){
                    jumped=false;
                    animation.CrossFade("Robot_jump");                    
                    moveDirection.y = jumpSpeed;
                    animation.CrossFadeQueued("Robot_run");
                }
            }
        }

      
        // controller.Move runs only in the two branches below, so in water the character moves
        // only by Translate with the horizontal axis, 12 units per second at full input.
        if(water==true){
            // if zone is full of water
            animation.CrossFade("water");
            gravity=20;
            transform.rotation=startrot;
            moveDirection.y -= gravity * Time.deltaTime;
            capsuleCollider = GetComponent("CapsuleCollider") as CapsuleCollider;
            // Change the height and center of the capsule collider to fit the character's height better
            capsuleCollider.height=0.5f;
            Vector3 f = capsuleCollider.center;
                f.y=0.3f;
            capsuleCollider.center=f;
            // Capsule and controller get the same 0.5 height and 0.3 centre so they stay matched;
            // InreaseControllerHeight restores both.
            controller.height=0.5f;
            Vector3 fdo = controller.center;
                fdo.y=0.3f;
            controller.center=fdo;
            transform.Translate(Input.GetAxis("Horizontal") * 12 * Time.deltaTime, 0,0);
                
        }
        // Run animation speed scales with movement speed: speed 6 plays at 0.3, speed 30 at 1.5.
        if(inair==false && water==false){
            // standard spped of animation and movement
            animation["Robot_run"].speed=speed/20;
            gravity=20;
            transform.rotation=startrot;
            moveDirection.y -= gravity * Time.deltaTime;
            controller.Move(moveDirection * Time.deltaTime);

        }

        // While flying, x is clamped to the band 3.6 to 6.6 and y is pinned to the start height
        // every step, so tilt steering can't leave that band.
        if(inair==true){
               // to restict player axis x
                if(this.transform.position.x>=6.6f){
                    Vector3 f = transform.position;
                    f.x=6.6f;
                    transform.position=f;
                }
                if(this.transform.position.x<=3.6f){

                    Vector3 fg = transform.position;
                    fg.x=3.6f;
                    transform.position=fg;
                }
                    
            Vector3 fh = transform.position;
            fh.y=playerpos.y;
            transform.position=fh;
                
            // Device tilt moves sideways at up to 12 units per second; gravity is zero here, so
            // vertical speed keeps whatever value it had.
            transform.Translate(Input.acceleration.x * 12 * Time.deltaTime, 0,0);
            gravity=0;
            moveDirection.y -= gravity * Time.deltaTime;
            controller.Move(moveDirection * Time.deltaTime);
        }

    }
    public void PlayerMove()
    {
         holder.gameObject.SendMessage("NotDead");
         speed=tempspeed;
                    animation.CrossFade("Robot_run");

         // animation and movement
         Debug.Log("ok");
         holdermove=true;
         // The earlier Timer is cancelled so that time counts one a second.
         CancelInvoke("Timer");
         // First tick comes after one second, then one per second.
         InvokeRepeating("Timer",1,1);
        
    }

    public void Timer ()
    {
        // waiting time in game    
        time+=1;
        // Wraps so time runs 0 to 79: a tick from 79 gives 80, which resets to 0, putting the next
        // levelend back in the water window.
        if(time >= 80)
            time = 0;
    }
    /// <summary>
    /// Runs as a coroutine; a swipe trigger suspends it for one second, and afterwards the
    /// remaining checks test other tags, so nothing else matches that collider.
    /// </summary>
    public IEnumerator OnTriggerEnter(Collider other)
    {
        // swap animation
        if(other.collider.tag=="swipe"){
            swipe=true;
            yield return new WaitForSeconds(1);
            swipe=false;
        }
        else if(other.collider.tag=="swipeup"){
            swipeup=true;
            yield return new WaitForSeconds(1);
            swipeup=false;  
        }
        else if(other.collider.tag=="swipedown"){
            swipedown=true;
            yield return new WaitForSeconds(1);
            swipedown=false;
        }
        // game logic
        if(other.collider.tag=="levelend" && track==false){
                track=true;
            if(time<=20){
                water=true;
                // Other phase counters are cleared so the running phase counts its crossings from
                // one.
                n0+=1;
                n1=0;
                n2=0;
                // On the second water crossing the target returns to its start pose and the holder
                // is told OnWater.
                if (n0==2){
                    targetobj.transform.position=tpos;
                    targetobj.transform.rotation=trot;
                    holder.gameObject.SendMessage("OnWater");
                }
                Debug.Log("starting");

               // Random.Range with ints excludes the top, so index 0, 1 or 2 is picked.
               int  newobj= Random.Range(0,3);
                // The piece is placed at the trigger parent's position minus 69 on world z with
                // the parent's rotation, then parented to the holder and tagged Finish for later
                // clean-up.
                clone = Instantiate(t1[newobj].gameObject,other.transform.parent.position-new Vector3(0,0,69),other.transform.parent.rotation) as GameObject;
                clone.transform.parent=holder.transform;
                    clone.gameObject.tag="Finish";
            }
            
            if(time>20 && time<=40){
                n1+=1;
               // Second running crossing leaves water; colliders regrow after one second, and the
               // target's yaw drops by 32 degrees as it moves to x 2.5, one unit further on z.
               if(n1==2){

                    holder.gameObject.SendMessage("SideAngle");        
                    water=false;
                    animation.CrossFade("Robot_run");
                    StartCoroutine(InreaseControllerHeight());
                                           
                    Vector3 tempang=targetobj.transform.eulerAngles;
                    tempang.y=targetobj.transform.eulerAngles.y-32;
                     targetobj.transform.eulerAngles=tempang;
                    targetobj.transform.position=new Vector3(2.5f,targetobj.transform.position.y,targetobj.transform.position.z+1);
                    
                }
                
                    int  newobj1= Random.Range(0,3);
                clone1 = Instantiate(t2[newobj1].gameObject,other.transform.parent.position-new Vector3(0,0,69),other.transform.parent.rotation) as GameObject;
                clone1.transform.parent=holder.transform;
                    clone1.gameObject.tag="Finish";
            }
            if(time>40 && time<=60){
                n2+=1;
                if(n2==2){
                    // Both checks run in turn: speed 26 becomes 31 and then 32, speed 20 becomes
                    // 25, and anything at 30 or more gains 1.
                    if(speed<30) speed+=5;
                     if(speed>=30){
                        speed+=1;
                    }
                    
                    // Setting inair below switches FixedUpdate to the tilt-steered, height-pinned
                    // branch.
                    for(int i=0;i<aireffect.Length;i++)
                    aireffect[i].gameObject.SetActive(true);
                    animation.CrossFade("Jump_to_fly");
                    animation.CrossFadeQueued("flying");
                    Vector3 fi = transform.position;
                    fi.y=playerpos.y;
                    transform.position=fi;
                    holder.gameObject.SendMessage("OnAir");                    
                    inair=true;
                    
                    Vector3 f = targetobj.transform.eulerAngles;
                    f.y=180;
                    targetobj.transform.eulerAngles=f;
                    
                    targetobj.transform.position=new Vector3(5.131518f,targetobj.transform.position.y,targetobj.transform.position.z);
                }

                // Cleared on every flying crossing so the landing phase counts its crossings from
                // zero.
                n1=0;
                    int  newobj2= Random.Range(0,3);
                clone2 = Instantiate(t3[newobj2].gameObject,other.transform.parent.position-new Vector3(0,0,69),other.transform.parent.rotation) as GameObject;
                clone2.transform.parent=holder.transform;
                    clone2.gameObject.tag="Finish";
                    
                    // Every flying crossing broadcasts the current speed as Damage to the object
                    // named AdsetupVer3.0 and all its children.
                    GameObject testobj=GameObject.Find("AdsetupVer3.0");
                    testobj.BroadcastMessage("Damage",speed);
          
            }
            if(time>60 && time<=80){
                // Cleared so the next water phase again needs two crossings before resetting the
                // target.
                n0=0;
                n1+=1;
                // Second landing crossing ends flight: x snaps back to the start lane and clearing
                // inair returns FixedUpdate to grounded movement.
                if(n1==2){
                    for(int i=0;i<aireffect.Length;i++)
                    aireffect[i].gameObject.SetActive(false);
                    animation.CrossFade("fly_landing");
                    animation.CrossFadeQueued("Robot_run");
                    Vector3 fj = transform.position;
                    fj.x=playerpos.x;
                    transform.position=fj;
                        holder.gameObject.SendMessage("SideAngle");
                    inair=false;   
                    
                    Vector3 f = targetobj.transform.eulerAngles;
                    f.y=targetobj.transform.eulerAngles.y-32;
                    targetobj.transform.eulerAngles=f;
                    targetobj.transform.position=new Vector3(2.5f,targetobj.transform.position.y,targetobj.transform.position.z);
                
                   
                }
                  // Landing pieces come from t2, the same pool as the running phase.
                  int  newobj3= Random.Range(0,3);
                clone3 = Instantiate(t2[newobj3].gameObject,other.transform.parent.position-new Vector3(0,0,69),other.transform.parent.rotation) as GameObject;
                clone3.transform.parent=holder.transform;
                    clone3.gameObject.tag="Finish";
         
        
            }
            
        }

        // Check only waits zero seconds and changes no state.
        if(other.collider.tag=="explosion")
            StartCoroutine(Check());


if(other.collider.tag=="coin"){
    scorehandler.gameObject.SendMessage("AddScore");
                     Destroy(other.gameObject);
                     Debug.Log("coins");
                     audio.clip=coinsound;
                     audio.Play();
            }
            if(other.collider.tag=="crate"){
                Destroy(other.gameObject);
            // The crate's position is still readable after Destroy because Unity removes the
            // object at the end of the frame.
            Instantiate(destroyeffect,other.gameObject.transform.position,other.gameObject.transform.rotation);
            StartCoroutine(Check());
            }
            if(other.collider.tag=="exit")
            other.transform.parent.SendMessage("Destroy");
        
    }

    public void OnTriggerExit(Collider other)
    {
        if(other.collider.tag=="levelend"){
            track=false;//to limit levelend call only 1 times
        }
        
        if(other.collider.tag=="explosion"){
            print("exit");
        }
       
        
    }

    public IEnumerator Check()
    {
        
        yield return new WaitForSeconds(0);
 }

    public void SwipeLeft()
    {
        jumped = true;
    }

    public void SwipeDown()
    {
        // Sliding is refused while flying; colliders shrink to 0.5 high and regrow after one
        // second.
        if(inair==false){
            animation.CrossFade("Robot_skid");
            animation.CrossFadeQueued("Robot_run");
            capsuleCollider = GetComponent("CapsuleCollider") as CapsuleCollider;
            // Change the height and center of the capsule collider to fit the character's height better
            capsuleCollider.height=0.5f;
            Vector3 f = capsuleCollider.center;
                f.y=0.3f;
            capsuleCollider.center=f;
            controller.height=0.5f;
            Vector3 fdo = controller.center;
                fdo.y=0.3f;
            controller.center=fdo;
        
            StartCoroutine(InreaseControllerHeight());
        }
    }
    
    /// <summary>
    /// Waits one second, then snaps the player to its whole start position and restores controller
    /// and capsule to 2.15 high with centre 1.03. Needs capsuleCollider already fetched by
    /// SwipeDown or the water branch of FixedUpdate.
    /// </summary>
    public IEnumerator InreaseControllerHeight(){
    yield return new WaitForSeconds(1);
            transform.position=playerpos;
            controller.height=2.15f;
            Vector3 f =controller.center;
             f.y=1.03f;
            controller.center=f;
            capsuleCollider.height=2.15f;
            Vector3 fg =capsuleCollider.center;
            fg.y=1.03f;
            capsuleCollider.center=fg;
    
    }

    public void ShowScore()
    {
        // Shows the high score first, then restarts.
        scorehandler.gameObject.SendMessage("ShowHighScore");
        scorehandler.gameObject.SendMessage("Restart");
    }
    /// <summary>
    /// Puts target, holder and player back to their start poses at once, then after one second
    /// clears flight, time, the phase counters and every Finish-tagged piece; water and speed are
    /// left as they are.
    /// </summary>
    public IEnumerator RestartPlayer()
    {
        
        targetobj.transform.position=tpos;
        targetobj.transform.rotation=trot;
        holder.transform.position=holderpos;
        holder.transform.rotation=holderrot;
        transform.position=playerpos;
            animation.CrossFade("fly_landing");
                    animation.CrossFadeQueued("robot_relax");

        yield return new WaitForSeconds(1);
        test=false;
        holder.gameObject.SendMessage("OnTunnel");
        inair=false;
        for(int i=0;i<aireffect.Length;i++)
            aireffect[i].gameObject.SetActive(false);
        time=0;
        GameObject[] clones=GameObject.FindGameObjectsWithTag("Finish");
        for(int i=0;i<clones.Length;i++)
            Destroy(clones[i].gameObject);

        n0=0;
        n1=0;
        n2=0;

        
    }
    /// <summary>
    /// Each Rect uses Screen.width/2 for both width and height, so hints are square: on 800x480 the
    /// rect is (400,120,400,400). For swipe, the left texture goes on the right half and the right
    /// texture on the left half.
    /// </summary>
    public void OnGUI(){
               if(swipeup==true){
            GUI.Label(new Rect(Screen.width/2, Screen.height/4, Screen.width/2, Screen.width/2),swipup);
        }
        if(swipedown==true){
            GUI.Label(new Rect(Screen.width/2, Screen.height/4, Screen.width/2, Screen.width/2),swipdown);
        }
        if(swipe==true){
            
            GUI.Label(new Rect(Screen.width-Screen.width/2, Screen.height/4, Screen.width/2, Screen.width/2),swipleft);
            
            GUI.Label(new Rect(0, Screen.height/4, Screen.width/2, Screen.width/2),swipright);
        }  
        
        }


    /// <summary>
    /// Same reset as RestartPlayer, except the player is placed 2 units above the start only after
    /// 0.6 seconds, and the Animation component is re-enabled before the landing clips are played
    /// again.
    /// </summary>
    public IEnumerator RestartPlayer1()
    {
        
        targetobj.transform.position=tpos;
        targetobj.transform.rotation=trot;
        holder.transform.position=holderpos;
        holder.transform.rotation=holderrot;
        yield return new WaitForSeconds(0.6f);
        Debug.Log("playerposition"+playerpos);
        transform.position=playerpos+new Vector3(0,2,0);
            animation.CrossFade("fly_landing");
                    animation.CrossFadeQueued("robot_relax");
                    animation.enabled=true;
        animation.CrossFade("fly_landing");
                    animation.CrossFadeQueued("robot_relax");

        yield return new WaitForSeconds(1);
        test=false;
        holder.gameObject.SendMessage("OnTunnel");
        inair=false;
        for(int i=0;i<aireffect.Length;i++)
            aireffect[i].gameObject.SetActive(false);
        time=0;
        GameObject[] clones=GameObject.FindGameObjectsWithTag("Finish");
        for(int i=0;i<clones.Length;i++)
            Destroy(clones[i].gameObject);

        n0=0;
        n1=0;
        n2=0;

        
    }
}
