/*
 * Checks the Level scene's countdown, which runs eight hours from a start time saved through
 * SaveStart, and the alarm that follows when it runs out. The alarm offers snoozes that add ten
 * minutes and count down, sleeping pills that freeze the display, and a wake-up button that resets
 * saved progress and returns to LoadMenu. Click invokes a button's listeners, then runs two frames
 * so their effects show.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ClockTest : World {
	static string Shown(){
		return Find("t_time").GetComponent<TextMesh>().text;
	}

	static void Click(string name){
		Find(name).GetComponent<Button>().onClick.Invoke();
		Engine.Frame(1f / 60);
		Engine.Frame(1f / 60);
	}

	/// <summary>
	/// Loads the level 9 hours after the first play and waits for the alarm's buttons.
	/// </summary>
	static void TimeUp(){
		Settings();
		SaveStart(DateTime.Now.AddHours(-9));
		Load("Level");
		Engine.Run(3.6f);
	}

	[Fact]
	public void ClockCountsDownEightHoursFromTheSavedStart(){
		SaveStart(DateTime.Now.AddMinutes(-200));
		Load("Level");
		Engine.Run(1.1f);
		// A start 200 minutes ago leaves 480 - 200 = 280 minutes, 4 h 40 min, and 1.1 s later the
		// display has dropped to 4 h 39 min.
		Assert.Equal("4*39", Shown());

		SaveStart(DateTime.Now.AddHours(-27));
		Load("Level");
		Engine.Run(1.1f);
		Assert.NotNull(Find("alarm"));
	}

	[Fact]
	public void TimeUpBringsTheAlarmOnceAndStopsThePlayer(){
		TimeUp();
		Assert.Contains("Ad hideBanner", log.ToString());
		Assert.False(Find("Player").GetComponent<PlayerControl>().enabled);
		foreach(string name in new[] { "alarm", "alarmText", "SleepingPills", "WakeUp" }) Assert.NotNull(Find(name));
		Assert.True(Find("Snooze").GetComponent<Button>().interactable);
		Assert.Equal("Snooze (3)", Find("t_snoozeCount").GetComponent<Text>().text);
		Assert.True(Find("buttonsManager").GetComponent<button>().backLocked);
		Engine.Run(60f);
		// Splitting the log on the message gives two parts when it appears once, so a further 60 s
		// never hides the banner again.
		Assert.Equal(2, log.ToString().Split("Ad hideBanner").Length);
	}

	[Fact]
	public void SnoozeGivesTenMinutesThreeTimes(){
		TimeUp();
		Click("Snooze");
		Assert.Null(Find("alarm"));
		Engine.Run(1.1f);
		Assert.Equal("0*09", Shown());
		Assert.Equal(2, PlayerPrefs.GetInt("snoozeCount"));

		// With zero snooze minutes, the alarm is back right after the reload and onSnooze reads 0.
		PlayerPrefs.SetInt("snoozeMinutes", 0);
		log.GetStringBuilder().Clear();
		Load("Level");
		Engine.Run(3.6f);
		Assert.NotNull(Find("Snooze"));
		Assert.Equal(0, PlayerPrefs.GetInt("onSnooze"));
		Engine.Run(60f);
		Assert.Equal(2, log.ToString().Split("Ad hideBanner").Length);

		PlayerPrefs.SetInt("snoozeCount", 0);
		Load("Level");
		Engine.Run(3.6f);
		Assert.False(Find("Snooze").GetComponent<Button>().interactable);
		Assert.Equal("Snooze (0)", Find("t_snoozeCount").GetComponent<Text>().text);
	}

	[Fact]
	public void SleepingPillsStopTheClockAndPlayGoesOn(){
		TimeUp();
		Click("SleepingPills");
		Assert.Equal("9*99", Shown());
		Assert.True(StartLevel().ativo);
		Engine.Run(2f);
		Assert.Equal("9*99", Shown());
	}

	[Fact]
	public void WakeUpResetsTheGameAndGoesBackToTheMenu(){
		TimeUp();
		Click("WakeUp");
		Assert.Equal("LoadMenu", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("FirstPlay"));
		Assert.Equal(0, PlayerPrefs.GetInt("second", -1));
		Assert.Equal(3, PlayerPrefs.GetInt("snoozeCount"));
	}
}
