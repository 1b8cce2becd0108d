/*
 * Drives a runner character through a CharacterController. After the "f" key or MovePlayer sets
 * move, each grounded frame moves it forward at speed, and a pending left or right flag turns that
 * step into a jump. Gravity is added to the vertical velocity every frame. Triggers spawn the next
 * level piece under holder, remove passed pieces and report coins to the score object. A "Respawn"
 * or "explosion" hit kills the player and runs DeadCheck, which asks the score object to restart
 * two seconds later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class TEST2PLAYER : MonoBehaviour 
{
	public GameObject target;
	public bool  dead ;
	public bool  move ;
	public Transform holder;

	public GameObject[]  t1;

	public bool  cam1 ;

	public GameObject  cam  ;

	public bool  left  ;
	public bool  right  ;

	public int  l1 = 0;
	public int  l2 = 0;
	public int  l3 = 0;

	public int  n1 = 0;
	public int  n2 = 0;
	public int  n3 = 0;

	public int  setno = 1;

	public Vector3  newpos ;

	public bool  test  ;

	public GameObject  destroyeffect  ;

	public GameObject scorehandler;

	public CharacterController  controller  ;
	
	public float  speed  = 6;
	public float  jumpSpeed  = 8;
	public float  gravity  = 20;
	
	private Vector3 moveDirection = Vector3.zero;
	
	public GameObject  clone  ;
	
	public void  Start (){


		Vector3 a;

		// Standing capsule size; SwipeDown shrinks it and then restores these same values.
		controller.height = 2.15f;
		a = controller.center;
		a.y = 0.97f;
		controller.center = a;

		// AddScore and Restart are sent to this object, so the scene needs an object with this
		// name.
		scorehandler = GameObject.Find ("ScoreHandler");

		setno = 1;

		
		
		StartCoroutine(CheckcamPos());

	}
	
	public void  Update (){


		if(!dead)
		{

		if(setno >3)
			setno = 1;

		if (Input.GetKeyDown ("f")) {
			this.move = true;
			animation.CrossFade("Robot_run");
			
		}
		
		controller = (CharacterController)GetComponent(typeof(CharacterController));
		
		if (controller.isGrounded && move == true) 
		{
			// A unit forward step, scaled by speed below: speed units a second.
			moveDirection = new Vector3(0, 0 , 1);

			moveDirection = transform.TransformDirection(moveDirection);
			
			moveDirection *= speed;
			
			// Jumps are only taken while grounded; both flags are cleared so one swipe gives one
			// jump.
			if(left == true || right == true)
			{
					left = false;
					right = false;
					moveDirection.y = jumpSpeed;
					
					
					animation.CrossFade("Robot_jump");
				
					animation.CrossFadeQueued("Robot_run");
			}
		}
		
		}


		if(!dead)
		{
			// Example: with gravity 20 and jumpSpeed 8, upward motion ends after 8/20 = 0.4 s.
			// While airborne, x and z keep their values from the last grounded frame.
			moveDirection.y = moveDirection.y - gravity * Time.deltaTime;
			
			controller.Move(moveDirection * Time.deltaTime);
		}

		// When dead, the grounded branch is skipped, so x and z keep their last values unless
		// DeadGravity changes z.
		if(dead == true)
		{
			moveDirection.y = moveDirection.y - gravity * Time.deltaTime;
			controller.Move(moveDirection * Time.deltaTime);
		}



	}

	public IEnumerator  DeadGravity (){
	
		// Update's dead branch does the moving while z is 1; the Move at the end is one extra
		// step.
		moveDirection.z = 1;

		yield  return new WaitForSeconds (1);

		moveDirection.z = 0;

		moveDirection.y = moveDirection.y - gravity * Time.deltaTime;
		
		controller.Move(moveDirection * Time.deltaTime);
	}
	
	public void  OnTriggerEnter ( Collider other   ){
	
		if(other.collider.tag =="levelend")
		for (var i = 0; i < 1; i++) 
		{
			// Picks a random t1 prefab, which needs a non-empty array. It is placed 69 units
			// (33+36) back in z from the trigger's parent, then aligned to and parented under
			// holder.
			clone = (GameObject)Instantiate(t1[UnityEngine.Random.Range(0,t1.Length)],new Vector3(other.gameObject.transform.parent.position.x,other.gameObject.transform.parent.position.y,other.gameObject.transform.parent.position.z-(33+36)), transform.rotation);
			clone.transform.rotation = holder.transform.rotation;
			clone.gameObject.transform.parent = holder;
		}

		if (other.collider.tag == "exit") {
				// Removes the whole piece that the exit trigger belongs to.
				Destroy (other.transform.parent.gameObject);
		}
	
	
	if (other.collider.tag == "coin") {
		scorehandler.gameObject.SendMessage("AddScore");
		}
	
	}

	public void OnControllerColliderHit(ControllerColliderHit hit) 
	{
		
		//small obstacle
		if(hit.gameObject.tag== "Respawn" && !dead)
		{
			// The !dead test means only the first fatal hit counts. SwipeDown also shrinks the
			// capsule here.
			dead = true; StartCoroutine(SwipeDown());

			Destroy(hit.gameObject);
			Instantiate (destroyeffect, hit.gameObject.transform.position, hit.gameObject.transform.rotation);
			
			speed = 0;
			animation.CrossFade ("robot-dead");
		StartCoroutine (DeadCheck());
			
		}
		
		if(hit.gameObject.tag== "explosion" && !dead)
		{
			speed = 0;
			// Retagging stops this collider from matching again.
			hit.collider.tag ="Untagged";
			dead = true; StartCoroutine(SwipeDown());
			animation.CrossFade ("robot-dead");
		StartCoroutine (DeadCheck());
		}

	}

	public void SwipeLeft() {

		left = true;
	}

	
	public IEnumerator SwipeDown() {
		
		animation.CrossFade ("Robot_skid");
		animation.CrossFadeQueued ("Robot_run");



		// Shrinks the capsule for the slide, then restores the standing height and center after
		// the skid clip's length.
		controller.height = 1;
		Vector3 a;
		a = controller.center; a.y = 0.43f; controller.center = a;
		yield  return new WaitForSeconds (animation["Robot_skid"].length);
		
		controller.height = 2.15f;
		Vector3 d;
		d = controller.center; d.y = 0.97f; controller.center = d;
		

		
	}
	
	
	
	public IEnumerator CheckcamPos()
	{
		yield return new WaitForSeconds(2);

		this.cam1 = true;
	}
	


	public IEnumerator  DeadCheck ()
	{
		if(dead == true)
		{
			Vector3 targetpos;
			targetpos = target.transform.position;
			// Only z is overwritten; x and y stay the same.
			targetpos.z = -3.46f; target.transform.position = targetpos;
			StartCoroutine (DeadGravity());


		holder.gameObject.SendMessage("DeadCheck");
		

			yield  return new WaitForSeconds (2);
	
		scorehandler.gameObject.SendMessage("Restart");
		}



	}
	
	public void MovePlayer()
	{
		 this.move = true;
			animation.CrossFade("Robot_run");
	
	}
	
}
