// The start: does Unity's part for the game's first scenes on the engine stand-in (stubs/). It builds
// each scene's objects as the scripts look them up, with blank placeholder art, runs the frames,
// holds shot once the title is up and runs until "intro" loads.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
	// The scenes by build index.
	public static readonly string[] names = { "logo", "start", "intro", "tutorial", "intro2", "stage", "intermig", "escape1", "escape2", "ending1", "ending2", "credits", "unlockables", "music", "main" };

	public static GameObject Make(string name, GameObject parent = null)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	public static T Add<T>(string name, GameObject parent = null) where T : Component, new()
	{
		return Make(name, parent).AddComponent<T>();
	}

	// Canvas (CanvasScaler) / Canvas (turned for tate mode) / Panel, PanelR: the frame every screen has.
	public static GameObject Canvas()
	{
		GameObject canvas = Make("Canvas");
		canvas.AddComponent<CanvasScaler>();
		GameObject inner = Make("Canvas", canvas);
		Add<Image>("Panel", inner);
		Add<Image>("PanelR", inner);
		return inner;
	}

	public static logo Logo()
	{
		GameObject canvas = Canvas();
		var splash = Make("logo");
		splash.AddComponent<AudioSource>();
		logo script = splash.AddComponent<logo>();
		script.fadeInOut = Add<Image>("fadeInOut", canvas);
		script.sound = new AudioClip("logo", 2);
		return script;
	}

	public static start_controller Title()
	{
		GameObject canvas = Canvas();
		var title = Make("start_controller");
		title.AddComponent<AudioSource>().clip = new AudioClip("startMusic01", 60);
		start_controller script = title.AddComponent<start_controller>();
		script.pressStart = Add<Text>("pressStart", canvas);
		script.topScoreText = Add<Text>("topScore", canvas);
		script.fadeInOut = Add<Image>("fadeInOut", canvas);
		script.hamster = Add<Image>("hamster", canvas).gameObject;
		script.hamster1 = new Sprite("hamster1");
		script.hamster2 = new Sprite("hamster2");
		script.hamster3 = new Sprite("hamster3");
		script.hamster4 = new Sprite("hamster4");
		script.startSound = new AudioClip("startSound", 2);
		return script;
	}
}

static class Program
{
	static void Main()
	{
		Host.scenes = Scenes.names;
		start_controller title = null;
		SceneManager.sceneLoaded += (scene, mode) =>
		{
			Console.WriteLine("scene: " + scene.name);
			if (scene.name == "logo") Scenes.Logo();
			if (scene.name == "start") title = Scenes.Title();
		};
		Application.LoadLevel("logo");
		while (SceneManager.GetActiveScene().name != "intro")
		{
			Host.Frame();
			if (title != null && title.topScoreText.text != "")
			{
				Console.WriteLine(title.topScoreText.text);
				Host.Hold("shot");
				title = null;
			}
		}
	}
}
