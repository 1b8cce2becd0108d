/*
 * Drives a runner character with a CharacterController. Once the f key or MovePlayer starts it,
 * Update re-aims a forward velocity of speed units a second on each grounded frame, turns a
 * pending SwipeLeft flag into a jump, and applies gravity every frame. Trigger tags do three
 * things: levelend spawns a random t1 object 69 units ahead under holder, exit destroys the
 * trigger's parent, and coin sends AddScore to the object named ScoreHandler. Hitting a Respawn or
 * explosion tag sets dead, zeroes speed and runs DeadCheck, which shifts target, starts
 * DeadGravity, notifies holder and after two seconds sends Restart.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;

[System.Serializable]
public class charactercontrollermover : MonoBehaviour
{
    
	public charactercontrollermover()
	{
		this.setno = 1;
		this.speed = 6.0f;
		this.jumpSpeed = 8.0f;
		this.gravity = 20.0f;
		this.moveDirection = Vector3.zero;
	}
	
	public virtual void  Start()
	{
		// Start reads controller before Update looks it up, so the field must already be set in
		// the Inspector; these values are the standing capsule that SwipeDown restores.
		controller.height = 2.15f;
		controller.center = new Vector3(controller.center.x, .97f, controller.center.z);
		scorehandler =  GameObject.Find("ScoreHandler");
		this.setno = 1;
		StartCoroutine(CheckcamPos());
	}
	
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
	
	public int setno;
	
	public Vector3 newpos;
	
	public bool test;
	
	public GameObject destroyeffect;
	
	public GameObject scorehandler;
	
	public CharacterController controller;
	
	public float speed;
	
	public float jumpSpeed;
	
	public float gravity;
	
	private Vector3 moveDirection;
	
	public GameObject clone;
	
	public virtual void  Update()
	{
		if (!this.dead)
		{
			// setno is wrapped back to 1 once it passes 3, keeping it in the range 1 to 3.
			if (this.setno > 3)
			{
				this.setno = 1;
			}
			if (Input.GetKeyDown("f"))
			{
				this.move = true;
				animation.CrossFade("Robot_run");
			}
			controller = (CharacterController) this.GetComponent(typeof(CharacterController));
			if (controller.isGrounded && this.move == true)
			{
				// A unit forward step, scaled by speed below: speed units a second.
				this.moveDirection = new Vector3(0, 0, 1);
				this.moveDirection = this.transform.TransformDirection(this.moveDirection);
				this.moveDirection *= this.speed;
				//JUMP ANIMATION
				if (this.left == true || this.right == true)
				{
					// Both flags are cleared so one swipe gives one jump, and gravity then spends
					// the upward speed: 8 up against 20 a second peaks after 0.4 s.
					this.left = false;
					this.right = false;
					this.moveDirection.y = this.jumpSpeed;
					animation.CrossFade("Robot_jump");
					animation.CrossFadeQueued("Robot_run");
				}
			}
		}
		// Gravity and the move run every frame in either state. Death only stops the grounded
		// re-aim and jump above, so the body keeps its last velocity while it falls.
		if (!this.dead)
		{
			this.moveDirection.y = this.moveDirection.y - (this.gravity * Time.deltaTime);
			controller.Move(this.moveDirection * Time.deltaTime);
		}
		if (this.dead == true)
		{
			this.moveDirection.y = this.moveDirection.y - (this.gravity * Time.deltaTime);
			controller.Move(this.moveDirection * Time.deltaTime);
		}
	}
	
	public virtual  IEnumerator DeadGravity()
	{
		// Sets a forward push of one unit a second for one second while Update does the moving;
		// the last step here adds one extra gravity frame after z is cleared.
		this.moveDirection.z = 1;
		yield return new WaitForSeconds(1);
		this.moveDirection.z = 0;
		this.moveDirection.y = this.moveDirection.y - (this.gravity * Time.deltaTime);
		controller.Move(this.moveDirection * Time.deltaTime);
	}
	
	public virtual  void  OnTriggerEnter(Collider other)
	{
		if (other.collider.tag ==  "levelend")
		{
			for (int i = 0; i < 1; i++)
			{
				// The new object sits 69 units behind the trigger's parent on z, takes holder's
				// rotation and becomes its child, so it moves with holder.
				this.clone = (GameObject)GameObject.Instantiate(this.t1[Random.Range(0, this.t1.Length)], new Vector3(other.gameObject.transform.parent.position.x, other.gameObject.transform.parent.position.y, other.gameObject.transform.parent.position.z - 69), this.transform.rotation);
				this.clone.transform.rotation = this.holder.transform.rotation;
				this.clone.gameObject.transform.parent = this.holder;
			}
		}
		if (other.collider.tag ==  "exit")
		{
			Destroy(other.transform.parent.gameObject);
		}
		if (other.collider.tag ==  "coin")
		{
			this.scorehandler.gameObject.SendMessage("AddScore");
		}
	}
	
	public virtual  void  OnControllerColliderHit(ControllerColliderHit hit)
	{
		if (hit.gameObject.tag ==  "Respawn" && !this.dead)
		{
			this.dead = true;
			// Destroy takes effect at the end of the frame, so the hit object's position is still
			// readable for the effect spawned next.
			Destroy(hit.gameObject);
			Instantiate(this.destroyeffect, hit.gameObject.transform.position, hit.gameObject.transform.rotation);
			this.speed = 0;
			animation.CrossFade("robot-dead");
			//if the player collides or touches explosion object,we do same as above
			//ie we check player is dead or not is player dead we have to restart the game
			StartCoroutine(DeadCheck());
		}
		if (hit.gameObject.tag ==  "explosion" && !this.dead)
		{
			this.speed = 0;
			//DELETED THE EXPLOSION TAG SO IT MEANS IF TWO EXPLOSION OBJ COLLIDE
			hit.collider.tag = "Untagged";
			this.dead = true;
			animation.CrossFade("robot-dead");
			StartCoroutine(DeadCheck());
		}
	}
	
	public virtual  void  SwipeLeft()
	{
		this.left = true;
	}
	
	public virtual  IEnumerator SwipeDown()
	{
		animation.CrossFade("Robot_skid");
		animation.CrossFadeQueued("Robot_run");
		// A skid started during another skid is not blocked; each one restores the standing size
		// when its own wait ends.
		controller.height = .5f;
		controller.center = new Vector3(controller.center.x, .3f, controller.center.z);
		// Waits for the length of the skid clip before restoring the standing capsule.
		yield 	return new WaitForSeconds(animation["Robot_skid"].length);
		controller.height = 2.15f;
		controller.center = new Vector3(controller.center.x, .97f, controller.center.z);
	}
	
	public virtual  IEnumerator CheckcamPos()
	{
		yield return new WaitForSeconds(2);
		this.cam1 = true;
	}

    public virtual  IEnumerator DeadCheck()
	{
		if (dead == true)
		{
			// Moves target 1.6 back on local z each time it runs; the two-second wait lets the
			// death animation and fall play before Restart.
			this.target.transform.localPosition = new Vector3 (this.target.transform.localPosition.x, this.target.transform.localPosition.y, this.target.transform.localPosition.z - 1.6f);
			StartCoroutine(DeadGravity());
			this.holder.gameObject.SendMessage("DeadCheck");
			yield return new WaitForSeconds(2);
			scorehandler.gameObject.SendMessage("Restart");
		}
	}

	
	public virtual  void  MovePlayer()
	{
		this.move = true;
		animation.CrossFade("Robot_run");
	}
	
}
