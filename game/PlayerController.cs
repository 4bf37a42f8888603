/*
 * Runs the player as an auto-runner whose horizontal speed is fixed while a feet object reports
 * ground contact. Start freezes time until WakeUp, which blackboard.MoveAway sends. Update queues
 * a jump and FixedUpdate applies it. Limb triggers call forceUp and forceDown. Touching an exit
 * either reloads scene 0 or starts a blackboard fade that ends in moveToNewPos.
 */
using UnityEngine;
using System;

[Serializable]
public class PlayerController : MonoBehaviour
{
	private float speed;
	private bool jumping;
	private bool grounded;
	private Vector2 constantVelocity;
	private Vector2 airVelocity;
    public int cont;
    private float jumpSpeed;
	public bodyController feet;
	public bool forcingDown;
	public bool forcingUp;
	public bool ativo;
	public Vector2 newPos;
	
	// Use this for initialization
	void Start()
	{
		// The game stays frozen and input is ignored until WakeUp runs.
		Time.timeScale = 0;
		ativo = false;
		speed = 80f;
		constantVelocity = new Vector2(340, 0);
		airVelocity = new Vector2(300, 0);
		jumpSpeed = 450f;
		feet = feet.GetComponent<bodyController>();
	}

	public void WakeUp() {
		Time.timeScale = 1;
		ativo = true;
	}
	
	public void moveToNewPos() {
		transform.position = newPos;
		// Places the blackboard 15 units in front of the camera along z, so it covers the view at
		// the new position.
		GameObject.Find("blackboard").transform.position = new Vector3(Camera.main.transform.position.x,Camera.main.transform.position.y,Camera.main.transform.position.z + 15);
	}
	
	public void wait() {
		ativo = false;
	}
	
	public void resetForces() {
		forcingUp = false;
		forcingDown = false;
	}

	public void forceDown() {
		// Each flag blocks the opposite push while set, so if both limbs touch, only the first
		// push applies; resetForces clears both when the feet leave ground.
		forcingDown = true;
		if(!forcingUp)
			GetComponent<Rigidbody2D>().AddForce(new Vector2(0, -speed*1.2f*Time.deltaTime),ForceMode2D.Impulse);
	}
	
	public void forceUp() {
		forcingUp = true;
		if(!forcingDown)
			GetComponent<Rigidbody2D>().AddForce(new Vector2(0, speed*Time.deltaTime),ForceMode2D.Impulse);
	}
	
	void FixedUpdate() 
	{
		if(ativo) {
			if(feet.grounded) {
				Vector2 velocity = GetComponent<Rigidbody2D>().velocity;
				// Horizontal speed is overwritten every physics step, not accelerated: with a 0.02
				// s step, 340 × 0.02 gives 6.8 units/s on ground and 300 × 0.02 gives 6 in air.
				velocity.x = constantVelocity.x*Time.deltaTime;
				GetComponent<Rigidbody2D>().velocity = velocity;
			}
			else {
				Vector2 velocity = GetComponent<Rigidbody2D>().velocity;
				velocity.x = airVelocity.x*Time.deltaTime;
				GetComponent<Rigidbody2D>().velocity = velocity;
				// While airborne and rising slower than 2, an extra downward impulse of speed/4
				// scaled by the step is added, which makes falls faster.
				if(!(GetComponent<Rigidbody2D>().velocity.y >= 2.0f))
					GetComponent<Rigidbody2D>().AddForce(new Vector2(0, -speed/4*Time.deltaTime),ForceMode2D.Impulse);
			}
			
			if(jumping) {
				// The jump is requested in Update and applied here once, so a per-frame key press
				// reaches the physics step.
				GetComponent<Rigidbody2D>().AddForce(new Vector2(0,jumpSpeed*Time.deltaTime),ForceMode2D.Impulse);
				jumping = false;
			}
		}
	}
	
	// Update is called once per frame
	void Update()
	{
		if(ativo) {
			if((Input.GetKeyDown(KeyCode.UpArrow) || Input.GetMouseButtonDown(0))) {
				if(feet.grounded)
					jumping = true;
			}
		}
	}
	
	void OnTriggerEnter2D(Collider2D other) {
		if(other.gameObject.tag == "exit")
		{
			// At 23 or more collected pieces the exit reloads scene 0. Otherwise play freezes and
			// the blackboard fades in, animating despite timeScale 0 through ignoretimescale; its
			// completion callback names showNew.
			if(cont >= 23) {
				Application.LoadLevel(0);
			} else {
			ativo = false;
			Time.timeScale = 0;
			GameObject.Find("blackboard").transform.position = new Vector3(Camera.main.transform.position.x,Camera.main.transform.position.y,Camera.main.transform.position.z + 15);
			iTween.FadeTo(GameObject.Find("blackboard"),iTween.Hash("a",1,"time",1,"OnComplete","showNew","ignoretimescale",true));
			// Stored here and applied later by moveToNewPos, once the fade has finished.
			newPos = other.gameObject.GetComponent<exit>().targetPos;
			}
		}
		else if(other.gameObject.tag == "exit2") {
			// An exit2 moves the player instantly, with no fade or freeze.
			gameObject.transform.position = other.gameObject.GetComponent<exit>().targetPos;
		}
	}
}
