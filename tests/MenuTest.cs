/*
 * Checks the Menu scene. The two-step tutorial can be taken by keys or by taps on the matching
 * half of the screen and resumes from its saved tutorialOn value. The play door saves the start
 * time and loads Level. The test also covers the eight-hour expiry that PlayGame writes, the other
 * menu doors, and the sound button and click sound, which follow the inverted sound preference.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTest : World {
	[Fact]
	public void TutorialTakesALowJumpThenAHighOneAndLaterRunsSkipIt(){
		Load("Menu");
		Engine.Run(0.5f);
		// X, the high-jump key, does not pass the first step; only Z, the low jump, removes the
		// left-hand text and shade.
		Key(KeyCode.X);
		Assert.NotNull(Find("TextLeft"));
		Key(KeyCode.Z);
		Assert.Null(Find("TextLeft"));
		Assert.Null(Find("BlackLeft"));
		Engine.Run(1.2f);
		Key(KeyCode.Z);
		Engine.Run(2f);
		// tutorialOn is 1 between the two steps and -1 once the high jump on the right has been
		// taken.
		Assert.Equal(1, PlayerPrefs.GetInt("tutorialOn"));
		Key(KeyCode.Z);
		Assert.NotNull(Find("TextRight"));
		Key(KeyCode.X);
		Assert.Null(Find("TextRight"));
		Assert.Null(Find("WhitePillar"));
		Assert.Equal(-1, PlayerPrefs.GetInt("tutorialOn"));

		Load("Menu");
		Assert.Null(Find("Tutorial"));
		Input.mousePosition = new Vector3(200, 100, 0);
		Engine.Run(0.5f);
		Key(KeyCode.X);
		Engine.Run(0.05f);
		Assert.True(Find("Player").GetComponent<Rigidbody2D>().velocity.y > 7);
		Key(KeyCode.Escape);
		// Escape does not set quit right after the key, only after the next frame.
		Assert.False(Engine.quit);
		Engine.Frame(1f / 60);
		Assert.True(Engine.quit);
	}

	[Fact]
	public void TutorialTapsCountOnlyOnTheirHalfOfTheScreen(){
		Load("Menu");
		Tap(600, 100);
		Assert.NotNull(Find("TextLeft"));
		Tap(200, 100);
		Assert.Null(Find("TextLeft"));
		Tap(200, 100);
		Engine.Run(2f);
		Tap(200, 100);
		Assert.NotNull(Find("TextRight"));
		Tap(600, 100);
		Assert.Null(Find("TextRight"));
		Assert.Equal(-1, PlayerPrefs.GetInt("tutorialOn"));

		PlayerPrefs.SetInt("tutorialOn", 1);
		Load("Menu");
		Assert.Null(Find("TextLeft"));
		// With tutorialOn at 1 the scene opens at the second step, and while the player is still
		// rising a right-hand tap does not end it.
		Assert.Equal(500f, Find("TextRight").transform.localPosition.z);
		Find("Player").GetComponent<Rigidbody2D>().velocity = new Vector2(0, 5);
		Engine.Run(0.1f);
		Tap(600, 100);
		Assert.NotNull(Find("TextRight"));
	}

	[Fact]
	public void PlayDoorSavesTheStartStopsThePlayerAndLoadsTheLevel(){
		Load("Menu");
		Engine.Run(8.5f);
		Assert.Contains("UnityAnalytics CustomEvent playGame enterDoor=1", log.ToString());
		Assert.False(Find("Player").GetComponent<PlayerControlMenu>().enabled);
		Assert.True(Find("QuadBlack").GetComponent<Renderer>().material.color.a > 0.5f);
		Assert.Equal(1, PlayerPrefs.GetInt("FirstPlay"));
		// Seconds are compared modulo 60 so a minute boundary passes: a save at 59 read at 0 gives
		// (0 - 59 + 60) % 60 = 1.
		Assert.InRange((DateTime.Now.Second - PlayerPrefs.GetInt("second") + 60) % 60, 0, 1);
		// Keys are case-sensitive: the start second is saved under second, and Second stays unset.
		Assert.Equal(-1, PlayerPrefs.GetInt("Second", -1));
		Assert.Equal("Menu", Application.loadedLevelName);
		Engine.Run(1f);
		Assert.Equal("Level", Application.loadedLevelName);
	}

	[Fact]
	public void EightHoursAfterTheFirstPlayTheTimeIsUp(){
		Load("Menu");
		// Starts 2, 24 and 72 hours ago expect TimeExpired 0, 1 and 1 against the eight-hour
		// limit.
		foreach(var (hoursAgo, expired) in new[] { (2, 0), (24, 1), (72, 1) }){
			PlayerPrefs.SetInt("TimeExpired", 0);
			SaveStart(DateTime.Now.AddHours(-hoursAgo));
			Touch("menu").AddComponent<PlayGame>();
			Engine.Run(0.1f);
			Assert.Equal(expired, PlayerPrefs.GetInt("TimeExpired"));
		}
		PlayerPrefs.SetInt("FirstPlay", 0);
		// With sleepingPills set, a FirstPlay of 0 stays 0 after PlayGame runs.
		PlayerPrefs.SetInt("sleepingPills", 1);
		Touch("menu").AddComponent<PlayGame>();
		Engine.Run(0.1f);
		Assert.Equal(0, PlayerPrefs.GetInt("FirstPlay"));
	}

	[Fact]
	public void OtherDoorsMoveThePlayerOpenPagesOrAskTheStore(){
		Load("Menu");
		new GameObject("IAP").AddComponent<IAP>();
		Touch("menu").AddComponent<BackMenu>();
		Engine.Run(0.05f);
		// BackMenu sends the player to about x -36 and RemoveAds to about -30, each within 0.3.
		Assert.Equal(-36.0, Find("Player").transform.position.x, 0.3);
		Touch("menu").AddComponent<RemoveAds>();
		Engine.Run(0.05f);
		Assert.Equal(-30.0, Find("Player").transform.position.x, 0.3);
		Touch("menu").AddComponent<Rate>();
		Touch("menu").AddComponent<MoreGames>();
		Touch("menu").AddComponent<SupportDev>().tier = 2;
		Engine.Run(0.05f);
		string text = log.ToString();
		Assert.Contains("OpenURL https://twitter.com/example_studio", text);
		Assert.Contains("OpenURL https://studio.example/download-links/", text);
		Assert.Contains("CustomEvent clickMoreGames moreGames=1", text);
		Assert.Contains("IAP buyTier2: not paid", text);
		// noAds stays 0 because the IAP service in these tests never reports a purchase.
		Assert.Equal(0, PlayerPrefs.GetInt("noAds"));
	}

	[Fact]
	public void SoundButtonTurnsTheMusicOffAndOn(){
		Load("Menu");
		AudioSource music = Find("Music").GetComponent<AudioSource>();
		Image image = Find("Sound").GetComponent<Image>();
		Sprite on = image.sprite;
		Assert.True(music.isPlaying);
		Find("Sound").GetComponent<Button>().onClick.Invoke();
		Assert.False(music.isPlaying);
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.NotSame(on, image.sprite);
		Find("Sound").GetComponent<Button>().onClick.Invoke();
		Assert.True(music.isPlaying);
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Assert.Same(on, image.sprite);

		GameObject clicker = new GameObject("Clicker");
		AudioSource click = clicker.AddComponent<AudioSource>();
		Sounds sounds = clicker.AddComponent<Sounds>();
		Engine.Frame(1f / 60);
		PlayerPrefs.SetInt("sound", 1);
		sounds.soundClick();
		Assert.False(click.isPlaying);
		PlayerPrefs.SetInt("sound", 0);
		sounds.soundClick();
		Assert.True(click.isPlaying);
	}
}
