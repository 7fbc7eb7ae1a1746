using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Two escape presses within the delay quit; when the delay ends the panel hides and the state
/// resets.
/// </summary>
public class escape : MonoBehaviour {

	//canvas de confirmation de la sortie
	public GameObject canvasQuit;
	//int de controle
	int prepareQuit;
	int video;
	int picture;
	int freq;
	// Use this for initialization
	void Start () {
		//on recupere la clé video de pub depuis le fichier locale
		string videoText= I2.Loc.ScriptLocalization.Get("adpartner_video");
		// Convert.ToInt32 gives 0 for a null text and throws on non-numeric text, which stops
		// Start before the later keys are stored.
		video = System.Convert.ToInt32(videoText);

		// on l'envoie dans la clé video de player prefs
		PlayerPrefs.SetInt ("Adpartner_video", video);
	
		//on recupere la clé picture de pub depuis le fichier locale
		string pictureText= I2.Loc.ScriptLocalization.Get("adpartner_picture");
		picture = System.Convert.ToInt32(pictureText);

		// on l'envoie dans la clé picture de player prefs
		PlayerPrefs.SetInt ("Adpartner_picture", picture);

		//on recupere la clé de la fréquence de pub depuis le fichier locale
		string freqText= I2.Loc.ScriptLocalization.Get("adpartner_freq");
		freq = System.Convert.ToInt32(freqText);

		// on l'envoie dans la clé freq  de player prefs
		PlayerPrefs.SetInt ("Adpartner_freq", freq);
	}
	
	// Update is called once per frame
	void Update () {
		//si la touche echhape est activé et la cible de quit affirmé
		if (Input.GetKeyDown("escape") && prepareQuit==1)
        {
			//on quitte
 			Application.Quit();

        }
        //si la touche echap est appuyé avant l affirmation de valeur de quit
         if (Input.GetKeyDown("escape") && prepareQuit==0)
        { 	
        	//on active le canvas de confirmation
 			canvasQuit.SetActive(true);

 			// The quit test runs before this line, so the press that opens the panel cannot also
 			// quit in the same frame.
 			prepareQuit=1;
 			//on envoie la fonction checkqtuit au bout de 3 secondes
			SendMessage("CheckQuit", 3);

        }

	}
	//la fonction check quit permet d'annuler la sortie après 3 secondes
	IEnumerator CheckQuit (float delay) {
		//attente de 3secdonde
		yield return new WaitForSeconds(delay);
		//desactivation du canvas
		canvasQuit.SetActive(false);
		//remise a 0 de la variable de controle
		prepareQuit=0;
	}

	// quit du jeu liée au bouton
	public void GameQuit() {
 		Application.Quit();
	}


}
