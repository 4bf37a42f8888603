/*
 * Drives the player in the Level scene. It covers running, and jumps by tap or key. It covers
 * coloured pieces that count toward 100 per colour and stay collected, and the sound setting. It
 * covers the door that stops time until the whiteboard is dismissed, and the other exits, doors
 * and portal that give the player a new position. Rise reads the player's vertical speed, which
 * most jump assertions check.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTest : World {
	static float Rise(){
		return Find("Player").GetComponent<Rigidbody2D>().velocity.y;
	}

	[Fact]
	public void PlayerRunsRightAtMaxSpeedAndJumpsHighOnATapOnTheRight(){
		PlayerControl player = StartLevel();
		Assert.True(player.ativo);
		Engine.Run(1f);
		Assert.Equal(player.maxSpeed, Find("Player").GetComponent<Rigidbody2D>().velocity.x);
		// A tap at x 600 is on the right half of the 800-wide screen and gives the high jump of
		// 10.
		Tap(600, 100);
		Assert.Equal(10.0, Rise(), 0.01);
	}

	[Fact]
	public void JumpsNeedTheGroundAnUnlockedPlayerAndATapBelowTheTopQuarter(){
		PlayerControl player = StartLevel();
		Find("Door").SetActive(false);
		// y 400 is above 360, three quarters of the 480 height, so this tap gives no jump; the
		// left-half tap that follows gives the low jump of 5.
		Tap(600, 400);
		Assert.Equal(0f, Rise());
		Tap(200, 100);
		Assert.Equal(5.0, Rise(), 0.01);
		Engine.Run(0.1f);
		// 0.1 s after the jump the player is still in the air, so X gives no new jump and gravity
		// has already lowered the rise below 5.
		Key(KeyCode.X);
		Assert.True(Rise() < 5);
		Engine.Run(1.5f);
		Key(KeyCode.X);
		Assert.Equal(10.0, Rise(), 0.01);
		Engine.Run(2.5f);
		Key(KeyCode.Z);
		Assert.Equal(5.0, Rise(), 0.01);
		Engine.Run(1.5f);
		player.jumpLocked = true;
		Key(KeyCode.X);
		Assert.Equal(0f, Rise());
	}

	[Fact]
	public void PiecesCountOnTheHudAndStayGoneOnTheNextLoad(){
		StartLevel();
		Engine.Run(3.2f);
		foreach(string colour in new[] { "blue", "green", "red", "yellow" }){
			Assert.Equal(1, PlayerPrefs.GetInt(colour + "Count"));
			Assert.Equal("1/100", Find("t_hub_" + colour).GetComponent<TextMesh>().text);
			Assert.Equal("1", Find("t_" + colour).GetComponent<Text>().text);
		}
		// Each collected piece is also saved under its own name with 1, and the reload drops those
		// pieces from the scene.
		Assert.Equal(1, PlayerPrefs.GetInt("Blue1"));
		Load("Level");
		Assert.Null(Find("Blue1"));
		Assert.Null(Find("Yellow1"));
		Assert.Equal("1/100", Find("t_hub_red").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void APieceCountsOnceAndAHundredCompleteTheColour(){
		// A green count already at 100 completes green on load: its exit goes, GreenComplete is
		// set and its hud text moves to z 5000, while blue at 99 needs one more piece.
		PlayerPrefs.SetInt("blueCount", 99);
		PlayerPrefs.SetInt("greenCount", 100);
		Load("Level");
		Assert.Null(Find("exitGreen"));
		Assert.Equal(1, PlayerPrefs.GetInt("GreenComplete"));
		Assert.Equal(5000f, Find("t_hub_green").transform.position.z);
		Assert.NotNull(Find("exitBlue"));
		Find("Blue1").SendMessage("hit");
		// The second hit on the same piece adds nothing, so blueCount stops at 99 + 1 = 100;
		// green, already complete, still counts to 101.
		Find("Blue1").SendMessage("hit");
		Assert.Equal(100, PlayerPrefs.GetInt("blueCount"));
		Assert.Equal(1, PlayerPrefs.GetInt("BlueComplete"));
		Assert.Null(Find("exitBlue"));
		Assert.Contains("CustomEvent blueComplete blueComplete=100", log.ToString());
		Engine.Run(1.6f);
		Assert.Null(Find("Blue1"));
		Find("Green1").SendMessage("hit");
		Assert.Equal(101, PlayerPrefs.GetInt("greenCount"));
		Engine.Run(1.6f);
		Assert.True(Find("t_green").GetComponent<Animation>().IsPlaying("HUDout"));
	}

	[Fact]
	public void SoundOffSilencesPiecesAndDoors(){
		StartLevel();
		AudioSource piece = Find("Red1").GetComponent<AudioSource>();
		GameObject door = Make("SoundDoor", 0, 0);
		AudioSource doorAudio = door.AddComponent<AudioSource>();
		door.AddComponent<exit>().sound = true;
		// The sound preference is inverted: 1 silences pieces and doors, 0 lets them play.
		PlayerPrefs.SetInt("sound", 1);
		Find("Red1").SendMessage("hit");
		door.SendMessage("doorPosition");
		Assert.False(piece.isPlaying);
		Assert.False(doorAudio.isPlaying);
		PlayerPrefs.SetInt("sound", 0);
		Find("Blue1").SendMessage("hit");
		door.SendMessage("doorPosition");
		Assert.True(Find("Blue1").GetComponent<AudioSource>().isPlaying);
		Assert.True(doorAudio.isPlaying);
	}

	/// <summary>
	/// Runs the player into the level's door and stops when the whiteboard waits at the other side.
	/// </summary>
	static PlayerControl ThroughTheDoor(Vector2 target){
		PlayerControl player = StartLevel();
		Find("Door").GetComponent<exit>().targetPos = target;
		Engine.Run(4f);
		Assert.Equal(0f, Time.timeScale);
		Engine.Run(1.1f);
		return player;
	}

	[Fact]
	public void DoorFadesMovesThePlayerAndWaitsForTheWhiteboard(){
		Quaternion tilt = Quaternion.Euler(0, 0, 0.5f);
		Load("Level");
		Camera.main.transform.rotation = tilt;
		PlayerControl player = ThroughTheDoor(new Vector2(40, 2));
		Assert.Contains("Ad showBanner", log.ToString());
		Assert.Equal(new Vector3(40, 2, 0), player.transform.position);
		Assert.False(player.ativo);
		Assert.Equal(1f, Find("blackboard").GetComponent<Renderer>().material.color.a);
		Assert.True(Find("BackPrimary").activeSelf);
		// Any one of a changed field of view, a rotation other than the 0.5 degree tilt or an
		// offcamera object passes this check.
		Assert.True(Camera.main.fieldOfView != 60 || !Camera.main.transform.rotation.Equals(tilt) || Find("offcamera") != null);
		Key(KeyCode.Space);
		// Waits up to 120 frames, 2 s at 60 per second, for the Space press to give control back.
		for(int frame = 0; frame < 120 && !player.ativo; frame++) Engine.Frame(1f / 60);
		Assert.True(player.ativo);
		Assert.Equal(new Vector3(40, 2, 0), player.transform.position);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0f, Find("blackboard").GetComponent<Renderer>().material.color.a);

		// A whiteboard click afterwards leaves a 0.5 time scale as it is rather than setting it to
		// 1.
		Time.timeScale = 0.5f;
		Find("whiteboard").SendMessage("Click");
		Engine.Run(1.5f);
		Assert.Equal(0.5f, Time.timeScale);
	}

	[Fact]
	public void DoorBelowMinus700UsesTheSecondBackgroundAndCorrectsTheCamera(){
		Load("Level");
		Camera.main.GetComponent<InvertCamera>().cameraInverted = true;
		// A target y of -800 is below -700, which selects the second background and clears an
		// inverted camera.
		ThroughTheDoor(new Vector2(40, -800));
		Assert.True(Find("BackSecondary").activeSelf);
		Assert.False(Find("back").transform.GetChild(0).gameObject.activeSelf);
		Assert.False(Camera.main.GetComponent<InvertCamera>().cameraInverted);
	}

	[Fact]
	public void OtherExitsHandOnTheirPositions(){
		PlayerControl player = StartLevel();
		GameObject world = Make("World", 0, 0);
		world.SetActive(false);
		exitWorld exitWorld = Touch("exit3").AddComponent<exitWorld>();
		exitWorld.posx1 = 70;
		exitWorld.posy = 3;
		exitWorld.turnOn = world;
		// The touch has given the player the exitWorld position (70, 3) within 0.05 s; after the
		// WakeUp message the World object is on.
		Engine.Run(0.05f);
		Assert.Equal(new Vector2(70, 3), player.newPos);
		Engine.Run(1.2f);
		player.SendMessage("WakeUp");
		Engine.Run(0.2f);
		Assert.True(world.activeSelf);

		Touch("exit2").AddComponent<exit>().targetPos = new Vector2(90, 5);
		Engine.Run(0.02f);
		Assert.Equal(90.0, player.transform.position.x, 0.2);
		Make("Door2", 0, 0).AddComponent<Door>().targetPos = new Vector2(11, 12);
		Find("Door2").SendMessage("requestPosition");
		Assert.Equal(new Vector2(11, 12), player.newPos);

		Portal portal = Touch("teleport").AddComponent<Portal>();
		portal.targetPos = new Vector2(200, 4);
		Engine.Run(0.05f);
		Assert.Equal(200.0, player.transform.position.x, 0.2);
		portal.targetPos = new Vector2(300, 4);
		// A second teleport right away is ignored and the player stays near x 200; after 1 s the
		// next one reaches 300.
		portal.teleportTo();
		Assert.Equal(200.0, player.transform.position.x, 0.2);
		Engine.Run(1f);
		portal.teleportTo();
		Assert.Equal(300f, player.transform.position.x);
	}
}
