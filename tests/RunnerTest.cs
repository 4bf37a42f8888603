/*
 * Builds the second runner's scene by hand and checks PlayerController with its limb controllers:
 * the frozen start, the tap that starts the run, jumping, the handoff between ground boxes, the
 * push from layers 8 and 10, and pieces and exits. Build has to set the player field before Limb
 * and Box run, because Limb parents each limb to the player and Box places objects relative to its
 * x. WakeUp is the shared start: it checks that time is frozen and the player is still at x 0,
 * then taps and waits 1.1 s.
 */
using UnityEngine;
using Xunit;

public class RunnerTest : World {
	PlayerController player;
	Rigidbody2D body;

	/// <summary>
	/// The second runner's scene: the player with its feet, arm and leg, the ground on layer 8, and the boards.
	/// </summary>
	void Build(){
		Make("Main Camera", 0, 0, "MainCamera").AddComponent<Camera>();
		Camera hudCam = Make("HUD Camera", 1000, 0).AddComponent<Camera>();
		GameObject go = Make("Player", 0, 1);
		body = go.AddComponent<Rigidbody2D>();
		go.AddComponent<BoxCollider2D>();
		player = go.AddComponent<PlayerController>();
		player.feet = Limb("feet", 0, 0.4f).AddComponent<bodyController>();
		Limb("arm", 0.8f, 1.3f).AddComponent<armController>();
		Limb("leg", 0.8f, 0.8f).AddComponent<legController>();
		// Box offsets x from the player at 0, so the 300-wide ground is centred at 100 and spans x
		// -50 to 250.
		Box("Ground", 100, 0, 8).size = new Vector2(300, 1);
		Make("blackboard", 0, 0).AddComponent<MeshRenderer>();
		Find("blackboard").AddComponent<blackboard>().hud = Make("hud", 0, 0);
		GameObject board = Make("whiteboard", 1000, 0, "whiteboard");
		board.AddComponent<whiteboard>();
		board.AddComponent<BoxCollider>().size = new Vector3(20, 12, 1);
		Make("buttonsManager", 0, 0).AddComponent<button>().hudCam = hudCam;
	}

	/// <summary>
	/// Each limb is a 0.4 by 0.2 trigger parented to the player, so it follows the body and reports
	/// contacts without blocking it.
	/// </summary>
	GameObject Limb(string name, float x, float y){
		GameObject limb = Make(name, x, y);
		limb.transform.parent = player.transform;
		BoxCollider2D box = limb.AddComponent<BoxCollider2D>();
		box.isTrigger = true;
		box.size = new Vector2(0.4f, 0.2f);
		return limb;
	}

	BoxCollider2D Box(string name, float dx, float y, int layer){
		GameObject go = Make(name, player.transform.position.x + dx, y);
		go.layer = layer;
		return go.AddComponent<BoxCollider2D>();
	}

	void WakeUp(){
		Build();
		Engine.Run(0.5f);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(0f, player.transform.position.x);
		Tap(400, 240);
		Engine.Run(1.1f);
	}

	[Fact]
	public void RunnerStartsFrozenRunsAfterATapOnTheWhiteboardAndJumpsOnUp(){
		WakeUp();
		Assert.True(player.ativo);
		Assert.Equal(1f, Time.timeScale);
		Engine.Run(0.1f);
		Assert.Equal(6.8, body.velocity.x, 0.01);
		Key(KeyCode.UpArrow);
		Engine.Frame(1f / 60);
		Assert.True(body.velocity.y > 8);
		Engine.Run(0.1f);
		Assert.Equal(6.0, body.velocity.x, 0.01);
	}

	[Fact]
	public void FeetStayGroundedFromOneGroundBoxOntoTheNext(){
		WakeUp();
		// Ground's centre sits 149.5 behind the player, so with a half-width of 150 its right edge
		// is at player x + 0.5. Ground2's centre at +150.5 puts its left edge at that same x, so
		// the feet cross a seam with no gap.
		Find("Ground").transform.position = new Vector3(player.transform.position.x - 149.5f, 0, 0);
		Box("Ground2", 150.5f, 0, 8).size = new Vector2(300, 1);
		Engine.Run(0.5f);
		Assert.True(player.feet.grounded);
		Assert.Equal(6.8, body.velocity.x, 0.01);
	}

	[Theory]
	[InlineData(8, 0.8f, 1)]
	[InlineData(10, 1.3f, -1)]
	public void LegsPushUpOnLayer8AndTheArmDownOnLayer10(int layer, float y, int sign){
		WakeUp();
		// The wall's height matches a limb from Build: y 0.8 meets the leg and y 1.3 meets the
		// arm.
		Box("Wall", 0.8f, y, layer).size = new Vector2(4, 0.2f);
		Engine.Run(0.1f);
		Assert.Equal(sign, Mathf.Sign(body.velocity.y));
		Assert.True(Mathf.Abs(body.velocity.y) > 1);
	}

	[Fact]
	public void PiecesCountAndExitsMoveThePlayerOrEndTheRun(){
		WakeUp();
		// Tall enough for the arm and the leg to touch it in the same step.
		BoxCollider2D piece = Box("Piece", 0.8f, 1.05f, 0);
		piece.isTrigger = true;
		// Spanning y 0.65 to 1.45, the piece meets both the leg at 0.8 and the arm at 1.3, yet
		// cont must come out as 1.
		piece.size = new Vector2(0.2f, 0.8f);
		piece.tag = "piece";
		Engine.Run(0.05f);
		Assert.Equal(1, player.cont);
		Assert.Null(Find("Piece"));

		BoxCollider2D door = Box("Exit", 0, 1, 0);
		door.isTrigger = true;
		door.tag = "exit";
		door.gameObject.AddComponent<exit>().targetPos = new Vector2(50, 3);
		Engine.Run(1.2f);
		Assert.Equal(new Vector3(50, 3, 0), player.transform.position);
		Assert.False(player.ativo);
		Tap(400, 240);
		Engine.Run(1.1f);
		Assert.True(player.ativo);

		player.cont = 23;
		door.transform.position = player.transform.position;
		Engine.Run(0.05f);
		Assert.Equal("Logo", Application.loadedLevelName);
	}
}
