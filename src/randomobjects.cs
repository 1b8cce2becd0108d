/*
 * Drives a runner character and the endless track around it. Start records the starting poses of
 * the camera, holder, player and target so that the restart coroutines can put them back.
 * FixedUpdate moves the holder forward and moves the player through a CharacterController, in a
 * ground mode or a flight mode chosen by inair. A levelend trigger spawns the next track piece
 * from one of three prefab pools, and the fourth piece from a pool switches the mode and messages
 * the holder. Swipe handlers and trigger tags set flags that FixedUpdate and OnGUI read.
 */
using UnityEngine;
using System;
using System.Collections;
using Boo.Lang;
[Serializable]

public class randomobjects  : MonoBehaviour
{
	public bool changetunnel;
	public bool water;
	/// <summary>
	/// Picks the pool for the next track piece: 0 uses t1, 1 uses t2 and 2 uses t3.
	/// </summary>
	public int  randomno ;
	/// <summary>
	/// Set once a pool is picked and cleared when a pool's counter reaches 4, so one pick lasts a
	/// whole cycle.
	/// </summary>
	public bool changerandom;
	public GameObject rotobject;
	public GameObject[] aireffect;
	/// <summary>
	/// Integer copy of speed taken in Start (6.0 becomes 6), used to restore speed after a slowdown
	/// or a restart.
	/// </summary>
	public int tempspeed;
	public AudioClip coinsound ;
	public Vector3 campos ;
	public Quaternion camrot ;
	public GameObject scorehandler ;
	public Vector3 playerpos ;
	public Vector3 tpos ;
	public Quaternion trot ;
	public GameObject objrot ;
	public bool inair;
	public GameObject targetobj ;
	public GameObject  maincam;
	public GameObject[] t1 ;
	public GameObject[] t2 ;
	public GameObject[] t3 ;
	public GameObject holder;
	public bool holdermove;
	public CharacterController controller;
	public float speed = 6.0f;
	public float jumpSpeed = 8.0f;
	public float gravity = 20.0f;
	private Vector3 moveDirection = Vector3.zero;
	public Quaternion startrot;
	public Vector3 holderpos;
	public Quaternion holderrot;
	public GameObject destroyeffect;
	/// <summary>
	/// Seconds counted by Timer, wrapping from 79 back to 0; a new pool is picked only while this
	/// is 40 or less.
	/// </summary>
	public int time;
	/// <summary>
	/// Pieces spawned from each pool since the last mode change: n0 counts t1, n1 counts t2 and n2
	/// counts t3.
	/// </summary>
	public int n1;
	public int n2;
	public int n3;
	public int n0;
	public GameObject clone ;
	public GameObject clone1 ;
	public GameObject clone2 ;
	public GameObject clone3;

	public bool sideangle;
	/// <summary>
	/// Lets one levelend contact spawn only one piece; OnTriggerExit clears it.
	/// </summary>
	public bool track;

