using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The scripts share statics and the stand-in's time and input are global: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts afresh: no objects, time 0, no input, no pending load, empty settings, the same random numbers.
public abstract class Stage : IDisposable
{
	string loaded;

	protected Stage()
	{
		Host.Reset();
		Host.scenes = Scenes.names;
		PlayerPrefs.DeleteAll();
		UnityEngine.Random.InitState(1);
		SceneManager.sceneLoaded += Loaded;
	}

	void Loaded(Scene scene, LoadSceneMode mode) { loaded = scene.name; }

	// The scene that loaded since the last call, or null.
	protected string Loads()
	{
		string name = loaded;
		loaded = null;
		return name;
	}

	// Nothing loads in the given frames, then the scene loads on the next one.
	protected void LoadsAfter(int frames, string scene)
	{
		Host.Frame(frames);
		Assert.Null(Loads());
		Host.Frame();
		Assert.Equal(scene, Loads());
	}

	// A click as the UI gives it: a submit event on the selectable's object.
	protected static void Click(Selectable selectable)
	{
		ExecuteEvents.Execute(selectable.gameObject, new BaseEventData(EventSystem.current), ExecuteEvents.submitHandler);
	}

	public void Dispose() { SceneManager.sceneLoaded -= Loaded; }
}
