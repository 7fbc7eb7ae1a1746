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
	int myint1;
	int myint2;
	int myint3;
	// Use this for initialization
	void Start () {
		//on recupere la clé video de pub depuis le fichier locale
		string mystring1= I2.Loc.ScriptLocalization.Get("adpartner_video");
		// Convert.ToInt32 gives 0 for a null text and throws on non-numeric text, which stops
		// Start before the later keys are stored.
		myint1 = System.Convert.ToInt32(mystring1);

		// on l'envoie dans la clé video de player prefs
		PlayerPrefs.SetInt ("Adpartner_video", myint1);
	
		//on recupere la clé picture de pub depuis le fichier locale
		string mystring2= I2.Loc.ScriptLocalization.Get("adpartner_picture");
		myint2 = System.Convert.ToInt32(mystring2);

		// on l'envoie dans la clé picture de player prefs
		PlayerPrefs.SetInt ("Adpartner_picture", myint2);

		//on recupere la clé de la fréquence de pub depuis le fichier locale
		string mystring3= I2.Loc.ScriptLocalization.Get("adpartner_freq");
		myint3 = System.Convert.ToInt32(mystring3);

		// on l'envoie dans la clé freq  de player prefs
		PlayerPrefs.SetInt ("Adpartner_freq", myint3);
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