	public bool test;
	public bool jumped ;
	public CapsuleCollider capsuleCollider;
	public bool swipeup;
	public bool swipe;
	public bool swipedown;
	public Texture swipup;
	public Texture swipdown;
	public Texture swipleft;
	public Texture swipright;
	/// <summary>
	/// Captures the starting poses before anything moves; RestartPlayer and RestartPlayer1 reset to
	/// these values.
	/// </summary>
	public virtual void Start ()
	{
		rotobject = GameObject.Find("Cylinder");
		tempspeed = (int)speed;
		animation.CrossFade("fa");
		campos = maincam.transform.position;
		camrot = maincam.transform.rotation;
		holderpos = holder.transform.position;
		holderrot = holder.transform.rotation;
		playerpos = transform.position ;
		tpos = targetobj.transform.position ;
		trot = targetobj.transform.rotation;
		startrot = transform.rotation;

	}
	public virtual void FixedUpdate()
	{
		if(holdermove == true)
		{
			// The holder moves along its own z axis at speed units per second once PlayerMove has
			// set holdermove.
			holder.transform.Translate(0,0,speed*Time.deltaTime);
			rotobject.transform.Rotate(0,-4*Time.deltaTime,0);
		}
		controller = GetComponent(typeof(CharacterController)) as CharacterController;
		if (controller.isGrounded) {
			// On the ground the vector is rebuilt as zero, so the controller moves only
			// vertically, and the fall speed built up by gravity is dropped on landing.
			moveDirection = new Vector3(0, 0, 0);
			moveDirection = transform.TransformDirection(moveDirection);
			moveDirection *= speed;
			
			if (Input.GetButton("Jump"))
				moveDirection.y = jumpSpeed;
			// A SwipeLeft call takes effect here, on the next grounded physics step: the jump
			// plays and the run is queued after it.
			if(jumped == true)
			{
				jumped = false;
				animation.CrossFade("Robot_jump");
				moveDirection.y = jumpSpeed;
				animation.CrossFadeQueued("Robot_run");

			}
			
		}
		if(inair == false)
		{
			// The run animation plays at speed/20, which gives 0.3 at speed 6.
			animation["Robot_run"].speed = speed/20;
			gravity = 20;
			
			transform.rotation = startrot;
			// Down velocity grows by gravity on every step until the controller is grounded again.
			moveDirection.y -= gravity * Time.deltaTime;
			controller.Move(moveDirection * Time.deltaTime);
		}
		if(inair == true)
		{
			// In flight x is held between 3.6 and 6.6; for example, an x of 7.0 is set to 6.6.
			if(transform.position.x >= 6.6f)
			{
				Vector3 maxpos = transform.position;
				maxpos.x = 6.6f;
				transform.position = maxpos;
			}
			if(transform.position.x <= 3.6f)
			{
				Vector3 minpos = transform.position;
				minpos.x = 3.6f;
				transform.position = minpos;
			}
			// Height is pinned to the start height, and steering comes from device tilt at 12
			// units per second for each unit of acceleration.
			Vector3 heightpos = transform.position;
			heightpos.y = playerpos.y;
			transform.position = heightpos;
			transform.Translate(Input.acceleration.x*12*Time.deltaTime,0,0);
			gravity = 0;
			moveDirection.y -= gravity * Time.deltaTime;
			controller.Move(moveDirection * Time.deltaTime);
		}
		
	}
	public virtual void PlayerMove()
	{
		holder.gameObject.SendMessage("NotDead");
		speed = tempspeed;
		animation.CrossFade("Robot_run");
		print ("ok");
		holdermove = true;
		// CancelInvoke comes first so that repeated calls do not stack timers, and time then
		// advances once a second, starting after one second.
		this.CancelInvoke("Timer");
		this.InvokeRepeating("Timer",1,1);

	}
	public virtual void Timer()
	{
		// The increment happens before the check, so 79 becomes 80 and is reset to 0.
		if((time += 1) >= 80)
			time = 0;	
	}

	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		// Each hint branch waits a second before clearing its flag, so the tag checks below run
		// only after that wait.
		if(other.collider.tag == "swipe")
		{
			swipe = true;
			yield return new WaitForSeconds(1);
			swipe = false;
		}
		if(other.collider.tag == "swipeup")
		{
			swipeup = true;
			yield return new WaitForSeconds(1);
			swipeup = false;
		}
		if(other.collider.tag == "swipedown")
		{
			swipedown = true;
			yield return new WaitForSeconds(1);
			swipedown = false;
		}

