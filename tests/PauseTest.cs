/*
 * Drives the level's pause menu and end-game scripts through the shared World helpers. It presses
 * Escape, clicks buttons and runs simulated time, then checks Time.timeScale, which named objects
 * GameObject.Find reaches, PlayerPrefs and the console text caught in log. Each test starts from
 * StartLevel, so the level is loaded and already running before anything is pressed. The end-game
 * tests make a Settings object before that.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PauseTest : World {
	[Fact]
	public void EscapePausesWithTheButtonsAndAgainResumes(){
		StartLevel();
		Key(KeyCode.Escape);
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("Ad hideBanner", log.ToString());
		// Time stops at once, but the menu's buttons appear only after 0.4 s more of engine time,
		// although timeScale is then 0.
		Assert.Null(Find("Resume"));
		Engine.Run(0.4f);
		Assert.NotNull(Find("Resume"));
		Assert.NotNull(Find("Quit"));
		Assert.Null(Find("PauseButton"));
		Key(KeyCode.Escape);
		Engine.Run(0.4f);
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(Find("Resume"));
		Assert.NotNull(Find("PauseButton"));
		Assert.Contains("Ad showBanner", log.ToString());
	}

	[Fact]
	public void EscapeIsIgnoredWhileBackIsLockedAndClosesAnOpenRemoveAdsPanel(){
		StartLevel();
		button buttons = Find("buttonsManager").GetComponent<button>();
		buttons.lockBack();
		Key(KeyCode.Escape);
		Assert.Equal(1f, Time.timeScale);
		buttons.unlockBack();
		string[] panel = { "backads", "t_paywhat", "t_pay1", "t_pay2", "t_pay3", "Back", "Restore" };
		foreach(string name in panel) Make(name, 0, 0);
		buttons.removeAdsOpen();
		Key(KeyCode.Escape);
		foreach(string name in panel) Assert.Null(Find(name));
		// With the panel open, Escape closes it instead of pausing: the flag clears and timeScale
		// stays 1.
		Assert.False(buttons.removeAds);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void PauseMenuButtonsRateBuyQuitAndLoadScenes(){
		StartLevel();
		Key(KeyCode.Escape);
		Engine.Run(0.4f);
		Find("Rate").GetComponent<Button>().onClick.Invoke();
		Quit quit = Find("Quit").GetComponent<Quit>();
		quit.buy1();
		quit.buy3();
		quit.restore();
		quit.twitter();
		string text = log.ToString();
		Assert.Contains("OpenURL https://studio.example/", text);
		Assert.Contains("IAP buyTier1: not paid", text);
		Assert.Contains("IAP restoreClicked: nothing restored", text);
		Assert.Contains("OpenURL https://twitter.com/example_studio", text);
		// Buying and restoring are expected to log their failures and leave noAds at 0.
		Assert.Equal(0, PlayerPrefs.GetInt("noAds"));
		Find("Quit").GetComponent<Button>().onClick.Invoke();
		Assert.True(Engine.quit);
		Find("Menu").GetComponent<Button>().onClick.Invoke();
		// The scene change is read only after one more frame has run.
		Engine.Frame(1f / 60);
		Assert.Equal("LoadMenu", Application.loadedLevelName);
		Make("Play", 0, 0).AddComponent<ButtonPlay>().SendMessage("Click");
		Engine.Frame(1f / 60);
		Assert.Equal("Level", Application.loadedLevelName);
	}

	[Fact]
	public void EndGameZoomsInThenOutAndResetsTheGame(){
		Settings();
		StartLevel();
		Find("Door").SetActive(false);
		Engine.Run(3f);
		Touch("stageEvent").AddComponent<EndGame>();
		Engine.Run(0.05f);
		Assert.Equal(0f, Find("Player").GetComponent<Rigidbody2D>().gravityScale);
		Assert.Equal(5f, Camera.main.fieldOfView);
		Assert.Null(Find("PauseButton"));
		Assert.NotNull(Find("textEnd1"));
		Assert.Contains("CustomEvent gameComplete timeLeft=7*59", log.ToString());
		// The times add up: 0.05 s after the trigger the field of view is 5. Five seconds later it
		// is 13 and blueCount is 1. After 27 s more the menu is loaded and blueCount is back to 0.
		Engine.Run(5f);
		Assert.Equal(13f, Camera.main.fieldOfView);
		Assert.Equal(1, PlayerPrefs.GetInt("blueCount"));
		Engine.Run(27f);
		Assert.Equal("LoadMenu", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("blueCount"));
	}

	[Fact]
	public void EndGame2ResetsAndLoadsAtOnce(){
		Settings();
		StartLevel();
		PlayerPrefs.SetInt("Red7", 1);
		Touch("stageEvent").AddComponent<EndGame2>();
		Engine.Run(0.05f);
		Assert.Equal("LoadMenu", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("Red7"));
	}
}
