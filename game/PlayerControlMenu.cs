using UnityEngine;

public class PlayerControlMenu : MonoBehaviour {
	[HideInInspector]
	public bool facingRight = true;
	[HideInInspector]
	public bool jump = false;
	public float moveForce = 365f;
	public float maxSpeed = 5f;
	public float jumpForce = 10f;
	public bool lowjump = false;
	private Transform groundCheck;
	private bool grounded = false;
	private Animator anim;
	public Vector2 newPos;
	public int cont;
	public bool ativo;
	public Vector3 tempPos;
	public float variationY;
	private bool jumpingAnim;
	private float countJump;
	private bool lowJump;
	public bool jumpLocked = false;
	public GameObject hudCam;
	private int tutorialOn;
	
	void Awake(){
		groundCheck = transform.Find("groundCheck");
		anim = GetComponent<Animator>();
		jumpingAnim = false;
		anim.SetBool("Falling", true);
		jumpLocked = false;
		
		// PlayerPrefs returns 0 when the key was never saved, so a first run starts at tutorial
		// step 0; -1 means the tutorial is finished and its overlay is removed.
		tutorialOn = PlayerPrefs.GetInt("tutorialOn");
		
		if(tutorialOn == -1){
			Destroy(GameObject.Find("Tutorial").gameObject);
		}
		else if(tutorialOn == 1){
			// A run quit at step 1 lays the prompts out again as step 0 left them.
			GameObject.Find("TextLeft").SetActive(false);
			GameObject.Find("BlackLeft").SetActive(false);
			GameObject.Find("WhitePillar").transform.localPosition -=new Vector3(0f,0f,500f);
			tutorialF2();
		}
	}