		if(other.collider.tag == "levelend" && !track)
		{
			track = true;
			if(randomno == 0)
			{
				n0++;
				// The fourth t1 piece ends the cycle: OnTunnel goes to the holder, the target
				// returns to its start pose, flight ends and all counters reset.
				if(n0 == 4)
				{	
					holder.gameObject.SendMessage("OnTunnel"); 
					animation.CrossFade("Robot_run");
					
					time = 0;
					sideangle = false;
					changerandom = false;
					targetobj.transform.position = tpos;
					targetobj.transform.rotation = trot;
					inair = false;
					n0 = 0;
					n1 = 0;
					n2 = 0;
					n3 = 0;
				}
				print ("starting");
				// The upper bound of the int overload is excluded, so one of the first three
				// prefabs is picked.
				int newobj = UnityEngine.Random.Range(0,3);
				// The piece is placed 204 units back along z from the parent of the trigger that
				// was hit, with that parent's rotation.
				clone = Instantiate(t1[newobj].gameObject,(other.transform.parent.position-new Vector3(0,0,204)),other.transform.parent.rotation) as GameObject;
				
				// Parenting to the holder makes the piece move with it, and the Finish tag lets
				// the restart coroutines find and destroy it.
				clone.transform.parent = holder.transform;
				clone.gameObject.tag = "Finish";
				
				
			}
			if(randomno == 1)
			{
				n1++;
				if(n1 == 4)
				{
					time = 0;
					n0 = 0;
					n1 = 0;
					n2 = 0;
					n3 = 0;
					animation.CrossFade("Robot_run");
					
					changerandom = false;
					holder.gameObject.SendMessage("SideAngle");
					
					inair = false;
					// The 32 degree yaw turn and the move to x 2.5 happen once while sideangle
					// stays set; the end of a t1 cycle and flight both clear it.
					if(sideangle == false)
					{
						sideangle = true;
						
						Vector3 v = targetobj.transform.eulerAngles;
						v.y -= 32;
						targetobj.transform.eulerAngles = v;
						targetobj.transform.position = new Vector3(2.5f,targetobj.transform.position.y,targetobj.transform.position.z+1);

					}
				}
				int newobj1 = UnityEngine.Random.Range(0,3);
				clone1 = Instantiate(t2[newobj1].gameObject,(other.transform.parent.position-new Vector3(0,0,204)),other.transform.parent.rotation) as GameObject;
				clone1.transform.parent = holder.transform;
				clone1.gameObject.tag = "Finish";
				
			}
			if(randomno == 2)
			{
				n2++;
				if(n2 == 4)
				{
					CheckRotation();
					
					time = 0;
					n0 = 0;
					n1 = 0;
					n2 = 0;
					n3 = 0;
					sideangle = false;
					changerandom = false;
					// The fourth t3 piece starts flight: air effects are turned on, the player
					// goes to its start height, OnAir goes to the holder and inair switches
					// FixedUpdate to its flight branch.
					for(var i = 0;i<aireffect.Length;i++)
						aireffect[i].gameObject.SetActive(true);
					animation.CrossFade("Jump_to_fly");
				
					animation.CrossFadeQueued("flying");
					Vector3 flypos = transform.position;
					flypos.y = playerpos.y;
					transform.position = flypos;
					holder.gameObject.SendMessage("OnAir");
					inair = true;
					Vector3 r = targetobj.transform.eulerAngles;
					r.y = 180;
					targetobj.transform.eulerAngles = r;
					targetobj.transform.position = new Vector3(5.131518f,targetobj.transform.position.y,targetobj.transform.position.z);
				}
				var newobj2 = UnityEngine.Random.Range(0,3);
				clone2 = Instantiate(t3[newobj2].gameObject,(other.transform.parent.position-new Vector3(0,0,204)),other.transform.parent.rotation) as GameObject;
				clone2.transform.parent = holder.transform;
				clone2.gameObject.tag = "Finish";
				
			}
			// randomno does not change inside the branches above, so only one of them ran; the
			// next pool is picked here once per cycle and only while time is 40 or less.
			if(time <= 40 && changerandom == false)
			{
				randomno = UnityEngine.Random.Range(0,3);
				changerandom =  true;
			}
			if(time > 40)
				time = 0;
			
		}
		// Explosions and crates both call Check, which can slow the player for a few seconds.
		if(other.collider.tag == "explosion")
			StartCoroutine(Check());
		if(other.collider.tag == "coin")
		{
			scorehandler.gameObject.SendMessage("AddScore");
			Destroy(other.gameObject);
			Debug.Log("coins");
			audio.clip = coinsound;
			audio.Play();
		}
		if(other.collider.tag == "crate")
		{
			Destroy(other.gameObject);
			Instantiate(destroyeffect,other.gameObject.transform.position,other.gameObject.transform.rotation);
			StartCoroutine(Check());
		}
		if(other.collider.tag == "exit")
			other.transform.parent.SendMessage("Destroy");

	}
	
	
	public virtual void OnTriggerExit(Collider other)
	{
		if(other.collider.tag == "levelend")
			track = false;
		if(other.collider.tag == "explosion")
			print("exit");
		
		
	}

	public virtual IEnumerator Check ()
	{
		// Only speeds above 40 are cut by 10, so 50 becomes 40; in every case speed returns to
		// tempspeed after the wait.
		if(speed > 40)
		{
			speed = speed - 10;
		}
		// This is the int overload, so the wait is 4 or 5 seconds.
		yield return new WaitForSeconds(UnityEngine.Random.Range(4,6));
		speed = tempspeed;
	}
	

	public virtual void SwipeLeft()
	{
		jumped = true;
		
	}
	public virtual void SwipeDown()
	{
		// The slide works only on the ground: both colliders shrink to height 0.5 with center y
		// 0.3, and InreaseControllerHeight restores them a second later.
		if(inair == false)
		{
			animation.CrossFade("Robot_skid");
			animation.CrossFadeQueued("Robot_run");
			// capsuleCollider is assigned only here, and InreaseControllerHeight depends on it.
			capsuleCollider = GetComponent("CapsuleCollider") as CapsuleCollider;
			capsuleCollider.height = 0.5f;
			Vector3 capsulecenter = capsuleCollider.center;
			capsulecenter.y = 0.3f;
			capsuleCollider.center = capsulecenter;
			controller.height = 0.5f;
			Vector3 controllercenter = controller.center;
			controllercenter.y = 0.3f;
			controller.center = controllercenter;
			StartCoroutine(InreaseControllerHeight());
		}
		
	}
	public virtual IEnumerator InreaseControllerHeight()
	{
		yield return new WaitForSeconds(1);
		
		// The player is put back at its start position, and both colliders return to height 2.15
		// with center y 1.03.
		transform.position = playerpos;
		controller.height = 2.15f;
		Vector3 controllercenter = controller.center;
		controllercenter.y = 1.03f;
		controller.center = controllercenter;
		capsuleCollider.height = 2.15f;
		Vector3 capsulecenter = capsuleCollider.center;
		capsulecenter.y = 1.03f;
		capsuleCollider.center = capsulecenter;
	}

	public virtual void ShowScore()
	{
		scorehandler.gameObject.SendMessage("ShowHighScore");
		scorehandler.gameObject.SendMessage("Restart");
	}

	/// <summary>
	/// Puts the target, holder and player back to their Start poses and plays landing, then idle;
	/// after a second it ends flight, resets time and the counters and destroys every piece tagged
	/// Finish.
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
		time = 0;
		var clones = GameObject.FindGameObjectsWithTag("Finish");
		for(var i  = 0;i < clones.Length;i++)
			Destroy(clones[i].gameObject);
		n0 = 0;
		n1 = 0;
		n2 = 0;
		
	}
	public virtual void OnGUI()
	{
		// The swipe hint draws the left texture on the right half of the screen and the right
		// texture on the left half.
		if(swipeup == true)
			GUI.Label(new Rect((Screen.width)/2,(Screen.height)/4,(Screen.width)/2,(Screen.width)/2),swipup);
		if(swipedown == true)
			GUI.Label(new Rect((Screen.width)/2,(Screen.height)/4,(Screen.width)/2,(Screen.width)/2),swipdown);
		if(swipe == true)
		{
			GUI.Label(new Rect((Screen.width) - (Screen.width)/2,(Screen.height)/4,(Screen.width)/2,(Screen.width)/2),swipleft);
			GUI.Label(new Rect(0,(Screen.height)/4,(Screen.width)/2,(Screen.width)/2),swipright);
			
		}
	}
	
	/// <summary>
	/// Does the same reset as RestartPlayer, but places the player 0.6 seconds later, 2 units above
	/// its start, and enables the Animation component again.
	/// </summary>
	public virtual IEnumerator RestartPlayer1() 
	{
		
		
		targetobj.transform.position = tpos;
		targetobj.transform.rotation = trot;
		holder.transform.position = holderpos;
		
		holder.transform.rotation = holderrot;
		yield return new WaitForSeconds(0.6f);
		Debug.Log("playerposition" + playerpos);
		transform.position = playerpos + new Vector3(0,2,0);
		animation.CrossFade("fly_landing");
		animation.CrossFadeQueued("robot_relax");
		animation.enabled = true;
		
		animation.CrossFade("fly_landing");
		animation.CrossFadeQueued("robot_relax");
		yield return new WaitForSeconds(1);
		test = false;
		holder.gameObject.SendMessage("OnTunnel"); 
		inair = false;
		time = 0;
		var clones = GameObject.FindGameObjectsWithTag("Finish");
		for(var i  = 0;i < clones.Length;i++)
			Destroy(clones[i].gameObject);
		n0 = 0;
		n1 = 0;
		n2 = 0;
		
	}

	
	/// <summary>
	/// rotation.z is the quaternion's z component, not an angle, and any roll of the holder makes
	/// it nonzero.
	/// </summary>
	public virtual void CheckRotation()
	{
		if(holder.gameObject.transform.rotation.z != 0)
			holder.gameObject.SendMessage("SetHolderRotation");
	}

}
