/*
 * Runs a scene's menu and ad controls. Start readies the rewarded-video and interstitial ad
 * services, Update counts play time each frame, and public methods handle buttons that load
 * scenes, show ads or answer the rating prompt. Ad time and play count are kept in PlayerPrefs, so
 * adTimer and PlayTimer carry across scene loads: Start reads them back and CheckStartApp writes
 * them. The escape key drives a two-press quit, guarded by prepareQuit and reset by CheckQuit.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using HutongGames.PlayMaker;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;
using UnityEngine.UI;
using StartApp;
using ChartboostSDK;

public class GameAssets : MonoBehaviour {

	public GameObject canvasQuit;
	public GameObject buttonUnityAd;
	public GameObject rateBox;
	public Text livestext;
	/// <summary>
	/// 0 means the next escape press shows the quit prompt; 1 means it quits.
	/// </summary>
	int prepareQuit;
	float adTimer;
	int lives;
	int playTimer;
	int ad_freq;
	
	
	void Start ()
		
	{
		playTimer= PlayerPrefs.GetInt("PlayTimer", 0);
		ad_freq=PlayerPrefs.GetInt("Adpartner_freq", 120);
		adTimer= PlayerPrefs.GetFloat ("AdTimer", 0);
		SendMessage("CheckUnityAd",7);
		
		// Check to see if we have a rewarded video
		if (Chartboost.hasRewardedVideo(CBLocation.Default))
		{
			// Node: call cacheRewardedVideo(:atLocation) again to cache another video
		}
		else
		{
			// No video found, so cache one
			Chartboost.cacheRewardedVideo(CBLocation.Default);
		}
		
		StartAppWrapper.init();
		StartAppWrapper.loadAd();
		Chartboost.cacheInterstitial ( CBLocation.Default );
	}
	
	void Update ()
		
	{
		adTimer+=Time.deltaTime;
		// This check comes before the prompt branch, so the press that sets prepareQuit to 1 does
		// not also quit in the same frame.
		if (Input.GetKeyDown("escape") && prepareQuit==1){
			Application.Quit();
		}
		if (Input.GetKeyDown("escape") && prepareQuit==0){
			canvasQuit.SetActive(true);
			prepareQuit=1;
			// Starts the reset of the prompt by name, passing a 3-second delay.
			SendMessage("CheckQuit",3);
		}
	}
	
	IEnumerator CheckQuit(float delay){
		
		yield return new WaitForSeconds(delay);
		canvasQuit.SetActive(false);
		prepareQuit=0;
		
	}
	
	IEnumerator CheckUnityAd(float delay){
		yield return new WaitForSeconds(delay);
		// The reward button stays visible when either ad service has a video ready.
		if (Advertisement.IsReady() ||Chartboost.hasRewardedVideo(CBLocation.Default)){
			buttonUnityAd.SetActive(true);
		} else {
			buttonUnityAd.SetActive(false);
		}
		
	}
	
	// Called when you quit the game
	
	public void GameQuit ()
		
	{
		Application.Quit();
		
	}
	
	// Called when Unity ad for more lives
	
	public void ShowUnityAd ()
		
	{
		int video= PlayerPrefs.GetInt("Adpartner_video", 1);
		// Draws 0 to 100 inclusive. With the default Adpartner_video of 1, any roll from 2 to 100
		// prefers the Unity ad, so this threshold sets the share that goes to Chartboost.
		int rand = UnityEngine.Random.Range (0, 101 );
		if (rand>video){
			if (Advertisement.IsReady()){
				Advertisement.Show();
				// Every branch grants three ForgiveKeys (a stored 2 becomes 5). It then reloads
				// scene 3 if that is the current scene, and otherwise loads scene 2.
				lives = PlayerPrefs.GetInt( "ForgiveKeys", 0 );
				lives = lives + 3;
				PlayerPrefs.SetInt ( "ForgiveKeys", lives );
				livestext.text = lives.ToString();
				
				if (Application.loadedLevel==3){
					Application.LoadLevel(3);
				} else { 
					Application.LoadLevel(2);}
			} else {
				Chartboost.showRewardedVideo(CBLocation.Default);
				lives = PlayerPrefs.GetInt( "ForgiveKeys", 0 );
				lives = lives + 3;
				PlayerPrefs.SetInt ( "ForgiveKeys", lives );
				livestext.text = lives.ToString();
				
				if (Application.loadedLevel==3){
					Application.LoadLevel(3);
				} else { 
					Application.LoadLevel(2);}
				
			}
		}
		else if (Chartboost.hasRewardedVideo(CBLocation.Default)){
			Chartboost.showRewardedVideo(CBLocation.Default);
			lives = PlayerPrefs.GetInt( "ForgiveKeys", 0 );
			lives = lives + 3;
			PlayerPrefs.SetInt ( "ForgiveKeys", lives );
			livestext.text = lives.ToString();
			
			if (Application.loadedLevel==3){
				Application.LoadLevel(3);
			} else { 
				Application.LoadLevel(2);}
			
		} else {
			
			Advertisement.Show();
			lives = PlayerPrefs.GetInt( "ForgiveKeys", 0 );
			lives = lives + 3;
			PlayerPrefs.SetInt ( "ForgiveKeys", lives );
			livestext.text = lives.ToString();
			
			if (Application.loadedLevel==3){
				Application.LoadLevel(3);
			} else { 
				Application.LoadLevel(2);}
		}

	
	}
	
	
	// Called when you need help
	
	public void HelpText ()
		
	{
		
		Application.LoadLevel(3);
		
	}
	
	
	//Called when you go to the main menu
	
	public void Home ()
		
	{
		
		Application.LoadLevel(0);
		
	}
	
	
	//Called when you go to character skins
	
	public void Character ()
		
	{
		// Stores the current scene index before loading the skins scene.
		PlayerPrefs.SetInt(  "LoadedLevel", Application.loadedLevel );
		Application.LoadLevel(7);
		
	}
	
	
	//Called when you go to the nightmare mode menu
	
	public void Home_Nightmare ()
		
	{
		
		Application.LoadLevel(1);
		
	}
	
	public void StartAppInterstitial () 
		
	{
		int picture= PlayerPrefs.GetInt("Adpartner_picture", 1);
		int rand = UnityEngine.Random.Range (0, 101 );
		// Uses the same split as ShowUnityAd; each service loads or caches its next interstitial
		// right after showing one.
		if (rand>picture){
			StartAppWrapper.showAd();
			StartAppWrapper.loadAd();
		} else {
			Chartboost.showInterstitial (  CBLocation.Default );
			Chartboost.cacheInterstitial ( CBLocation.Default );
			
		}
		
	}
	
	
	public void CheckStartApp (){
		playTimer= PlayerPrefs.GetInt("PlayTimer", 0);
		playTimer++;
		PlayerPrefs.SetInt("PlayTimer", playTimer);
		// The equality test means the rate box opens on the fortieth call only.
		if (playTimer==40){
			rateBox.SetActive(true);
		}
		// With the default ad_freq of 120, an adTimer of 130 shows an interstitial and resets both
		// the stored and live timers to 0. Otherwise the current total is saved for the next
		// scene.
		if (adTimer > ad_freq){
			PlayerPrefs.SetFloat("AdTimer",0);
			StartAppInterstitial();
			adTimer=0;
		} else {
			PlayerPrefs.SetFloat("AdTimer",adTimer);
		}
		
	}
	
	public void RateNow() {
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
		rateBox.SetActive(false);
		// Records the player's choice under a single Rate event.
		Analytics.CustomEvent("Rate", new Dictionary<string, object>
		                      {
			{ "RateNow", 1 }});
		
	}
	public void NoRate() {
		rateBox.SetActive(false);
		Analytics.CustomEvent("Rate", new Dictionary<string, object>
		                      {
			{ "NoRate", 1 }});
	}
	
	
}