	// Update is called once per frame
	void Update()
	{
		if(ativo)
		{
			//play menu
			grounded = Physics2D.Linecast(transform.position, groundCheck.position, 1 << LayerMask.NameToLayer("Ground"));
			
			// A click or a key press needs the ground check.
			if((Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.X) || Input.GetKeyDown(KeyCode.Z)) && grounded){
				if(tutorialOn == -1){
					regularMovement();
				}
				else{
					MenuMovement();
				}
			}
		}
		if(Input.GetKeyUp(KeyCode.Escape)){
			Application.Quit();
		}
	}
	
	/// <summary>
	/// Tutorial step 0 accepts only a low jump (Z or left half of the screen); step 1 accepts only
	/// a high jump (X or right half). The wrong input sets no jump, and so does any input while
	/// step 0's jump waits for tutorialF2.
	/// </summary>
	public void MenuMovement(){
		if(tutorialOn==0 && !IsInvoking("tutorialF2")){
			if(Input.GetKeyDown(KeyCode.X)){
				lowJump = false;
			}
			else if(Input.GetKeyDown(KeyCode.Z)){
				lowJump = true;
				jump=true;
				GameObject.Find("TextLeft").SetActive(false);
				GameObject.Find("BlackLeft").SetActive(false);
				// Pushing the pillar 500 back on z hides it without deactivating it, so
				// GameObject.Find can still locate it when tutorialF2 brings it forward again.
				GameObject.Find("WhitePillar").transform.localPosition -=new Vector3(0f,0f,500f);
				
				// The delay lets the low jump play out before the second tutorial prompt appears.
				Invoke("tutorialF2", 1.5f);
			}
			else{
				if(Input.mousePosition.x>Screen.width/2){
					jump=false;
				}
				else if(Input.mousePosition.x<=Screen.width/2){
					lowJump = true;
					jump=true;
					GameObject.Find("TextLeft").SetActive(false);
					GameObject.Find("BlackLeft").SetActive(false);
					GameObject.Find("WhitePillar").transform.localPosition -=new Vector3(0f,0f,500f);
					
					Invoke("tutorialF2", 1.5f);
				}
			}
		}
		else if(tutorialOn==1){
			
			if(Input.GetKeyDown(KeyCode.X)){
				lowJump = false;
				jump=true;
				GameObject.Find("TextRight").SetActive(false);
				GameObject.Find("BlackRight").SetActive(false);
				GameObject.Find("WhitePillar").SetActive(false);
				// Saving -1 makes later runs skip the tutorial and destroy its overlay in Awake.
				tutorialOn=-1;
				PlayerPrefs.SetInt("tutorialOn", tutorialOn);
			}
			else if(Input.GetKeyDown(KeyCode.Z)){
				lowJump = true;
			}
			else{
				if(Input.mousePosition.x<Screen.width/2){
					jump=false;
				}
				else if(Input.mousePosition.x>=Screen.width/2){
					lowJump = false;
					jump=true;
					GameObject.Find("TextRight").SetActive(false);
					GameObject.Find("BlackRight").SetActive(false);
					GameObject.Find("WhitePillar").SetActive(false);
					tutorialOn=-1;
					PlayerPrefs.SetInt("tutorialOn", tutorialOn);
				}
			}
		}
	}
	
	/// <summary>
	/// Moves the right-side prompt and pillar forward 500 on z, undoing the push made in step 0.
	/// </summary>
	public void tutorialF2(){
		tutorialOn=1;
		GameObject.Find("TextRight").transform.localPosition +=new Vector3(0f,0f,500f);
		GameObject.Find("BlackRight").transform.localPosition +=new Vector3(0f,0f,500f);
		GameObject.Find("WhitePillar").transform.localPosition +=new Vector3(0f,0f,500f);
		PlayerPrefs.SetInt("tutorialOn", tutorialOn);
	}
	
	/// <summary>
	/// A click jumps high on the right half and low on the left; a key press jumps high on X and
	/// low on Z, wherever the cursor is.
	/// </summary>
	public void regularMovement(){
		if(Input.GetMouseButtonDown(0) && Input.mousePosition.x>Screen.width/2){
			lowJump = false;
		}
		else if(Input.GetMouseButtonDown(0) && Input.mousePosition.x<=Screen.width/2){
			lowJump = true;
		}
		else if(Input.GetKeyDown(KeyCode.X) || Input.GetKeyDown(KeyCode.Z)){
			if(Input.GetKeyDown(KeyCode.X)){
				lowJump = false;
			}
			else{
				lowJump = true;
			}
		}
		
		if(grounded){
			jump=true;
		}
		
		// jumpLocked wins over any jump request; it is set by the slow-time event and cleared by
		// the speed-up event.
		if(jumpLocked){
			jump=false;
		}
	}
	
	public void jumpLow(){
		if(grounded){
			lowJump=true;
			jump = true;
		}
	}
	
	public void jumpHigh(){
		if(grounded){
			lowJump=false;
			jump = true;
		}
	}
	
	void stop(){
		gameObject.GetComponent<PlayerControlMenu>().enabled = false;
	}
	
	void FixedUpdate()
	{
		if(ativo){
			
			// If the player is changing direction (h has a different sign to velocity.x) or hasn't reached maxSpeed yet...
				// ... add a force to the player.
				float h = 1;
				anim.SetFloat("Speed", Mathf.Abs(h));
				// The character always runs right (h is 1); force is added only while under
				// maxSpeed, and the next check clamps any overshoot.
				if(h * GetComponent<Rigidbody2D>().velocity.x < maxSpeed)
					GetComponent<Rigidbody2D>().AddForce(Vector2.right * h * moveForce);
				
				// If the player's horizontal velocity is greater than the maxSpeed...
				if(Mathf.Abs(GetComponent<Rigidbody2D>().velocity.x) > maxSpeed)
					// ... set the player's velocity to the maxSpeed in the x axis.
					GetComponent<Rigidbody2D>().velocity = new Vector2(Mathf.Sign(GetComponent<Rigidbody2D>().velocity.x) * maxSpeed, GetComponent<Rigidbody2D>().velocity.y);
			if(jump)
			{
				anim.SetBool("Jump",true);
				jumpingAnim=true;
				countJump = 0.0f;
				if(lowJump){
					// A low jump applies half the force, for example 5 when jumpForce is 10.
					GetComponent<Rigidbody2D>().AddForce(new Vector2(0f, jumpForce/2));
				}
				else{
					GetComponent<Rigidbody2D>().AddForce(new Vector2(0f, jumpForce));
				}
				jump = false;
			}
			
			// Falling is set only below -20 so ordinary jump descents keep the jump animation.
			if(GetComponent<Rigidbody2D>().velocity.y < -20){
				anim.SetBool("Falling",true);
			}
			else if(grounded){
				anim.SetBool("Falling",false);
			}
			
			// The 0.5 s wait keeps the jump animation from ending on the frame of takeoff, while
			// the body still rests on the ground.
			if(jumpingAnim && countJump>0.5){
				if(GetComponent<Rigidbody2D>().velocity.y == 0 && grounded){
					anim.SetBool("Jump",false);
					jumpingAnim=false;
					countJump=0f;
					return;
				}
			}
			countJump+=Time.deltaTime;
		}
	}


	void OnTriggerEnter2D(Collider2D other) {
		if(other.gameObject.tag == "piece"){
			cont+=1;
			other.gameObject.SendMessage("hit",SendMessageOptions.DontRequireReceiver);
		}
		else if(other.gameObject.tag == "exit"){
			ativo=false;
			// Time stops until WakeUp restores timeScale to 1.
			Time.timeScale=0f;
			GameObject.Find("blackboard").SendMessage("goBlack");
			other.gameObject.SendMessage("requestPosition",SendMessageOptions.DontRequireReceiver);
		}
		else if(other.gameObject.tag == "exit2"){
			other.gameObject.SendMessage("requestPositionNow",SendMessageOptions.DontRequireReceiver);
		}
		else if(other.gameObject.tag == "exit3"){
			ativo=false;
			Time.timeScale=0f;
			GameObject.Find("blackboard").SendMessage("goBlack");
			GameObject.Find("whiteboard").SendMessage("allowBackChange", SendMessageOptions.DontRequireReceiver);
			other.gameObject.SendMessage("requestPosition",SendMessageOptions.DontRequireReceiver);
		}
		else if(other.gameObject.tag == "menu"){
			other.gameObject.SendMessage("click");
		}
		else if(other.gameObject.tag == "stageEvent"){
			other.gameObject.SendMessage("eventActive",SendMessageOptions.DontRequireReceiver);
		}
		else if(other.gameObject.tag == "teleport"){
			other.gameObject.SendMessage("teleportTo",SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void getTargetPos(Vector2 posReceived){
		newPos=posReceived;
	}
	
	void wait(){
		ativo = false;
		GetComponent<Rigidbody2D>().velocity = Vector2.zero;
	}
	
	void WakeUp(){
		ativo=true;
		Time.timeScale=1f;
	}
	
	void moveToNewPos(){
		transform.position = newPos;
	}
}
