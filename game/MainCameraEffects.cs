/*
 * Applies random view distortions to the main camera each time it is messaged and runs the closing
 * zoom-out. b_offcamera mirrors whether offcamera is shown, so toggleOffCamera and resetVals stay
 * in step. The end sequence chains timed Invoke calls until the game resets and the menu loads.
 */
using UnityEngine;

public class MainCameraEffects : MonoBehaviour {
	public GameObject offcamera;
	private bool b_offcamera;

	public GameObject textEnd1;
	public GameObject textEnd2;
	public GameObject whitePanel;

	private int countEffect;
	private int defaultFOV = 16;

	// Use this for initialization
	void Start(){
		offcamera.SetActive(false);
		b_offcamera = false;
	}
	//call a random effect
	void applyRandomEffect(){
		// The int overload of Random.Range excludes the upper bound, so rand is 0 to 11. Cases 3
		// and 7 both reset everything, and case 11 resets and then adds a small tilt.
		int rand = Random.Range(0,12);
		countEffect++;

		switch (rand) {
		case 0:
			randomFOV();
			break;
		case 1:
			toggleOffCamera();
			break;
		case 2:
			lightCameraShift();
			break;
		case 3:
			resetVals();
			break;
		case 4:
			heavyCameraShift();
			break;
		case 5:
			randomFOV();
			lightCameraShift();
			break;
		case 6:
			randomFOV();
			heavyCameraShift();
			break;
		case 7:
			resetVals();
			break;
		case 8:
			randomFOV();
			lightCameraShift();
			toggleOffCamera();
			break;
		case 9:
			randomFOV();
			heavyCameraShift();
			toggleOffCamera();
			break;
		case 10:
			randomFOV();
			lightCameraShift();
			break;
		case 11:
			resetVals();
			lightCameraShift();
			break;
		}
		// From the twelfth effect on, only randPlayer values 0 to 2 out of 0 to 9 send changeCam,
		// which is about a 30% chance per call.
		if (countEffect>=12) {
			int randPlayer = Random.Range(0,10);
			if (randPlayer>=3) return;
			gameObject.SendMessage("changeCam");
		}
	}
	//reset values
	void resetVals(){
		Camera.main.fieldOfView = defaultFOV;
		Camera.main.transform.rotation = Quaternion.identity;
		offcamera.SetActive(false);
		b_offcamera = false;
	}
	// modify FOV
	void randomFOV(){
		int rand = Random.Range(14,30);
		Camera.main.fieldOfView = rand;
	}
	//rotate Camera
	void heavyCameraShift(){
		int rand = Random.Range(0,360);
		Camera.main.transform.rotation = Quaternion.Euler(0f,0f,rand);
	}
	void lightCameraShift(){
		// The tilt is -5 to 4 degrees, because the upper bound is excluded.
		int rand = Random.Range(-5,5);
		Camera.main.transform.rotation = Quaternion.Euler(0f,0f,rand);
	}
	//toggle OFFCAMERA
	void toggleOffCamera(){
		if (b_offcamera) {
			offcamera.SetActive(false);
			b_offcamera = false;
		}
		else {
			offcamera.SetActive(true);
			b_offcamera=true;
		}
	}
	//end game
	void zoomIn(){
		Camera.main.fieldOfView = 5;
		offcamera.SetActive(false);
		b_offcamera = false;
		textEnd1.SetActive(true);
		textEnd2.SetActive(true);
		whitePanel.SetActive(true);
		Invoke("fade",20f);
		Invoke("finalZoom",3f);
	}
	void fade(){
		whitePanel.SendMessage("fade");
	}
	void finalZoom(){
		Invoke("increaseZoom",2f);
	}
	/// <summary>
	/// Adds 8 every 2 s and reschedules itself. Starting from 5, fourteen steps reach 117, about 31
	/// s after zoomIn, and then the settings reset and LoadMenu loads.
	/// </summary>
	void increaseZoom(){
		Camera.main.fieldOfView += 8;
		Invoke("increaseZoom",2f);
		if ( Camera.main.fieldOfView >= 115) {
			GameObject.Find("Settings").GetComponent<GameSettings>().resetGame();
			Application.LoadLevel("LoadMenu");
		}
	}
}
