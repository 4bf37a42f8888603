/*
 * Checks the scenery and effect scripts by adding them to bare objects, or by loading the level.
 * They are driven with SendMessage, engine frames, Input.acceleration and the UI culture. Quad
 * gives an object a MeshRenderer whose material colour carries an alpha, and Alpha reads that
 * alpha back for the fade checks.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneryTest : World {
	static GameObject Quad(string name, float alpha){
		GameObject quad = Make(name, 0, 0);
		quad.AddComponent<MeshRenderer>().material.color = new Color(1, 1, 1, alpha);
		return quad;
	}

	static float Alpha(GameObject quad){
		return quad.GetComponent<Renderer>().material.color.a;
	}

	[Fact]
	public void AfterTwelveEffectsTheCameraMayBeMirroredUntilCorrected(){
		Load("Level");
		GameObject cam = Camera.main.gameObject;
		InvertCamera invert = cam.GetComponent<InvertCamera>();
		for(int i = 0; i < 11; i++) cam.SendMessage("applyRandomEffect");
		Assert.False(invert.cameraInverted);
		// Eleven effects must not mirror the camera. Because the effect is picked at random, the
		// extra calls are capped at 300 while waiting for the mirror.
		for(int i = 0; i < 300 && !invert.cameraInverted; i++) cam.SendMessage("applyRandomEffect");
		Assert.True(invert.cameraInverted);
		Engine.Frame(1f / 60);
		// The mirror shows one frame later as a negative m00 in the projection matrix, and
		// correctMainCamera makes it positive again.
		Assert.True(Camera.main.projectionMatrix.m00 < 0);
		cam.SendMessage("correctMainCamera");
		Engine.Frame(1f / 60);
		Assert.True(Camera.main.projectionMatrix.m00 > 0);
	}

	[Theory]
	[InlineData("pt-BR", "Corra\nagora", "Soneca (3)")]
	[InlineData("es-ES", "Corre\nya", "Dormitar (3)")]
	[InlineData("en-US", "Run", "Snooze (3)")]
	public void TextsFollowTheSystemLanguage(string culture, string shown, string snooze){
		// CurrentUICulture is process-wide, so it is restored in finally for the tests that
		// follow.
		CultureInfo before = CultureInfo.CurrentUICulture;
		CultureInfo.CurrentUICulture = new CultureInfo(culture);
		try{
			Settings();
			// A start saved nine hours back sets FirstPlay, so Load keeps this time instead of
			// saving the current one.
			SaveStart(System.DateTime.Now.AddHours(-9));
			Load("Level");
			GameObject sign = Make("Sign", 0, 0);
			sign.AddComponent<TextMesh>().text = "Run";
			TranslateText text = sign.AddComponent<TranslateText>();
			sign.AddComponent<Text>().text = "Run";
			TranslateTextUI textUI = sign.AddComponent<TranslateTextUI>();
			// The translations mark line breaks with ___, which is shown as a newline; en-US keeps
			// the text as written.
			text.br_text = textUI.br_text = "Corra___agora";
			text.es_text = textUI.es_text = "Corre___ya";
			Engine.Run(3.6f);
			Assert.Equal(shown, sign.GetComponent<TextMesh>().text);
			Assert.Equal(shown, sign.GetComponent<Text>().text);
			Assert.Equal(snooze, Find("t_snoozeCount").GetComponent<Text>().text);
		}finally{
			CultureInfo.CurrentUICulture = before;
		}
	}

	[Fact]
	public void SceneryMovesTurnsAndBlinks(){
		GameObject background = Make("Background", 0, 0);
		background.transform.localPosition = new Vector3(-59.5f, 0, 15);
		background.AddComponent<MovingBackground>();
		Make("Platform", 0, 4).AddComponent<MovingPlatform>().speed = 2;
		MovingPlatformTween tween = Make("TweenPlatform", 0, 0).AddComponent<MovingPlatformTween>();
		tween.speed = 1;
		tween.targetPos = 3;
		BackgroundUnder under = Make("Under", 0, 0).AddComponent<BackgroundUnder>();
		GameObject scroller = Quad("Scroller", 1);
		scroller.AddComponent<OffsetScroller>().scrollSpeed = 0.25f;
		GameObject spinner = Make("Spinner", 0, 0);
		spinner.AddComponent<SimpleRotate>();
		GameObject cube = Quad("Cube", 1);
		cube.AddComponent<rotationCube>();
		MeshRenderer blink = Quad("Blinker", 1).GetComponent<MeshRenderer>();
		blink.gameObject.AddComponent<InvisiblePlatform>();
		Rigidbody tilted = Make("GravityCube", 0, 0).AddComponent<Rigidbody>();
		tilted.gameObject.AddComponent<GravityCube>();
		Input.acceleration = new Vector3(1, 0, 0);
		Engine.Frame(1f / 60);
		under.backUp();
		// The blinker is hidden 0.35 s in and shown again 0.1 s later, while the background moves
		// from x -59.5 to between 24 and 26.
		Engine.Run(0.35f);
		Assert.False(blink.enabled);
		Assert.InRange(background.transform.localPosition.x, 24f, 26f);
		Engine.Run(0.1f);
		Assert.True(blink.enabled);
		Engine.Run(1.6f);
		Assert.InRange(Find("Platform").transform.position.y, 0f, 0.3f);
		Assert.InRange(Find("TweenPlatform").transform.position.y, 1.9f, 2.2f);
		Assert.Equal(-3f, under.transform.localPosition.y);
		Vector2 offset = scroller.GetComponent<Renderer>().sharedMaterial.GetTextureOffset("_MainTex");
		// The offset's y is Time.time times the scroll speed, wrapped into 0 to 1. Once the object
		// is deactivated the offset is reset to zero on the shared material.
		Assert.Equal(Mathf.Repeat(Time.time * 0.25f, 1), offset.y);
		Assert.NotEqual(Quaternion.identity, spinner.transform.rotation);
		Assert.Equal(70.0 / 60, tilted.velocity.x, 0.01);
		Assert.True(tilted.transform.position.x > 2);
		Quaternion turned = cube.transform.rotation;
		Assert.NotEqual(Quaternion.identity, turned);
		// At half time scale, one more frame must leave the cube's rotation exactly as it was.
		Time.timeScale = 0.5f;
		Engine.Frame(1f / 60);
		Assert.Equal(turned, cube.transform.rotation);
		scroller.SetActive(false);
		Assert.Equal(Vector2.zero, scroller.GetComponent<Renderer>().sharedMaterial.GetTextureOffset("_MainTex"));
	}

	[Fact]
	public void FadesReachTheirAlphaAndTheWhiteOneGoes(){
		GameObject white = Quad("White", 1);
		white.AddComponent<WhiteFadeMenu>();
		GameObject black = Quad("Black", 0);
		black.AddComponent<BlackFadeMenu>();
		GameObject end = Quad("End", 0);
		FadeEndGame fade = end.AddComponent<FadeEndGame>();
		Engine.Frame(1f / 60);
		black.SendMessage("startFade");
		// End's alpha is expected between 0.1 and 0.3 after 0.5 s and at 1 after 3.1 s. fadeBack
		// takes it to 0 within 3.1 s, and fadeFast brings it back to 1 within 1.1 s.
		fade.fade();
		Engine.Run(0.5f);
		Assert.Null(Find("White"));
		Assert.True(Alpha(black) >= 1);
		Assert.Equal(1f, black.transform.localPosition.z);
		Assert.InRange(Alpha(end), 0.1f, 0.3f);
		Engine.Run(2.6f);
		Assert.Equal(1f, Alpha(end));
		fade.fadeBack();
		Engine.Run(3.1f);
		Assert.Equal(0f, Alpha(end));
		fade.fadeFast();
		Engine.Run(1.1f);
		Assert.Equal(1f, Alpha(end));
	}
}
