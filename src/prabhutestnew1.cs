/*
 * Drives the player in a Unity runner: the character stays near its start point while FixedUpdate
 * moves the holder object, which carries the spawned track segments, along its local z axis.
 * PlayerMove starts a one-second Timer that cycles time from 0 to 119. On each levelend trigger
 * the range that time falls in picks the section type: tunnel, straight, air, landing, slide or
 * slide landing. The code then spawns a random prefab 69 units back along z, under holder, tagged
 * Finish. Hazard triggers call Check, which stops the run, and RestartPlayer or RestartPlayer1
 * restore the saved start state and delete every Finish segment.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class prabhutestnew1 : MonoBehaviour
{
	
	/// <summary>
	/// Set true when the robot is switched on during a straight section; this class only writes it.
	/// </summary>
	public bool robotchecking;
	/// <summary>
	/// Straight prefabs for straightno 6 and for the fixed pick in the last time range; indexes 0
	/// to 3 are used, so it needs at least four entries.
	/// </summary>
	public GameObject[] t55;
	/// <summary>
	/// Slide prefabs, picked with Random.Range(0, 5), so indexes 0 to 4 must exist.
	/// </summary>
	public GameObject[] t20;
	public GameObject robotmesh;
	public Material mat1;
	public Material mat2;
	/// <summary>
	/// Loaded from the PopUp preference in Start and wrapped back to 1 when the stored value is 26.
	/// </summary>
	public int popupno = 1;
	public AudioClip expaudio;
	public AudioClip jumpaudio;
	/// <summary>
	/// Grows by one each time air mode begins.
	/// </summary>
	public int tiltno = 0;
	public GameObject tilt;
	public Texture tiltTexture;
	public GameObject key;
	/// <summary>
	/// Counts air-section picks; on the second pick a key is spawned at s2 and the count returns to
	/// 0.
	/// </summary>
	public int keyno = 0;
	public GameObject gameplayaudio;
	public GameObject shieldobj;
	public Transform s1;
	public Transform s2;
	public GameObject shield;
	public GameObject robot;
	/// <summary>
	/// Keeps tunnelno fixed across consecutive tunnel spawns until a straight range clears it, so
	/// one tunnel stretch uses one prefab pool.
	/// </summary>
	public bool changetunnel;
	public int tunnelno = 0;
	/// <summary>
	/// Tunnel pools for tunnelno 1, 2 and 3 (t1 is pool 0); each is indexed 0 to 3.
	/// </summary>
	public GameObject[] t4;
	public GameObject[] t5;
	public GameObject[] t11;
	/// <summary>
	/// Keeps straightno fixed across one straight stretch, the same way changetunnel does for
	/// tunnels.
	/// </summary>
	public bool changestraight;
	public int straightno = 0;
	public GameObject[] t7;
	public GameObject[] t8;
	public GameObject[] t12;
	public GameObject[] t13;
	public GameObject[] t14;
	public bool changeair;
	public int airno = 0;
	/// <summary>
	/// Air pools for airno 1 and 2 (t3 is pool 0); each is indexed 0 to 2.
	/// </summary>
	public GameObject[] t9;
	public GameObject[] t10;
	public GameObject rotobject;
	/// <summary>
	/// Integer copy of speed taken in Start, so a speed of 6.5 is kept as 6; PlayerMove restores
	/// speed from it after Check has set speed to 0.
	/// </summary>
	public int tempspeed = 0;
	public AudioClip coinsound;
	public GameObject coineffect;
	public Vector3 campos;
	public Quaternion camrot;
	public GameObject scorehandler;
	/// <summary>
	/// Start position; air modes pin y to it, landings reset x to it, and the restart and skid code
	/// snap back to it.
	/// </summary>
	public Vector3 playerpos;
	/// <summary>
	/// Start transform of the camera target, restored on tunnel entry and on restart.
	/// </summary>
	public Vector3 tpos;
	public Quaternion trot;
	public GameObject objrot;
	/// <summary>
	/// With slide, selects which FixedUpdate branch runs: ground, air steering, or slide tilting.
	/// </summary>
	public bool inair;
	public GameObject targetobj;
	public GameObject maincam;
	public GameObject[] t1;
	public GameObject[] t2;
	public GameObject[] t3;
	public GameObject holder;
	/// <summary>
	/// Holder moves only after PlayerMove sets this.
	/// </summary>
	public bool holdermove;
	public CharacterController controller;
	/// <summary>
	/// Forward speed of holder in units per second; it also scales the run animation, and Good
	/// raises it up to 34.
	/// </summary>
	public float speed = 6.0f;
	public float jumpSpeed = 8.0f;
	public float gravity = 20.0f;
	/// <summary>
	/// Kept between steps so that vertical velocity builds up under gravity while the controller is
	/// not grounded.
	/// </summary>
	private Vector3 moveDirection = Vector3.zero ;
	public Quaternion startrot;
	public Vector3 holderpos;
	public Quaternion holderrot;
	public GameObject destroyeffect;
	public GameObject testobj;
	public bool slide;
	/// <summary>
	/// Seconds since PlayerMove, wrapping at 120; each 20-second band selects a section type on
	/// levelend.
	/// </summary>
	public int time = 0;
	/// <summary>
	/// n0 counts tunnel spawns, n1 straight and landing spawns, n2 air spawns and n4 slide spawns;
	/// each mode change fires only when its counter reaches exactly 2.
	/// </summary>
	public int n4 = 0;
	public int n1 = 0;
	public int n2 = 0;
	public int n0 = 0;
	public GameObject clone;
	public GameObject clone1;
	public GameObject clone2;
	public GameObject clone3;
	/// <summary>
	/// Set on the first levelend contact and cleared in OnTriggerExit, so one levelend collider
	/// spawns only one segment.
	/// </summary>
	public bool track;
	/// <summary>
	/// True after Check until a restart; it blocks repeated death handling and tilt steering.
	/// </summary>
	public bool test;
	/// <summary>
	/// Set by SwipeLeft and used up on the next grounded physics step.
	/// </summary>
	public bool jumped;
	public CapsuleCollider capsuleCollider;
	/// <summary>
	/// Each flag is held for one second after its trigger so OnGUI can draw the matching hint.
	/// </summary>
	public bool swipeup;
	public bool swipe;
	public bool swipedown;
	public Texture swipup;
	public Texture swipdown;
	public Texture swipleft;
	public Texture swipright;
	public virtual void  Start (){
		// Good later broadcasts the current speed to this object.
		testobj = GameObject.Find ("MironoAdsetupOct2014");
		ChangeMaterial ();
		// A stored value of 26 wraps back to 1 and is written back.
		popupno = PlayerPrefs.GetInt ("PopUp", popupno);
		if (PlayerPrefs.GetInt ("PopUp", popupno) == 26) {
			popupno = 1;
			PlayerPrefs.SetInt ("PopUp", popupno);
		}
		gameplayaudio = GameObject.Find ("GamePlayAudio");
		rotobject = GameObject.Find ("Cylinder");
		tempspeed = (int)speed;
		animation.CrossFade ("fa");
		// Start transforms saved here are what the restart coroutines put back.
		campos = maincam.transform.position;
		camrot = maincam.transform.rotation;
		holderpos = holder.transform.position;
		holderrot = holder.transform.rotation;
		playerpos = transform.position;
		tpos = targetobj.transform.position;
		trot = targetobj.transform.rotation;
		startrot = transform.rotation;
	}
	
	public virtual void  FixedUpdate (){
		if (holdermove == true) {
			// Holder moves forward in its own space; the cylinder turns 4 degrees per second.
			holder.transform.Translate (0, 0, speed * Time.deltaTime);
			rotobject.transform.Rotate (0, -4 * Time.deltaTime, 0);
		}
		controller = GetComponent ("CharacterController") as CharacterController;
		if (controller.isGrounded) {
			// The horizontal part stays zero because a zero vector stays zero when transformed and
			// scaled; forward motion comes only from holder.
			moveDirection = new Vector3 (0, 0, 0);
			moveDirection = transform.TransformDirection (moveDirection);
			moveDirection *= speed;
			if (Input.GetButton ("Jump")) {
				moveDirection.y = jumpSpeed;
			}
			// A queued swipe jump is applied only once the controller touches ground, then the run
			// clip is queued after the jump clip.
			if (jumped == true) {
				jumped = false;
				animation.CrossFade ("Robot_jump");
				moveDirection.y = jumpSpeed;
				animation.CrossFadeQueued ("Robot_run");
			}
		}
		if (inair == false) {
			// Run clip playback follows speed; speed 20 gives a rate of 1.0.
			animation ["Robot_run"].speed = speed / 20;
			// Normal gravity is 20, so a jump of 8 loses its upward speed after 0.4 seconds.
			gravity = 20;
			transform.rotation = startrot;
			moveDirection.y -= gravity * Time.deltaTime;
			controller.Move (moveDirection * Time.deltaTime);
		}
		if (inair == true && slide == false) {
			// Air steering keeps x between 3.6 and 6.6 and pins y to the start height each step.
			if (transform.position.x >= 6.6f) {
				transform.position = new Vector3 (6.6f, transform.position.y, transform.position.z);
			}
			if (transform.position.x <= 3.6f) {
				transform.position = new Vector3 (3.6f, transform.position.y, transform.position.z);
			}
			transform.position = new Vector3 (transform.position.x, playerpos.y, transform.position.z);
			if (test == false) {
				// Tilt steers at 12 units per second per unit of acceleration, but only while
				// alive; the horizontal axis adds up to 6.
				transform.Translate (Input.acceleration.x * 12 * Time.deltaTime, 0, 0);
			}
			transform.Translate (Input.GetAxis ("Horizontal") * 6 * Time.deltaTime, 0, 0);
			// With gravity 0, moveDirection.y keeps whatever value it had.
			gravity = 0;
			moveDirection.y -= gravity * Time.deltaTime;
			controller.Move (moveDirection * Time.deltaTime);
		}
		if (inair == true && slide == true) {
			// Tilt rolls holder rather than the player; acceleration x 0.3 gives roll -27, so
			// holder z becomes 27 degrees, and the roll is clamped at 50 either way.
			float roll = 0;
			roll += -Input.acceleration.x * 90;
			roll = Mathf.Clamp (roll, -50, 50);
			holder.gameObject.transform.localEulerAngles = new Vector3 (0, 0, -roll);
			gravity = 0;
			moveDirection.y -= gravity * Time.deltaTime;
			controller.Move (moveDirection * Time.deltaTime);
		}
	}
	
	public virtual void  PlayerMove (){
		// Tells holder the player is alive, restores the speed saved in tempspeed and starts the
		// run clip.
		holder.gameObject.SendMessage ("NotDead");
		speed = tempspeed;
		animation.CrossFade ("Robot_run");
		Debug.Log ("ok");
		holdermove = true;
		// Timer starts one second after the call and repeats every second; Check cancels it.
		InvokeRepeating ("Timer", 1, 1);
	}
	
	public virtual void  Timer (){
		// Example: time 119 becomes 120, so it resets to 0, which keeps time in 0 to 119.
		if ((time += 1) >= 120) {
			time = 0;
		}
	}
	
	/// <summary>
	/// Unity runs this as a coroutine; the swipe branches pause one second before clearing their
	/// flag.
	/// </summary>
	public  IEnumerator  OnTriggerEnter ( Collider  other  ){
		if (other.collider.tag == "last") {
			Check ();
		}
		if (other.collider.tag == "shield") {
			// Reading materials gives an array that must be assigned back; both slots get the
			// shield material, so the mesh needs at least two.
			var temp1 = robotmesh.gameObject.renderer.materials;
			temp1 [0] = mat2;
			temp1 [1] = mat2;
			robotmesh.gameObject.renderer.materials = temp1;
			Instantiate (coineffect, other.transform.position, other.transform.rotation);
			shield.gameObject.active = true;
			shield.gameObject.SendMessage ("ShieldOff");
		}
		if (other.collider.tag == "swipe") {
			// Turning off isTrigger stops the same hint collider from firing again.
			other.gameObject.collider.isTrigger = false;
			swipe = true;
			yield return new WaitForSeconds (1);
			swipe = false;
		}
		if (other.collider.tag == "swipeup") {
			other.gameObject.collider.isTrigger = false;
			swipeup = true;
			yield return new WaitForSeconds (1);
			swipeup = false;
		}
		if (other.collider.tag == "swipedown") {
			other.gameObject.collider.isTrigger = false;
			swipedown = true;
			yield return new WaitForSeconds (1);
			swipedown = false;
		}
		if (other.collider.tag == "levelend" && track == false) {
			track = true;
			// Time 0 to 20, tunnel. The first levelend only spawns a segment; the second (n0 == 2)
			// also switches audio, camera target and holder into tunnel mode.
			if (time <= 20) {
				changestraight = false;
				n0 += 1;
				n1 = 0;
				n2 = 0;
				if (n0 == 2) {
					Time.timeScale = 1;
					gameplayaudio.gameObject.SendMessage ("TunnelAudio");
					targetobj.transform.position = tpos;
					targetobj.transform.rotation = trot;
					holder.gameObject.SendMessage ("OnTunnel");
				}
				Debug.Log ("starting");
				if (changetunnel == false) {
					// Random.Range with ints excludes the upper bound, so tunnelno is 0 to 3.
					tunnelno = Random.Range (0, 4);
					changetunnel = true;
				}
				if (tunnelno == 0) {
					var rnd1 = Random.Range (0, 4);
					// The new segment goes 69 units behind the trigger's parent on world z and
					// becomes a child of holder, so it moves with the track; the Finish tag lets
					// restarts find and destroy it.
					clone = Instantiate (t1 [rnd1].gameObject, other.transform.parent.position - new Vector3 (0, 0, 69), other.transform.parent.rotation) as GameObject;
					clone.transform.parent = holder.transform;
					clone.gameObject.tag = "Finish";
				}
				if (tunnelno == 1) {
					var rnd2 = Random.Range (0, 4);
					clone = Instantiate (t4 [rnd2].gameObject, other.transform.parent.position - new Vector3 (0, 0, 69), other.transform.parent.rotation) as GameObject;
					clone.transform.parent = holder.transform;
					clone.gameObject.tag = "Finish";
				}
				if (tunnelno == 2) {
					var rnd3 = Random.Range (0, 4);
					clone = Instantiate (t5 [rnd3].gameObject, other.transform.parent.position - new Vector3 (0, 0, 69), other.transform.parent.rotation) as GameObject;
					clone.transform.parent = holder.transform;
					clone.gameObject.tag = "Finish";
				}
				if (tunnelno == 3) {
					var rnd4 = Random.Range (0, 4);
					clone = Instantiate (t11 [rnd4].gameObject, other.transform.parent.position - new Vector3 (0, 0, 69), other.transform.parent.rotation) as GameObject;
					clone.transform.parent = holder.transform;
					clone.gameObject.tag = "Finish";
				}
			}
			// Time 21 to 40, straight. On the second spawn a shield pickup is placed at s1, holder
			// turns to its side angle, and the camera target yaws by -32 and moves to x 2.5.
			if (time > 20 && time <= 40) {
				changetunnel = false;
				n1 += 1;
				if (n1 == 2) {
					gameplayaudio.gameObject.SendMessage ("SideAudio");
					var shieldclone = Instantiate (shieldobj, s1.position, s1.rotation) as GameObject;
					shieldclone.gameObject.transform.parent = holder.transform;
					holder.gameObject.SendMessage ("SideAngle");
					targetobj.transform.eulerAngles = new Vector3 (targetobj.transform.eulerAngles.x, targetobj.transform.eulerAngles.y - 32, targetobj.transform.eulerAngles.z);
					targetobj.transform.position = new Vector3 (2.5f, targetobj.transform.position.y, targetobj.transform.position.z + 1);
				}
				if (changestraight == false) {
					// straightno 0 to 6 selects t2, t7, t8, t12, t13, t14 or t55.
					straightno = Random.Range (0, 7);
					changestraight = true;
				}
				if (straightno == 0) {
					var rnd5 = Random.Range (0, 4);
					clone1 = Instantiate (t2 [rnd5].gameObject, other.transform.parent.position - new Vector3 (0, 0, 69), other.transform.parent.rotation) as GameObject;
					clone1.transform.parent = holder.transform;
					clone1.gameObject.tag = "Finish";
				}
				if (straightno == 1) {
					var rnd6 = Random.Range (0, 4);
					clone1 = Instantiate (t7 [rnd6].gameObject, other.transform.parent.position - new Vector3 (0, 0, 69), other.transform.parent.rotation) as GameObject;
					clone1.transform.parent = holder.transform;
					clone1.gameObject.tag = "Finish";
				}
				if (straightno == 2) {
					var rnd7 = Random.Range (0, 4);
					clone1 = Instantiate (t8 [rnd7].gameObject, other.transform.parent.position - new Vector3 (0, 0, 69), other.transform.parent.rotation) as GameObject;
					clone1.transform.parent = holder.transform;
					clone1.gameObject.tag = "Finish";
				}
				if (straightno == 3) {
					var rnd8 = Random.Range (0, 4);
					clone1 = Instantiate (t12 [rnd8].gameObject, other.transform.parent.position - new Vector3 (0, 0, 69), other.transform.parent.rotation) as GameObject;
					clone1.transform.parent = holder.transform;
					clone1.gameObject.tag = "Finish";
				}
				if (straightno == 4) {
					var rnd9 = Random.Range (0, 4);
					clone1 = Instantiate (t13 [rnd9].gameObject, other.transform.parent.position - new Vector3 (0, 0, 69), other.transform.parent.rotation) as GameObject;
					clone1.transform.parent = holder.transform;
					clone1.gameObject.tag = "Finish";
					// The robot is switched on only for pools 4 and 5, and only on the spawn that
					// switches modes.
					if (n1 == 2) {
						robot.gameObject.SetActive (true);
						robot.gameObject.SendMessage ("PlayAnim");
						robotchecking = true;
					}
				}
				if (straightno == 5) {
					if (n1 == 2) {
						robot.gameObject.SetActive (true);
						robot.gameObject.SendMessage ("PlayAnim");
						robotchecking = true;
					}
					var rnd10 = Random.Range (0, 4);
					clone1 = Instantiate (t14 [rnd10].gameObject, other.transform.parent.position - new Vector3 (0, 0, 69), other.transform.parent.rotation) as GameObject;
					clone1.transform.parent = holder.transform;
					clone1.gameObject.tag = "Finish";
				}
				if (straightno == 6) {
					var rnd11 = Random.Range (0, 4);
					clone1 = Instantiate (t55 [rnd11].gameObject, other.transform.parent.position - new Vector3 (0, 0, 69), other.transform.parent.rotation) as GameObject;
					clone1.transform.parent = holder.transform;
					clone1.gameObject.tag = "Finish";
				}
			}
			// Time 41 to 60, air. The second spawn speeds up via Good, plays the takeoff clips,
			// pins height and sets inair so FixedUpdate stops gravity.
			if (time > 40 && time <= 60) {
				changestraight = false;
				n2 += 1;
				if (n2 == 2) {
					tilt.gameObject.active = true;
					Good ();
					gameplayaudio.gameObject.SendMessage ("AirAudio");
					animation.CrossFade ("Jump_to_fly");
					animation.CrossFadeQueued ("flying");
					transform.position = new Vector3 (transform.position.x, playerpos.y, transform.position.z);
					holder.gameObject.SendMessage ("OnAir");
					inair = true;
					targetobj.transform.eulerAngles = new Vector3 (targetobj.transform.eulerAngles.x, 180, targetobj.transform.eulerAngles.z);
					targetobj.transform.position = new Vector3 (5.131518f, targetobj.transform.position.y, targetobj.transform.position.z);
					tiltno = tiltno + 1;
				}
				// Clearing n1 lets the next landing range count its own switch spawn.
				n1 = 0;
				if (changeair == false) {
					keyno = keyno + 1;
					// Example: the first air stretch leaves keyno at 1 with no key; the second
					// reaches 2, spawns the key and resets.
					if (keyno == 2) {
						var keyclone = Instantiate (key, s2.position, s2.rotation) as GameObject;
						keyclone.transform.parent = holder.transform;
						keyno = 0;
					}
					airno = Random.Range (0, 3);
					changeair = true;
				}
				if (airno == 0) {
					var rnd12 = Random.Range (0, 3);
					var airclone = Instantiate (t3 [rnd12].gameObject, other.transform.parent.position - new Vector3 (0, 0, 69), other.transform.parent.rotation) as GameObject;
					airclone.transform.parent = holder.transform;
					airclone.gameObject.tag = "Finish";
				}
				if (airno == 1) {
					var rnd13 = Random.Range (0, 3);
					var airclone = Instantiate (t9 [rnd13].gameObject, other.transform.parent.position - new Vector3 (0, 0, 69), other.transform.parent.rotation) as GameObject;
					airclone.transform.parent = holder.transform;
					airclone.gameObject.tag = "Finish";
				}
				if (airno == 2) {
					var rnd14 = Random.Range (0, 3);
					var airclone = Instantiate (t10 [rnd14].gameObject, other.transform.parent.position - new Vector3 (0, 0, 69), other.transform.parent.rotation) as GameObject;
					airclone.transform.parent = holder.transform;
					airclone.gameObject.tag = "Finish";
				}
				// Leaving the straight section sends the robot back and hides it.
				if (robot.gameObject.active == true) {
					robot.gameObject.SendMessage ("MoveBack");
					robot.gameObject.active = false;
				}
			}
			// Time 61 to 80, landing. The second spawn returns to running, resets x and clears
			// inair; n0 is reset so the next cycle's tunnel switch can fire again.
			if (time > 60 && time <= 80) {
				changeair = false;
				n0 = 0;
				n1 += 1;
				if (n1 == 2) {
					animation.CrossFade ("fly_landing");
					animation.CrossFadeQueued ("Robot_run");
					gameplayaudio.gameObject.SendMessage ("SideAudio");
					transform.position = new Vector3 (playerpos.x, transform.position.y, transform.position.z);
					holder.gameObject.SendMessage ("SideAngle");
					inair = false;
					targetobj.transform.eulerAngles = new Vector3 (targetobj.transform.eulerAngles.x, targetobj.transform.eulerAngles.y - 32, targetobj.transform.eulerAngles.z);
					targetobj.transform.position = new Vector3 (2.5f, targetobj.transform.position.y, targetobj.transform.position.z);
				}
				if (changestraight == false) {
					// Only the first three straight pools are used here, each indexed 0 to 2.
					straightno = Random.Range (0, 3);
					changestraight = true;
				}
				if (straightno == 0) {
					var rnd15 = Random.Range (0, 3);
					clone1 = Instantiate (t2 [rnd15].gameObject, other.transform.parent.position - new Vector3 (0, 0, 69), other.transform.parent.rotation) as GameObject;
					clone1.transform.parent = holder.transform;
					clone1.gameObject.tag = "Finish";
				}
				if (straightno == 1) {
					var rnd16 = Random.Range (0, 3);
					clone1 = Instantiate (t7 [rnd16].gameObject, other.transform.parent.position - new Vector3 (0, 0, 69), other.transform.parent.rotation) as GameObject;
					clone1.transform.parent = holder.transform;
					clone1.gameObject.tag = "Finish";
				}
				if (straightno == 2) {
					var rnd17 = Random.Range (0, 3);
					clone1 = Instantiate (t8 [rnd17].gameObject, other.transform.parent.position - new Vector3 (0, 0, 69), other.transform.parent.rotation) as GameObject;
					clone1.transform.parent = holder.transform;
					clone1.gameObject.tag = "Finish";
				}
			}
			// Time 81 to 100, slide. The second spawn sets inair and slide, so FixedUpdate tilts
			// holder instead of steering the player.
			if (time > 80 && time <= 100) {
				changestraight = false;
				n4 = n4 + 1;
				if (n4 == 2) {
					tilt.gameObject.active = true;
					transform.position = new Vector3 (transform.position.x, playerpos.y, transform.position.z);
					inair = true;
					gravity = 0;
					slide = true;
					animation.CrossFade ("water");
					n1 = 0;
					targetobj.transform.eulerAngles = new Vector3 (targetobj.transform.eulerAngles.x, 180, targetobj.transform.eulerAngles.z);
					targetobj.transform.position = new Vector3 (5.131518f, targetobj.transform.position.y, targetobj.transform.position.z);
					holder.gameObject.SendMessage ("OnSlide");
				}
				var rnd18 = Random.Range (0, 5);
				var slideclone = Instantiate (t20 [rnd18].gameObject, other.transform.parent.position - new Vector3 (0, 0, 69), other.transform.parent.rotation) as GameObject;
				slideclone.transform.parent = holder.transform;
				slideclone.gameObject.tag = "Finish";
			}
			if (time > 100 && time <= 120) {
				// Time 101 to 119, slide landing. holder's rotation is restored to undo the slide
				// roll before running resumes.
				changeair = false;
				n0 = 0;
				n4 = 0;
				n1 += 1;
				if (n1 == 2) {
					holder.gameObject.transform.rotation = holderrot;
					slide = false;
					animation.CrossFade ("fly_landing");
					animation.CrossFadeQueued ("Robot_run");
					gameplayaudio.gameObject.SendMessage ("SideAudio");
					transform.position = new Vector3 (playerpos.x, transform.position.y, transform.position.z);
					transform.position = new Vector3 (transform.position.x, playerpos.y, transform.position.z);
					holder.gameObject.SendMessage ("SideAngle");
					inair = false;
					targetobj.transform.eulerAngles = new Vector3 (targetobj.transform.eulerAngles.x, targetobj.transform.eulerAngles.y - 32, targetobj.transform.eulerAngles.z);
					targetobj.transform.position = new Vector3 (2.5f, targetobj.transform.position.y, targetobj.transform.position.z);
				}
				if (changestraight == false) {
					// straightno is fixed at 3 here, and in this range 3 means the t55 pool, not
					// t12 as in the earlier straight range.
					straightno = 3;
					changestraight = true;
				}
				if (straightno == 0) {
					var rnd19 = Random.Range (0, 3);
					clone1 = Instantiate (t2 [rnd19].gameObject, other.transform.parent.position - new Vector3 (0, 0, 69), other.transform.parent.rotation) as GameObject;
					clone1.transform.parent = holder.transform;
					clone1.gameObject.tag = "Finish";
				}
				if (straightno == 1) {
					var rnd20 = Random.Range (0, 3);
					clone1 = Instantiate (t7 [rnd20].gameObject, other.transform.parent.position - new Vector3 (0, 0, 69), other.transform.parent.rotation) as GameObject;
					clone1.transform.parent = holder.transform;
					clone1.gameObject.tag = "Finish";
				}
				if (straightno == 2) {
					var rnd21 = Random.Range (0, 3);
					clone1 = Instantiate (t8 [rnd21].gameObject, other.transform.parent.position - new Vector3 (0, 0, 69), other.transform.parent.rotation) as GameObject;
					clone1.transform.parent = holder.transform;
					clone1.gameObject.tag = "Finish";
				}
				if (straightno == 3) {
					var rnd22 = Random.Range (0, 4);
					clone1 = Instantiate (t55 [rnd22].gameObject, other.transform.parent.position - new Vector3 (0, 0, 69), other.transform.parent.rotation) as GameObject;
					clone1.transform.parent = holder.transform;
					clone1.gameObject.tag = "Finish";
				}
			}
		}
		// Hitting one missile removes every missile in the scene and hides the robot after the
		// death check.
		if (other.collider.tag == "missile") {
			Check ();
			Destroy (other.gameObject);
			var clones = GameObject.FindGameObjectsWithTag ("missile");
			foreach (GameObject missileclone in clones) {
				Destroy (missileclone.gameObject);
			}
			robot.gameObject.active = false;
		}
		if (other.collider.tag == "explosion") {
			Destroy (other.gameObject);
			Check ();
		}
		if (other.collider.tag == "coin") {
			// Coin pickup: effect, score message, removal and coin sound.
			Instantiate (coineffect, other.transform.position, other.transform.rotation);
			scorehandler.gameObject.SendMessage ("AddScore");
			Destroy (other.gameObject);
			Debug.Log ("coins");
			audio.clip = coinsound;
			audio.Play ();
		}
		if (other.collider.tag == "wall") {
			// The wall's parent object is destroyed before the death check.
			Destroy (other.transform.parent.gameObject);
			Check ();
		}
		if (other.collider.tag == "crate") {
			Check ();
		}
		if (other.collider.tag == "exit") {
			// The trigger's parent receives a Destroy message rather than being destroyed here.
			other.transform.parent.SendMessage ("Destroy");
		}
	}
	
	public virtual void  OnTriggerExit ( Collider  other  ){
		// Passing through a breath pickup adds a life.
		if (other.collider.tag == "breath") {
			Destroy (other.gameObject);
			scorehandler.gameObject.SendMessage ("AddLife");
		}
		if (other.collider.tag == "levelend") {
			// Leaving the levelend collider re-arms the spawn guard in OnTriggerEnter.
			track = false;
		}
		if (other.collider.tag == "explosion") {
			print ("exit");
		}
	}
	
	public virtual void  Check (){
		// Holder is told on every hit, but the rest runs only on the first hit while test is
		// false.
		holder.gameObject.SendMessage ("DeadCheck");
		if (test == false) {
			if (robot.gameObject.active == true) {
				robot.gameObject.active = false;
			}
			audio.clip = expaudio;
			audio.Play ();
			gameplayaudio.audio.enabled = false;
			animation.CrossFade ("robot_relax");
			test = true;
			// Cancelling Timer freezes time, and speed 0 stops holder, until PlayerMove runs
			// again.
			CancelInvoke ("Timer");
			speed = 0;
			scorehandler.gameObject.SendMessage ("SaveMe");
		}
	}
	
	public virtual void  SwipeLeft (){
		// The jump itself waits for the next grounded FixedUpdate.
		PlayJumpAudio ();
		jumped = true;
	}
	
	public virtual void  SwipeDown (){
		// A skid is allowed only on the ground; both colliders shrink to height 0.5 with centre
		// 0.3 for one second.
		if (inair == false) {
			PlayJumpAudio ();
			animation.CrossFade ("Robot_skid");
			animation.CrossFadeQueued ("Robot_run");
			capsuleCollider = GetComponent ("CapsuleCollider") as CapsuleCollider;
			capsuleCollider.height=0.5f;
			capsuleCollider.center = new Vector3 (capsuleCollider.center.x, 0.3f, capsuleCollider.center.z);
			controller.height=0.5f;
			controller.center = new Vector3 (controller.center.x, 0.3f, controller.center.z);
			StartCoroutine (InreaseControllerHeight ());
		}
	}
	
	public  IEnumerator  InreaseControllerHeight (){
		yield return new WaitForSeconds (1);
		// After the skid the player snaps back to the start position and both colliders return to
		// height 2.15 with centre 1.03.
		transform.position = playerpos;
		controller.height=2.15f;
		controller.center = new Vector3 (controller.center.x, 1.03f, controller.center.z);
		capsuleCollider.height=2.15f;
		capsuleCollider.center = new Vector3 (capsuleCollider.center.x, 1.03f, capsuleCollider.center.z);
	}
	
	public virtual void  ShowScore (){
		// Asks the score handler to show the high score and then restart.
		scorehandler.gameObject.SendMessage ("ShowHighScore");
		scorehandler.gameObject.SendMessage ("Restart");
	}
	
	public IEnumerator RestartPlayer(){
	// Saved transforms are restored at once. test stays true for one more second, so hits during
	// that time do not count. Timer and speed are not restarted here; PlayerMove does both.
	targetobj.transform.position = tpos;
	targetobj.transform.rotation = trot;
	holder.transform.position = holderpos;
	holder.transform.rotation = holderrot;
	slide = false;
	transform.position = playerpos;
	animation.CrossFade ("fly_landing");
	animation.CrossFadeQueued ("robot_relax");
	
		ChangeMaterial ();
		yield return new WaitForSeconds (1);
		test = false;
		// Resetting materials removes the shield look set in OnTriggerEnter.
		ChangeMaterial ();
		holder.gameObject.SendMessage ("OnTunnel");
		inair = false;
		time = 0;
		// Every spawned segment carries the Finish tag, so this clears the whole track.
		var clones = GameObject.FindGameObjectsWithTag ("Finish");
		foreach (GameObject clone1 in clones)
		{
		Destroy (clone1.gameObject);
		}
		n0 = 0;
		n1 = 0;
		n2 = 0;
		n4 = 0;
		
	}
	
	
	
	public virtual void  OnGUI (){
		if (swipeup == true) {
			// Each hint texture is drawn in a square half the screen width wide, a quarter of the
			// way down.
			GUI.Label (new Rect (Screen.width / 2, Screen.height / 4, Screen.width / 2, Screen.width / 2), swipup);
		}
		if (swipedown == true) {
			GUI.Label (new Rect (Screen.width / 2, Screen.height / 4, Screen.width / 2, Screen.width / 2), swipdown);
		}
		if (swipe == true) {
			// The swipe hint shows the left texture on the right half and the right texture on the
			// left half.
			GUI.Label (new Rect (Screen.width - Screen.width / 2, Screen.height / 4, Screen.width / 2, Screen.width / 2), swipleft);
			GUI.Label (new Rect (0, Screen.height / 4, Screen.width / 2, Screen.width / 2), swipright);
		}
	}
	
	public IEnumerator RestartPlayer1(){
	// Differs from RestartPlayer: it waits 0.6 seconds before placing the player 2 units above the
	// start point, re-enables the Animation component, and leaves the materials unchanged.
	targetobj.transform.position = tpos;
	targetobj.transform.rotation = trot;
		holder.transform.position = holderpos;
	holder.transform.rotation = holderrot;
	slide = false;
	yield return new WaitForSeconds (0.6f);
	Debug.Log ("playerposition" + playerpos);
		transform.position = playerpos + new Vector3 (0, 2, 0);
		animation.CrossFade ("fly_landing");
		animation.CrossFadeQueued ("robot_relax");
	
		
		animation.enabled = true;
		animation.CrossFade ("fly_landing");
		animation.CrossFadeQueued ("robot_relax");
		yield return new WaitForSeconds (1);
		// test clears one second after the landing clips start, and only then can hits count
		// again.
		test = false;
		holder.gameObject.SendMessage ("OnTunnel");
		inair = false;
		time = 0;
		var clones = GameObject.FindGameObjectsWithTag ("Finish");
		foreach (GameObject clone1 in clones)
		{
		Destroy (clone1.gameObject);
		}
	n0 = 0;
		n1 = 0;
		n2 = 0;
		n4 = 0;
		
	}
	
	
	public  IEnumerator  LivesCheck ( bool   livecheck   ){
		// Stores 34, the same value Good uses as the speed cap.
		PlayerPrefs.SetInt ("TotalSpeed", 34);
		yield return new WaitForSeconds (0);
	}
	
	public virtual void  PlayJumpAudio (){
		audio.clip = jumpaudio;
		audio.Play ();
	}
	
	public virtual void  ChangeMaterial (){
		// Both material slots go back to mat1; the array must be assigned back for the change to
		// apply.
		var arr = robotmesh.gameObject.renderer.materials;
			arr [0] = mat1;
			arr [1] = mat1;
			robotmesh.gameObject.renderer.materials = arr;
	}
	
	public virtual void  Good (){
		// Example: speed 28 becomes 30 and 30 becomes 31. Speed 34 becomes 35 and is then clamped
		// to 34.
		if (speed < 30) {
			speed += 2;
		}
		if (speed >= 30) {
			speed += 1;
		}
		if (speed >= 34) {
			speed = 34;
		}
		// The new speed goes to every script on testobj and its children through a Damage message.
		testobj.gameObject.BroadcastMessage ("Damage", speed);
	}
}
