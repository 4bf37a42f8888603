/*
 * Checks the stage-event scripts by adding each one to a trigger from Touch, tagged stageEvent and
 * placed at the player's feet, then running time. SlowTime and SpeedTime are checked on time
 * scale, jump lock and title position. ColorPath is checked on the ghost platforms, and StageName
 * with StageEvent on animations.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StageTest : World {
	[Fact]
	public void SlowTimeThenSpeedTimeAndAllFourColoursHideTheHubExit(){
		PlayerControl player = StartLevel();
		GameObject title = Make("RedTitle", 0, 0);
		SlowTime slow = Touch("stageEvent").AddComponent<SlowTime>();
		slow.textColor = title;
		slow.targetPos = new Vector3(1, 2, 3);
		Engine.Run(0.05f);
		Assert.Equal(0.5f, Time.timeScale);
		Assert.True(player.jumpLocked);
		Assert.Equal(new Vector3(1, 2, 3), title.transform.localPosition);

		GameObject hub = Make("exitHub", 0, 0);
		// Three colours are saved and SpeedTime supplies the fourth through color, so the first
		// run hides the hub. After resetGame, the second run leaves it shown.
		foreach(string key in new[] { "BlueText", "GreenText", "YellowText" }) PlayerPrefs.SetInt(key, 1);
		for(int run = 0; run < 2; run++){
			SpeedTime speed = Touch("stageEvent").AddComponent<SpeedTime>();
			speed.textColor = title;
			speed.color = "RedText";
			speed.exitHub = hub;
			Engine.Run(0.1f);
			Assert.Equal(1f, Time.timeScale);
			Assert.False(player.jumpLocked);
			Assert.Equal(run == 0, !hub.activeSelf);
			Settings().resetGame();
			hub.SetActive(true);
		}
		// After SpeedTime the title's z ends at -997, not the 3 that SlowTime set.
		Assert.Equal(-997f, title.transform.localPosition.z);
	}

	[Fact]
	public void ColorPathRechecksTheGhostKeys(){
		StartLevel();
		Material solid = new Material();
		GameObject[] paths = new GameObject[4];
		for(int i = 0; i < 4; i++){
			paths[i] = Make("Path" + i, 100, 100);
			paths[i].AddComponent<BoxCollider2D>();
			paths[i].AddComponent<MeshRenderer>();
			paths[i].AddComponent<GhostPlatform>().condition = "BlueComplete";
			GhostCube cube = paths[i].AddComponent<GhostCube>();
			cube.condition = "BlueComplete";
			cube.matDefault = solid;
		}
		Engine.Frame(1f / 60);
		Assert.False(paths[3].GetComponent<BoxCollider2D>().enabled);
		// The key is set only after a frame in which the last path's collider stayed off. Turning
		// it on is therefore left to ColorPath's recheck, which also puts matDefault back on each
		// path.
		PlayerPrefs.SetInt("BlueComplete", 1);
		ColorPath colorPath = Touch("stageEvent").AddComponent<ColorPath>();
		colorPath.redPath = paths[0];
		colorPath.greenPath = paths[1];
		colorPath.bluePath = paths[2];
		colorPath.yellowPath = paths[3];
		colorPath.clock = Find("t_time");
		Engine.Run(0.3f);
		Assert.True(Find("t_time").GetComponent<AudioSource>().isPlaying);
		foreach(GameObject path in paths){
			Assert.True(path.GetComponent<BoxCollider2D>().enabled);
			Assert.Same(solid, path.GetComponent<MeshRenderer>().material);
		}
	}

	[Fact]
	public void StageNameShowsItsTitleForThreeSecondsAndStageEventStartsItsTarget(){
		StartLevel();
		StageName stage = Touch("stageEvent").AddComponent<StageName>();
		stage.world = Make("world", 0, 0);
		stage.b_world = Make("b_world", 0, 0);
		foreach(GameObject title in new[] { stage.world, stage.b_world }){
			title.AddComponent<Text>();
			title.AddComponent<Animation>();
		}
		stage.stage = "World 2";
		GameObject target = Make("Target", 0, 0);
		target.AddComponent<Animation>();
		target.AddComponent<animStart>();
		Touch("stageEvent").AddComponent<StageEvent>().targetObject = target;
		Engine.Run(0.05f);
		Assert.Equal("World 2", stage.b_world.GetComponent<Text>().text);
		Assert.True(stage.world.GetComponent<Animation>().IsPlaying("HUDin"));
		// StageEvent's target is checked as playing under the empty clip name; three more seconds
		// bring the title's HUDout.
		Assert.True(target.GetComponent<Animation>().IsPlaying(""));
		Engine.Run(3f);
		Assert.True(stage.b_world.GetComponent<Animation>().IsPlaying("HUDout"));
	}
}
