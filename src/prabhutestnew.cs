/*
 * Runs an endless-runner player: each physics step moves a holder object forward at speed and
 * drives the CharacterController on the ground or in a flying mode, while trigger contacts score,
 * stop the run or build track. Start caches the starting poses of the player, camera, holder and
 * target object, and RestartPlayer and RestartPlayer1 put them back. PlayerMove starts a
 * once-a-second Timer whose count, 0 to 79, picks one of four 20-second bands. Each levelend
 * contact then spawns a segment from that band's prefab pools and sometimes switches between
 * ground and air mode. Missile, explosion and crate contacts call Check, which stops the run until
 * a restart clears test.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.Serialization;

[System.Serializable]
public class prabhutestnew : MonoBehaviour
{

	public GameObject robotmesh;
	public Material mat1;
	public Material mat2;
	/// <summary>
	/// Loaded from the PopUp preference in Start and wrapped back to 1 when the stored value
	/// reaches 26.
	/// </summary>
	public int popupno = 1;
	public AudioClip expaudio;
	public AudioClip jumpaudio;
	/// <summary>
	/// Raised by one each time air mode begins in the 41 to 60 band.
	/// </summary>
	public int tiltno;
	public bool tilt;
	public Texture tiltTexture;
	public GameObject key;
	/// <summary>
	/// Counts air-pool picks; on every second pick a key object is spawned and the count returns to
	/// 0.
	/// </summary>
	public int keyno;

	public GameObject gameplayaudio;
	public GameObject shieldobj;
	public Transform s1 ;   
	public Transform s2 ;   
	public GameObject shield;
	public GameObject robot;
	/// <summary>
	/// While true, tunnelno keeps its value, so every segment in the same 0 to 20 band comes from
	/// one pool; the 21 to 40 band clears it so the next cycle picks again.
	/// </summary>
	public bool changetunnel;
	public int tunnelno ;
	public GameObject[] t4 ; 
	public GameObject[] t5 ; 
	public GameObject[] t11 ; 
	public bool changestraight;
	public int straightno;
	public GameObject[] t7 ; 
	public GameObject[] t8;
	public GameObject[] t12 ; 
	public GameObject[] t13 ; 
	public GameObject[] t14 ; 
	public bool changeair;
	public int airno;
	public GameObject[] t9 ; 
	public GameObject[] t10 ;
	public GameObject  rotobject;
	/// <summary>
	/// Integer copy of speed from Start, used by PlayerMove to restore speed after Check sets it to
	/// 0; a fractional speed is cut down, so 6.5 comes back as 6.
	/// </summary>
	public int  tempspeed;
	public AudioClip coinsound;

	public GameObject coineffect;
	public Vector3 campos;
	public Quaternion camrot;
	public GameObject scorehandler;

	/// <summary>
	/// Starting position of the player: its y pins the height in air mode, and restarts and the
	/// slide recovery return to it.
	/// </summary>
	public Vector3 playerpos ;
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
	public bool holdermove;
	public CharacterController controller ;
	public float speed = 6.0f;
	public float jumpSpeed = 8.0f;
	public float gravity = 20.0f;
	private Vector3 moveDirection = Vector3.zero;
	public Quaternion startrot;
	public Vector3 holderpos;
	public Quaternion holderrot;
	public GameObject destroyeffect;
	public GameObject testobj;
	/// <summary>
	/// Seconds counted by Timer, 0 to 79; the levelend handler reads it to pick a band.
	/// </summary>
	public int time;
	/// <summary>
	/// Counts levelend contacts within a band, along with n0 and n2; a band's transition runs only
	/// when its counter reaches exactly 2, so it happens once per band.
	/// </summary>
	public int n1;
	public int n2;
	public int n0;
	public GameObject clone;
	public GameObject clone1;
	public GameObject clone2;
	public GameObject clone3;
	/// <summary>
	/// Latch so a levelend collider is handled once on entry; OnTriggerExit clears it.
	/// </summary>
	public bool track;
	/// <summary>
	/// Set by Check once the run has stopped, so a second hit does no more than send DeadCheck; it
	/// also turns off accelerometer steering in air mode.
	/// </summary>
	public bool test;
	/// <summary>
	/// Set by SwipeLeft and used up on the next grounded physics step, which starts the jump.
	/// </summary>
	public bool jumped;
	public CapsuleCollider capsuleCollider ;


	public bool swipeup;
	public bool swipe ;
	public bool swipedown ;
	public Texture swipup ;
	public Texture swipdown;
	public Texture swipleft ;
	public Texture swipright;
//======================================================================================
	public void Start ()    
	{
		testobj = GameObject.Find("MironoAdsetupOct2014");
		ChangeMaterial();

		// The current field value is the default when no PopUp preference is stored yet.
		popupno =PlayerPrefs.GetInt ("PopUp", popupno);

		// A stored value of 26 is written back as 1, so the saved count cycles through 1 to 25.
		if (PlayerPrefs.GetInt ("PopUp", popupno) == 26) {
			popupno = 1;
			PlayerPrefs.SetInt ("PopUp", popupno);

		}

		gameplayaudio = GameObject.Find ("GamePlayAudio");
		rotobject = GameObject.Find ("Cylinder");
		// Cast to int cuts off any fraction of the inspector speed.
		tempspeed = (int)speed;

		animation.CrossFade ("fa");
		// These cached poses are the reset points used by the levelend tunnel transition and by
		// both restart coroutines.
		campos = maincam.transform.position;
		camrot  = maincam.transform.rotation;
		holderpos = holder.transform.position;
		holderrot = holder.transform.rotation;
		playerpos =  transform.position;
		tpos = targetobj.transform.position;
		trot = targetobj.transform.rotation;
		startrot = transform.rotation; 
		
	}


	//=========================================
	public void FixedUpdate () 
	{
		
		
		// The holder moves along its own z axis at speed units per second, and the cylinder turns
		// at 4 degrees per second; at speed 0 after Check the holder stands still.
		if (holdermove == true) {
			holder.transform.Translate (0, 0, speed * Time.deltaTime);   
			rotobject.transform.Rotate (0, -4 * Time.deltaTime, 0);
		}
		// Fetched again every step; SwipeDown also uses this field, so it relies on at least one
		// FixedUpdate having run.
		controller = GetComponent(typeof(CharacterController)) as CharacterController ;

		if (controller.isGrounded) {

			// Forward motion is zeroed on the ground, so multiplying by speed still gives zero;
			// only the y part set below moves the player, and the holder supplies forward travel.
			moveDirection = new Vector3 (0, 0, 0);
			moveDirection = transform.TransformDirection (moveDirection);
			moveDirection *= speed;

			if (Input.GetButton ("Jump"))
				moveDirection.y = jumpSpeed;
			// A swipe jump starts the jump animation and queues the run animation to follow it.
			if (jumped == true) {
				jumped = false;
				animation.CrossFade ("Robot_jump");
				moveDirection.y = jumpSpeed;
				animation.CrossFadeQueued ("Robot_run");

			}
		}
		// Ground mode: vertical speed falls by 20 units per second each second and builds up
		// across airborne steps until the controller is grounded again and the vector is zeroed.
		if (!inair) {
			// Run animation speed follows movement speed, for example 6 / 20 = 0.3 and the cap of
			// 34 / 20 = 1.7.
			animation["Robot_run"].speed = speed / 20;
			gravity = 20;
			// Any tilt left over from air mode is undone by snapping back to the starting
			// rotation.
			transform.rotation = startrot;
			moveDirection.y -= gravity * Time.deltaTime;
			controller.Move (moveDirection * Time.deltaTime);
		
		}
		
		// Air mode: x is held between 3.6 and 6.6 and y is pinned to the starting height. Because
		// the clamp runs before this step's steering, a step that goes past a bound is pulled back
		// on the next step.
		if (inair == true) {
			if (transform.position.x >= 6.6f) {
				transform.position =  new Vector3(6.6f,transform.position.y,transform.position.z);
			}
			if (transform.position.x <= 3.6f) {
				transform.position =  new Vector3(3.6f,transform.position.y,transform.position.z);
			}
			transform.position = new Vector3 (transform.position.x, playerpos.y, transform.position.z);
			// Accelerometer tilt moves 12 units per second per unit of tilt, but not after Check
			// has set test.
			if(!test)
			transform.Translate (Input.acceleration.x * 12 * Time.deltaTime , 0, 0);
			
			// Keyboard or gamepad steering moves up to 6 units per second.
			transform.Translate (Input.GetAxis("Horizontal")*6* Time.deltaTime, 0, 0);
			// Gravity is 0 in air mode, so the y part of moveDirection stays as it was when flight
			// began.
			gravity = 0;
			moveDirection.y -= gravity * Time.deltaTime;
			controller.Move (moveDirection * Time.deltaTime);
		}
	}
	//=====================================
	public void PlayerMove ()
		
	{
		// Restores the speed that Check set to 0 and starts Timer after 1 second, repeating every
		// second.
		holder.gameObject.SendMessage ("NotDead");
		speed = tempspeed;
		animation.CrossFade ("Robot_run");
		Debug.Log ("ok");
		holdermove = true;
		 InvokeRepeating ("Timer", 1, 1);
	}
	//==========================================
	public void Timer ()
	{
		// The count is raised before the compare, so 79 becomes 80 and is reset to 0 at once; time
		// therefore runs 0 to 79, an 80-second cycle.
		if ((time+=1) >= 80)
			time =0;
	}
	//============================================
	public IEnumerator OnTriggerEnter (Collider other)
	{
		if (other.collider.tag == "shield") {
			// renderer.materials returns an array copy, so both slots are swapped there and the
			// array is assigned back; the renderer needs at least two materials.
			Material[] mats = robotmesh.gameObject.renderer.materials;
			mats [0] = mat2;
			mats [1] = mat2;
			
			
			robotmesh.gameObject.renderer.materials = mats;
			
			
			Instantiate (coineffect, other.transform.position, other.transform.rotation);
			shield.gameObject.active = true;
			shield.gameObject.SendMessage ("ShieldOff");
			
		}
		if (other.collider.tag == "swipe") {
			// The hint collider stops being a trigger, so it fires once, and the flag shows its
			// texture in OnGUI for 1 second.
			other.gameObject.collider.isTrigger = false;
			swipe = true;
			yield return new WaitForSeconds(1);
			swipe = false;
		}
		if (other.collider.tag == "swipeup") {
			other.gameObject.collider.isTrigger = false;
			swipeup = true;
			yield return new WaitForSeconds(1);
			swipeup = false;
		}
		
		if (other.collider.tag == "swipedown") {
			other.gameObject.collider.isTrigger = false;
			swipedown = true;
			yield return new WaitForSeconds(1);
			swipedown = false;
		}
		if (other.collider.tag == "levelend") {
			if (!track) {
				track = true;
				// First band, time 0 to 20: clears changestraight so the next straight band picks
				// a pool again, and resets the other bands' counters.
				if (time <= 20) {


					changestraight = false;

					n0 +=1;
					n1 = 0;
					n2 = 0;
					// Second contact in this band: full time scale, tunnel audio, and the target
					// object goes back to its cached pose.
					if (n0 == 2) {

						Time.timeScale = 1; 
						gameplayaudio.gameObject.SendMessage ("TunnelAudio");
						targetobj.transform.position = tpos;
						targetobj.transform.rotation = trot;
						holder.gameObject.SendMessage ("OnTunnel");
						
					}
					Debug.Log ("starting");
					if (!changetunnel) {
						
						// Integer Random.Range excludes its upper bound, so this picks 0 to 3, one
						// for each of t1, t4, t5 and t11.
						tunnelno = UnityEngine.Random.Range (0, 4);

							
						changetunnel = true;
					}

					//===============================================================
					if (tunnelno == 0) {
						
						// The index is 0 to 3, so each pool needs at least four prefabs. The new
						// segment is placed 69 units back on world z from the trigger's parent,
						// parented to the holder so it travels with it, and tagged Finish so
						// restarts can find and destroy it.
						var i0 = UnityEngine.Random.Range (0, 4);
						clone =  Instantiate (t1 [i0].gameObject, other.transform.parent.position - new Vector3 (0, 0, 69), other.transform.parent.rotation) as GameObject;
						clone.transform.parent = holder.transform;  
						clone.gameObject.tag = "Finish";
					}
					//=======================================
					if (tunnelno == 1) {

						var i1 = UnityEngine.Random.Range (0, 4);
						clone = Instantiate (t4 [i1].gameObject, other.transform.parent.position - new Vector3 (0, 0, 69), other.transform.parent.rotation) as GameObject;
						clone.transform.parent = holder.transform;    
						clone.gameObject.tag = "Finish";
						
					}
					//===============================
					if (tunnelno == 2) {
						
						var i2 = UnityEngine.Random.Range (0, 4);
						clone =  Instantiate (t5 [i2].gameObject, other.transform.parent.position - new Vector3 (0, 0, 69), other.transform.parent.rotation) as GameObject;
						clone.transform.parent = holder.transform;  
						clone.gameObject.tag = "Finish";

					}
					//============================
					if (tunnelno == 3) {


						var i3 = UnityEngine.Random.Range (0, 4);
						clone =  Instantiate (t11 [i3].gameObject, other.transform.parent.position - new Vector3 (0, 0, 69), other.transform.parent.rotation) as GameObject;
						clone.transform.parent = holder.transform;  
						clone.gameObject.tag = "Finish";
					}
				}

				// Second band, 21 to 40: on its second contact it plays side audio, spawns a
				// shield pickup at s1, turns the target 32 degrees to the left and moves it to x
				// 2.5.
				if (time > 20 && time <= 40) {
					changetunnel = false;

					n1 +=1;
					if (n1 == 2) {
						gameplayaudio.gameObject.SendMessage ("SideAudio");

						GameObject shieldgo =  Instantiate(shieldobj,s1.position,s1.rotation) as GameObject;
						shieldgo.gameObject.transform.parent = holder.transform;
						holder.gameObject.SendMessage("SideAngle");
						targetobj.transform.eulerAngles = new Vector3 (targetobj.transform.eulerAngles.x,targetobj .transform.eulerAngles.y - 32,targetobj.transform.eulerAngles.z );
						targetobj.transform.position = new Vector3(2.5f,targetobj.transform.position.y,targetobj.transform.position.z + 1);
						
					}

					if (!changestraight) {

						// Picks 0 to 5, covering the six straight pools t2, t7, t8, t12, t13 and
						// t14.
						straightno = UnityEngine.Random.Range (0, 6);
								
						changestraight = true;
					}
					
					//===============================================================
					if (straightno == 0) {

						var i4 = UnityEngine.Random.Range (0, 4);
						clone1 = Instantiate (t2[i4].gameObject, other.transform.parent.position - new Vector3 (0, 0, 69), other.transform.parent.rotation) as GameObject;
						clone1.transform.parent = holder.transform;  
						clone1.gameObject.tag = "Finish";
					}
					//=======================================
					if (straightno == 1) {


						var i5 = UnityEngine.Random.Range (0, 4);
						clone1 =  Instantiate (t7 [i5].gameObject, other.transform.parent.position - new Vector3 (0, 0, 69), other.transform.parent.rotation) as GameObject;
						clone1.transform.parent = holder.transform;       
						clone1.gameObject.tag = "Finish";
					}
					//===============================
					if (straightno == 2) {

						var i6 = UnityEngine.Random.Range (0, 4);
						clone1 =  Instantiate (t8 [i6].gameObject, other.transform.parent.position - new Vector3 (0, 0, 69), other.transform.parent.rotation) as GameObject;
						clone1.transform.parent = holder.transform;  
						clone1.gameObject.tag = "Finish";
					}
					//============================
					if (straightno == 3) {

						var i7 = UnityEngine.Random.Range(0,4);
						clone1 =  Instantiate (t12 [i7].gameObject, other.transform.parent.position - new Vector3 (0, 0, 69), other.transform.parent.rotation) as GameObject;
						clone1.transform.parent = holder.transform;   
						clone1.gameObject.tag = "Finish";
					}
					//===============
					if (straightno == 4) {
						var i8 = UnityEngine.Random.Range(0,4);
						clone1 =  Instantiate (t13 [i8].gameObject, other.transform.parent.position - new Vector3 (0, 0, 69), other.transform.parent.rotation) as GameObject;
						clone1.transform.parent = holder.transform;   
						clone1.gameObject.tag = "Finish";
						// Pools 4 and 5 also turn on the robot object and start its animation on
						// the band's second contact.
						if (n1 == 2) {

							robot.gameObject.SetActive(true);
							robot.gameObject.SendMessage("PlayAnim");
						}
					}

					if (straightno == 5) { 
						if (n1 == 2) {
							robot.gameObject.SetActive(true);
							robot.gameObject.SendMessage("PlayAnim");
						}
						var i9 = UnityEngine.Random.Range(0,4);
						clone1 =  Instantiate (t14 [i9].gameObject, other.transform.parent.position - new Vector3 (0, 0, 69), other.transform.parent.rotation) as GameObject;
						clone1.transform.parent = holder.transform;   
						clone1.gameObject.tag = "Finish";
					}

				}
				// Third band, 41 to 60: on its second contact it raises speed through Good, starts
				// the flying animations, pins height, sets inair and faces the target to 180
				// degrees at a fixed x.
				if (time > 40 && time <= 60) {
					changestraight = false;
					n2 +=1;
					if (n2 == 2) {

						this.Good();
						gameplayaudio.gameObject.SendMessage ("AirAudio");
						animation.CrossFade("Jump_to_fly");
						animation.CrossFadeQueued("flying");
						transform.position = new Vector3(transform.position.x,playerpos.y,transform.position.z);
						holder.gameObject.SendMessage("OnAir");
						inair = true;
						targetobj.transform.eulerAngles = new Vector3 (targetobj.transform.eulerAngles.x,180,targetobj .transform.eulerAngles.z );
						targetobj.transform.position = new Vector3(5.131518f,targetobj.transform.position.y,targetobj.transform.position.z);
						tiltno +=1;
						
					}
					// Clearing n1 here lets the fourth band count its own contacts from 0, because
					// n1 is shared with the second band.
					n1 = 0;
					if (!changeair) {

						keyno +=1;

						// changeair is cleared once per cycle, in the fourth band, so the key
						// appears every second air band.
						if(keyno == 2)
						{
							GameObject shieldgo =  Instantiate(key,s2.position,s2.rotation) as GameObject;
							shieldgo.gameObject.transform.parent = holder.transform;
							keyno = 0;
						}


						// Picks 0 to 2 for t3, t9 and t10; the index below is also 0 to 2, so
						// these pools need at least three prefabs.
						airno = UnityEngine.Random.Range(0, 3);
						
						changeair = true;
					}
					//===============================================================
					if (airno == 0) {

						var i10 = UnityEngine.Random.Range (0, 3);
						clone2 = Instantiate (t3[i10].gameObject, other.transform.parent.position - new Vector3 (0, 0, 69), other.transform.parent.rotation) as GameObject;
						clone2.transform.parent = holder.transform;  
						clone2.gameObject.tag = "Finish";
					}
					//=======================================
					if (airno == 1) {

						var i11 = UnityEngine.Random.Range (0, 3);
						clone2 =  Instantiate (t9 [i11].gameObject, other.transform.parent.position - new Vector3 (0, 0, 69), other.transform.parent.rotation) as GameObject;
						clone2.transform.parent = holder.transform;       
						clone2.gameObject.tag = "Finish";
					}
					//===============================
					if (airno == 2) {

						var i12 = UnityEngine.Random.Range (0, 3);
						clone2 =  Instantiate (t10 [i12].gameObject, other.transform.parent.position - new Vector3 (0, 0, 69), other.transform.parent.rotation) as GameObject;
						clone2.transform.parent = holder.transform;    
						clone2.gameObject.tag = "Finish";
					}
					//===============
					if (robot.gameObject.active == true) {
						robot.gameObject.SendMessage ("MoveBack");
						robot.gameObject.active = false;
						
					}
					
				}
				// Fourth band, 61 to 79, since time never reaches 80: resets n0 for the next cycle
				// and, on its second contact, lands the player back on the ground at the starting
				// x.
				if (time > 60 && time <= 80) {
					changeair = false;
					n0 =0;
					
					n1 +=1;
					if (n1 == 2) {
						
						animation.CrossFade("fly_landing");
						animation.CrossFadeQueued("Robot_run");
						gameplayaudio.gameObject.SendMessage ("SideAudio");
						transform.position = new Vector3(playerpos.x,transform.position.y,transform.position.z);
						holder.gameObject.SendMessage("SideAngle");
						inair = false;
						targetobj.transform.eulerAngles = new Vector3 (targetobj.transform.eulerAngles.x,targetobj .transform.eulerAngles.y - 32,targetobj.transform.eulerAngles.z );
						targetobj.transform.position = new Vector3(2.5f,targetobj.transform.position.y,targetobj.transform.position.z);
						
					}
					if (!changestraight) {
						
						// changestraight was cleared in the third band, so a new pick is made
						// here, limited to 0 to 2 for t2, t7 and t8, each indexed 0 to 2.
						straightno = UnityEngine.Random.Range (0, 3);
								
						changestraight = true;
					}
					
					//===============================================================
					if (straightno == 0) {

						var i13 = UnityEngine.Random.Range (0, 3);
						clone1 = Instantiate (t2[i13].gameObject, other.transform.parent.position - new Vector3 (0, 0, 69), other.transform.parent.rotation) as GameObject;
						clone1.transform.parent = holder.transform;  
						
						clone1.gameObject.tag = "Finish";
					}
					//=======================================
					if (straightno == 1) {

						var i14 = UnityEngine.Random.Range (0, 3);
						clone1 =  Instantiate (t7 [i14].gameObject, other.transform.parent.position - new Vector3 (0, 0, 69), other.transform.parent.rotation) as GameObject;
						clone1.transform.parent = holder.transform;       
						clone1.gameObject.tag = "Finish";
					}
					//===============================
					if (straightno == 2) {

						var i15 = UnityEngine.Random.Range (0, 3);
						clone1 =  Instantiate (t8 [i15].gameObject, other.transform.parent.position - new Vector3 (0, 0, 69), other.transform.parent.rotation) as GameObject;
						clone1.transform.parent = holder.transform;    
						clone1.gameObject.tag = "Finish";
					}

				}


			}

		
			
			
		}//=============missile============
		
		// Stops the run, then destroys the missile that hit and every other object tagged missile,
		// and hides the robot.
		if (other.collider.tag == "missile") {
			this.Check();
			
			Destroy (other.gameObject);


			var totalobj1 = GameObject.FindGameObjectsWithTag("missile");
					
			for (var n=0; n < totalobj1.Length; n++) {
						Destroy(totalobj1[n].gameObject);
					}
			robot.gameObject.active = false;
		}
		if (other.collider.tag == "explosion") {
			this.Check();	
			
		}
		if (other.collider.tag == "coin") {
			
			Instantiate (coineffect, other.transform.position, other.transform.rotation);
			scorehandler.gameObject.SendMessage ("AddScore");
			Destroy (other.gameObject);
			Debug.Log ("coins");
			audio.clip = coinsound ;
			audio.Play ();
			
		}
		if (other.collider.tag == "crate") {
			
			// Unity defers Destroy to the end of the frame, so the crate's transform can still be
			// read for the effect below.
			Destroy (other.gameObject);
			
			
			Instantiate(coineffect,other.gameObject.transform.position,other.gameObject.transform.rotation);
			this.Check();
		}
		if (other.collider.tag == "exit") {
			
			other.transform.parent.SendMessage("Destroy");
			
		}
		// The last step of the coroutine; every branch above has already run.
		yield return null;
	}
	public void OnTriggerExit (Collider other)
	{
		
		// Lives are added when the player leaves a breath collider, not when entering it.
		if (other.collider.tag == "breath") {
			Destroy (other.gameObject);
			scorehandler.gameObject.SendMessage ("AddLife");
		}
		// Clearing the latch lets the next levelend collider be handled.
		if (other.collider.tag == "levelend") {
			
			track = false;
		}
		
		if (other.collider.tag == "explosion") {
			Debug.Log("exit");
		}
		
	}
	
	
	
	//============================================
	public void Check ()
	{
		// DeadCheck is sent on every hit, but the stop sequence below runs only once while test is
		// false.
		holder.gameObject.SendMessage("DeadCheck");
		if (!test) 
		{
			if (robot.gameObject.active == true) {
				robot.gameObject.active = false;
			}
			
			audio.clip = expaudio;
			audio.Play ();
			gameplayaudio.audio.enabled = false;
			animation.CrossFade ("robot_relax");
			
			test = true;
			
			// Stopping Timer freezes the band cycle, and speed 0 halts the holder and the run
			// animation; PlayerMove undoes both.
			CancelInvoke ("Timer");
			speed = 0;
			
			scorehandler.gameObject.SendMessage ("SaveMe");
		}
	}
	//============================================
	public void SwipeLeft ()
	{
		PlayJumpAudio ();
		// The jump itself starts in FixedUpdate, and only when the controller is grounded.
		jumped = true;
	}
	
	//============================================
	public void SwipeDown ()
	{
		// Slides only on the ground: the trigger capsule and the controller both shrink to 0.5
		// high, centred at y 0.3, for 1 second.
		if (!inair) {
			PlayJumpAudio ();
			animation.CrossFade("Robot_skid");
			animation.CrossFadeQueued ("Robot_run");
			capsuleCollider = this.GetComponent ("CapsuleCollider") as CapsuleCollider;
			capsuleCollider.height = 0.5f;
			capsuleCollider.center = new Vector3(0,0.3f,0);
			controller.height = 0.5f ;
			controller.center = new Vector3 (0,.3f,0);
			StartCoroutine (InreaseControllerHeight());
			
			
		}
	}
	
	//============================================
	public IEnumerator InreaseControllerHeight ()
	{
		// After the slide the player snaps to the starting position, which also resets x, and both
		// colliders go back to 2.15 high, centred at y 1.03, keeping their x and z centre.
		yield return new WaitForSeconds (1);
		transform.position = playerpos;
		
		controller.height = 2.15f ;
		controller.center = new Vector3 (controller.center.x,1.03f,controller.center.z);
		capsuleCollider.height = 2.15f;
		capsuleCollider.center = new Vector3(capsuleCollider.center.x,1.03f,capsuleCollider.center.z);
	}
	//============================================
	public void ShowScore()
	{
		
		scorehandler.gameObject.SendMessage ("ShowHighScore");
		scorehandler.gameObject.SendMessage ("Restart");

	}
	//============================================
	public IEnumerator RestartPlayer ()
	{
		
		// Puts the target, holder and player back in their cached poses and, after 1 second,
		// clears the run state, destroys every Finish-tagged segment and zeroes the band counters.
		// Speed and Timer are not restarted here; PlayerMove does that.
		targetobj.transform.position = tpos;
		targetobj.transform.rotation = trot;
		holder.transform.position = holderpos;
		holder.transform.rotation =holderrot;
		transform.position = playerpos;
		
		animation.CrossFade ("fly_landing");
		animation.CrossFadeQueued ("robot_relax");
		yield return new WaitForSeconds (1);
		test = false;
		holder.gameObject.SendMessage ("OnTunnel");
		inair = false;
		time = 0;
		var clones = GameObject.FindGameObjectsWithTag("Finish");
		
		for (var i = 0; i < clones.Length; i++) {
						Destroy(clones[i].gameObject);
				}
		n0 =0;
		n1 = 0;
		n2 = 0;
		
	}
	public void OnGUI ()
	{
		if (swipeup == true) {

			// Each hint is a square label half the screen width wide, placed from the screen
			// centre horizontally and a quarter down; on 800x480 that is x 400, y 120, 400 by 400.
			GUI.Label( new Rect(Screen.width/2,Screen.height/4,Screen.width/2,Screen.width/2),swipup);
		}
		if (swipedown == true) {

			GUI.Label( new Rect(Screen.width/2,Screen.height/4,Screen.width/2,Screen.width/2),swipdown);
		}
		if (swipe== true) {

			// The left-swipe texture is drawn on the right half and the right-swipe texture on the
			// left half.
			GUI.Label( new Rect(Screen.width - Screen.width/2,Screen.height/4,Screen.width/2,Screen.width/2),swipleft);
			GUI.Label( new Rect(0,Screen.height/4,Screen.width/2,Screen.width/2),swipright);
		}
		if (this.tilt == true) {

			GUI.Label( new Rect(Screen.width/4,Screen.height/4,Screen.width/2,Screen.width/2),tiltTexture);
		}



	}
	//============================================
	public IEnumerator RestartPlayer1 ()
	{
		
		// Like RestartPlayer, but the player is placed 0.6 seconds later and 2 units above the
		// start, and the animation component is enabled before the landing clip plays.
		targetobj.transform.position = tpos;
		targetobj.transform.rotation = trot;
		holder.transform.position = holderpos;
		holder.transform.rotation =holderrot;
		yield return new WaitForSeconds(0.6f);
		Debug.Log("playerposition"+playerpos);
		transform.position = playerpos + new Vector3(0,2,0);
		
		animation.CrossFade ("fly_landing");
		animation.CrossFadeQueued ("robot_relax");
		animation.enabled = true;
		
		animation.CrossFade ("fly_landing");
		animation.CrossFadeQueued ("robot_relax");
		yield return new WaitForSeconds (1);
		test = false;
		holder.gameObject.SendMessage ("OnTunnel");
		inair = false;
		time = 0;
		var clones = GameObject.FindGameObjectsWithTag("Finish");
		
		for (var i = 0; i < clones.Length; i++) {
			Destroy(clones[i].gameObject);
		}
		n0 =0;
		n1 = 0;
		n2 = 0;
		
	}
	//============================================
	public void PlayJumpAudio ()
	{
		// Shares the single AudioSource with the coin and explosion sounds, so starting one sound
		// stops whichever is playing.
		audio.clip = jumpaudio;
		audio.Play ();
	}
	
	//============================================
	public void ChangeMaterial ()
	{
		// Puts mat1 back in both material slots, undoing the shield look set in OnTriggerEnter.
		Material[] mats = robotmesh.gameObject.renderer.materials;
		mats [0] = mat1;
		mats [1] = mat1;
		
		robotmesh.gameObject.renderer.materials = mats;
	}
	//============================================
	public void Good ()
	{
		// The checks run in order, so a speed that reaches 30 also gets the second step: 28
		// becomes 31, 29 becomes 32, 33 becomes 34 and 34 becomes 35 and is then capped back to
		// 34.
		if (speed < 30) {
			speed += 2;
		}
		if (speed >= 30) {
			speed += 1;
		}
		if (speed >= 34) {
			
			speed = 34;
			
			
		}
		// Sends the new speed to every component under the object found in Start.
		testobj.gameObject.BroadcastMessage("Damage", speed);

			
	}
}
