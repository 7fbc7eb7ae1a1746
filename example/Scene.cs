// The engine's part: builds the scene, runs frames, and passes key presses and button clicks typed on standard input.
using System;
using UnityEngine;
using UnityEngine.UI;

public class Scene
{
	public readonly GameObject root = new GameObject(), quitPanel = new GameObject(), adButton = new GameObject(), rateBox = new GameObject();
	public readonly Text lives = new Text();

	// escape comes first, so that the ad settings are stored before GameAssets.Start reads them.
	public Scene()
	{
		quitPanel.SetActive(false);
		adButton.SetActive(false);
		rateBox.SetActive(false);
		root.AddComponent<escape>().canvasQuit = quitPanel;
		var game = root.AddComponent<GameAssets>();
		game.canvasQuit = quitPanel;
		game.buttonUnityAd = adButton;
		game.rateBox = rateBox;
		game.livestext = lives;
		root.AddComponent<ScreenShooter>();
		root.AddComponent<Sharing>();
		PlayerLoop.Frame();
	}

	// `escape` or `space` is pressed in the next frame, `wait N` runs N seconds of frames, any other word is a button's click.
	public void Play(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		if (words[0] == "escape" || words[0] == "space")
			PlayerLoop.Press(words[0]);
		else if (words[0] == "wait")
			PlayerLoop.Run(float.Parse(words[1]));
		else
			root.SendMessage(words[0]);
	}

	public string State()
	{
		return "level " + Application.loadedLevel + ", lives " + lives.text + ", quit panel " + Shown(quitPanel) + ", ad button " + Shown(adButton) + ", rate box " + Shown(rateBox);
	}

	static string Shown(GameObject panel) { return panel.activeSelf ? "shown" : "hidden"; }

	static void Main()
	{
		var scene = new Scene();
		string line;
		while (!PlayerLoop.quit && (line = Console.ReadLine()) != null)
		{
			scene.Play(line);
			Console.WriteLine(scene.State());
		}
	}
}
