using UnityEngine;

public class PlayerControl : MonoBehaviour
{
		[HideInInspector]
		public bool jump;										// Condition for whether the player should jump.
		public bool lowjump;
	
		private Transform groundCheck;							

		private bool grounded;									// Whether or not the player is grounded.
		private Animator anim;								
		public Vector2 newPos;
		public bool ativo;
		public Vector3 tempPos;
		public float variationY;
		public float moveForce = 365f;
		public float maxSpeed = 5f;
		public float jumpForce = 10f;
		[HideInInspector]
		public bool facingRight = true;						// For determining which way the player is currently facing.

		private bool jumpingAnim;
		private float countJump;
		private bool lowJump;
		public bool jumpLocked = false;
		public GameObject hudCam;

		void Awake ()
		{
				// Setting up references.
				groundCheck = transform.Find ("groundCheck");
				anim = GetComponent<Animator> ();
				jumpLocked = false;
				jumpingAnim = false;
				anim.SetBool ("Falling", true);
		}	

	
		void Update ()
		{
			// Nothing runs while inactive or while time is stopped by the pause or an exit.
			if (ativo && Time.timeScale != 0) {
					// The player is grounded if a linecast to the groundcheck position hits anything on the ground layer.
					grounded = Physics2D.Linecast (transform.position, groundCheck.position, 1 << LayerMask.NameToLayer ("Ground"));

					// If the jump button is pressed and the player is grounded then the player should jump.
					if (Input.GetMouseButtonDown (0) && grounded) {
							Vector3 theScreenPoint = Input.mousePosition;
							// Taps in the top quarter of the screen are ignored; the right half
							// gives a full jump and the left half a half-height jump.
							if (theScreenPoint.y < Screen.height - (Screen.height / 4)) {
									if (Input.mousePosition.x > (Screen.width / 2))
											lowJump = false;
									else
											lowJump = true;
									jump = true;
							} 
					} else if (Input.GetKeyDown (KeyCode.X) || Input.GetKeyDown (KeyCode.Z)) {
							if (grounded) {
									if (Input.GetKeyDown (KeyCode.X))
											lowJump = false;
									else
											lowJump = true;
									
									jump = true;
							}
					}
					// jumpLocked overrides any jump requested this frame.
					if (jumpLocked)
							jump = false;
					move ();
			}
		}
	
