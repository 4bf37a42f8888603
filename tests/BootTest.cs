/*
 * Runs the boot chain from Logo for 300 frames at 60 per second, noting each change of loaded
 * scene. It checks the order Logo, PreMenu, Menu, the Settings object and the PlayerPrefs
 * defaults. It then checks that a changed snoozeCount survives another Logo load and when LoadMenu
 * hands over to Menu.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class BootTest : World {
	[Fact]
	public void BootLoadsEachSceneInTurnAndSavesTheDefaultsOnce(){
		Application.LoadLevel("Logo");
		List<string> scenes = new List<string>();
		for(int frame = 0; frame < 300; frame++){
			Engine.Frame(1f / 60);
			if(scenes.Count == 0 || scenes[scenes.Count - 1] != Application.loadedLevelName) scenes.Add(Application.loadedLevelName);
		}
		Assert.Equal(new[] { "Logo", "PreMenu", "Menu" }, scenes);
		Assert.NotNull(Find("Settings"));
		Assert.Equal(3, PlayerPrefs.GetInt("snoozeCount"));
		Assert.Equal(10, PlayerPrefs.GetInt("snoozeMinutes"));
		Assert.Equal(1, PlayerPrefs.GetInt("firstBoot"));

		PlayerPrefs.SetInt("snoozeCount", 1);
		// PlayerPrefs keep their values across Engine.Reset, as the snoozeCount of 1 set before it
		// is read back after Logo loads again.
		Engine.Reset();
		Scenes.Register();
		Load("Logo");
		Assert.Equal(1, PlayerPrefs.GetInt("snoozeCount"));
		Load("LoadMenu");
		// LoadMenu still shows at 1.4 s and Menu at 1.6 s, so the switch falls between the two.
		Engine.Run(1.4f);
		Assert.Equal("LoadMenu", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void AnalyticsStartsWithThePreMenu(){
		Load("PreMenu");
		Assert.Contains("UnityAnalytics StartSDK", log.ToString());
	}
}
