/*
 * Saves a numbered screenshot about once per second and on each Space press, at twice the screen
 * resolution, numbering files from 1.
 */
using UnityEngine;

public class ScreenShooter : MonoBehaviour {
	
	
	int picture;
	float screenTimer;
	

	void Start () {
		picture = 1;
		screenTimer=0;
	}
	
	void Update () {
		screenTimer+=Time.deltaTime;
		
		if (screenTimer>1.0f){
			MakePhoto();
			screenTimer=0;
		}
		
		//Input key for screenshot
		
		if (Input.GetKeyDown(KeyCode.Space)) {
			MakePhoto();
		}
	}
	
	void MakePhoto(){
		Application.CaptureScreenshot("testscreenshot" + picture + ".png",2);
		picture++;
	}
	
}