		void move ()
		{
				// h is fixed at 1, so the player always runs right; force is added only below
				// maxSpeed, and speed is clamped afterward.
				if(ativo){
		
				// Cache the horizontal input.
				float h = 1;
		
				// The Speed animator parameter is set to the absolute value of the horizontal input.
				anim.SetFloat ("Speed", Mathf.Abs (h));
		
				// If the player is changing direction (h has a different sign to velocity.x) or hasn't reached maxSpeed yet...
				if (h * GetComponent<Rigidbody2D>().velocity.x < maxSpeed)
						// ... add a force to the player.
						GetComponent<Rigidbody2D>().AddForce (Vector2.right * h * moveForce);
				Vector2 vel = GetComponent<Rigidbody2D>().velocity;
				// If the player's horizontal velocity is greater than the maxSpeed...
				if (Mathf.Abs (vel.x) > maxSpeed)
						// ... set the player's velocity to the maxSpeed in the x axis.
						GetComponent<Rigidbody2D>().velocity = new Vector2 (Mathf.Sign (GetComponent<Rigidbody2D>().velocity.x) * maxSpeed, GetComponent<Rigidbody2D>().velocity.y);
		
		
				// If the jump button is pressed and the player is grounded then the player should jump.
				if (jump) {
						// Add a vertical force to the player.
						anim.SetBool ("Jump", true);
						jumpingAnim = true;
						countJump = 0;
						// A low jump uses half of jumpForce, for example 5 with the default of 10.
						if (lowJump)
								GetComponent<Rigidbody2D>().AddForce (new Vector2 (0f, jumpForce / 2));
						else
								GetComponent<Rigidbody2D>().AddForce (new Vector2 (0f, jumpForce));
						// Make sure the player can't jump again until the jump conditions from Update are satisfied.
						jump = false;
				}

				Vector2 vel2 = GetComponent<Rigidbody2D> ().velocity;
				// Falling is set only past 20 units per second downward and is cleared on touching
				// ground.
				if (vel2.y < -20f) {
						anim.SetBool ("Falling", true);
				} else if (grounded) {
						anim.SetBool ("Falling", false);
				}
				// The jump animation ends only after half a second and once the body rests on the
				// ground, so still-grounded takeoff frames do not cancel it.
				if (jumpingAnim && countJump > 0.5f) {
						if (GetComponent<Rigidbody2D> ().velocity.y == 0 && grounded) {
								anim.SetBool ("Jump", false);
								jumpingAnim = false;
								countJump = 0;
								return;
						}
				}
				// Counts time since the jump began; it is skipped on the frame the jump ends.
				countJump += Time.deltaTime;

			}
	}

	
	/// <summary>
	/// Called on exits and teleports so the player carries no velocity or spin into the new
	/// position.
	/// </summary>
	void resetVelocity(){

		GetComponent<Rigidbody2D>().Sleep();
		gameObject.SetActive(false);
		gameObject.SetActive(true);
		GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		GetComponent<Rigidbody2D>().angularVelocity = 0f;

	}
	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "piece") {
			other.gameObject.SendMessage("hit",SendMessageOptions.DontRequireReceiver);
		} else if (other.gameObject.tag == "exit") {
			ativo = false;
			// Time stays stopped until WakeUp restores the time scale and ativo.
			Time.timeScale = 0f;
			GameObject.Find ("blackboard").SendMessage ("goBlack");
			resetVelocity();
			other.gameObject.SendMessage ("requestPosition", SendMessageOptions.DontRequireReceiver);

		} else if (other.gameObject.tag == "exit2") {
			other.gameObject.SendMessage ("requestPositionNow", SendMessageOptions.DontRequireReceiver);
		} else if (other.gameObject.tag == "exit3") {
			ativo = false;
			resetVelocity();
			Time.timeScale = 0f;
			GameObject.Find ("blackboard").SendMessage ("goBlack");
			other.gameObject.SendMessage ("requestPosition", SendMessageOptions.DontRequireReceiver);
		} else if (other.gameObject.tag == "menu") {
			// With RequireReceiver, a menu-tagged object that has no click method logs an error.
			other.gameObject.SendMessage ("click", SendMessageOptions.RequireReceiver);
		} else if (other.gameObject.tag == "stageEvent") {
			other.gameObject.SendMessage("eventActive",SendMessageOptions.DontRequireReceiver);
		} else if (other.gameObject.tag == "teleport") {
			resetVelocity();
		
			other.gameObject.SendMessage("teleportTo",SendMessageOptions.DontRequireReceiver);
		}
		
	}
	/// <summary>
	/// Stores the target for moveToNewPos; nothing moves until that method is called.
	/// </summary>
	public void getTargetPos(Vector2 posReceived){
		newPos = posReceived;
	}

	void wait(){
		ativo = false;

	}
	
	/// <summary>
	/// Also disables this component, so Update stops entirely and gravity stays off until both are
	/// restored elsewhere.
	/// </summary>
	void stop(){
		wait();
		stopFall();
		gameObject.GetComponent<PlayerControl>().enabled=false;
	}
	void stopFall(){
		GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		GetComponent<Rigidbody2D>().gravityScale = 0;
		GetComponent<Rigidbody2D>().angularVelocity = 0f;
	}
	void WakeUp(){
		Time.timeScale = 1f;
		ativo = true;
		GetComponent<Rigidbody2D>().WakeUp();
	}
	
	void moveToNewPos()
	{
		
		transform.position = newPos;
		// Targets below y -700 use the secondary background and get a camera correction instead of
		// a random effect.
		if (newPos.y<-700) {
		  	GameObject.Find("back").SendMessage ("setSecondary");
			Camera.main.gameObject.SendMessage("correctMainCamera");
		}else{
			GameObject.Find("back").SendMessage ("setPrimary");
			Camera.main.gameObject.SendMessage("applyRandomEffect");
		}
	}

		
	


	
}
