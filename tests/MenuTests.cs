/*
 * Exercises the menu screens: the mode select's buttons, unlock gating and screen rotation, the
 * keyboard difficulty menu, the unlockables counter, the rising credits and the stage backdrops.
 * Each helper builds the objects a script finds by name or path, adds the script, and assigns its
 * public fields or wires private ones through Host.Wire. Tests set start_controller's static
 * fields first, because the scripts read and change them. They then step frames and check
 * PlayerPrefs, button states and the next scene's name.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Stagehand;

public class MenuTests : Stage
{
	static intro_controller ModeSelect()
	{
		GameObject canvas = Backstage();
		GameObject go = Scenes.Make("intro_controller");
		go.AddComponent<AudioSource>();
		intro_controller menu = go.AddComponent<intro_controller>();
		// easyButton is the turn button: the tate test shows it rotating the screen, not choosing
		// a difficulty.
		menu.easyButton = Button("turn", canvas);
		menu.normalButton = Button("normal", canvas);
		menu.hardButton = Button("hard", canvas);
		menu.hellButton = Button("hell", canvas);
		menu.soundtrackButton = Button("soundtrack", canvas);
		menu.backButton = Button("back", canvas);
		menu.quitButton = Button("quit", canvas);
		menu.sound = new AudioClip("sound", 1);
		menu.goBack = new AudioClip("goBack", 1);
		// ModeSelect runs one frame itself, so the unlock gating is already applied when it
		// returns.
		Host.Frame();
		return menu;
	}

	[Fact]
	public void NormalSetsDifficultyLocksTheButtonsAndLoadsTutorialOnThe120thFrame()
	{
		start_controller.unlock1 = 0;
		start_controller.dificulty = 0;
		start_controller.continues = 0;
		intro_controller menu = ModeSelect();
		// With unlock1 at 0, hard and soundtrack are not interactable, and clicks on them leave
		// the difficulty and the scene unchanged.
		Assert.False(menu.hardButton.interactable);
		Assert.False(menu.soundtrackButton.interactable);
		Click(menu.hardButton);
		Click(menu.soundtrackButton);
		Host.Frame(130);
		Assert.Null(Loads());
		Assert.Equal(0, start_controller.dificulty);
		Click(menu.normalButton);
		// Normal sets difficulty 1 and gives 8 continues.
		Assert.Equal(1, start_controller.dificulty);
		Assert.Equal(8, start_controller.continues);
		Host.Frame();
		// After the choice every remaining button is disabled, so back and quit clicked now
		// neither load nor quit. Tutorial loads on the 120th frame after the click: 1 + 118 + 1.
		foreach (Button b in new[] { menu.easyButton, menu.normalButton, menu.backButton, menu.quitButton })
			Assert.False(b.interactable);
		Click(menu.backButton);
		Click(menu.quitButton);
		Host.Frame(118);
		Assert.Null(Loads());
		Assert.False(Host.quit);
		Host.Frame();
		Assert.Equal("tutorial", Loads());
	}

	[Fact]
	public void HellOnceHardIsUnlockedSetsTenContinues()
	{
		// An unlock1 of 2 opens hard and the soundtrack. Hell then gives 10 continues and hard
		// gives 4.
		start_controller.unlock1 = 2;
		intro_controller menu = ModeSelect();
		Assert.True(menu.hardButton.interactable);
		Assert.True(menu.soundtrackButton.interactable);
		Click(menu.hellButton);
		Assert.Equal(3, start_controller.dificulty);
		Assert.Equal(10, start_controller.continues);
		Host.Frame(120);
		Assert.Equal("tutorial", Loads());

		Click(ModeSelect().hardButton);
		Assert.Equal(2, start_controller.dificulty);
		Assert.Equal(4, start_controller.continues);
	}

	[Fact]
	public void SoundtrackBackAndQuitLeaveTheModeSelect()
	{
		start_controller.unlock1 = 2;
		Click(ModeSelect().soundtrackButton);
		// Soundtrack loads music on the 120th frame after the click.
		LoadsAfter(119, "music");

		intro_controller menu = ModeSelect();
		Click(menu.backButton);
		// Back plays goBack as its only one-shot and returns to start after 120 frames.
		Assert.Equal(menu.goBack, Assert.Single(menu.GetComponent<AudioSource>().oneShots));
		Host.Frame(120);
		Assert.Equal("start", Loads());

		// Quitting writes settings set without Save, as Unity does.
		string saved = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		// Deleting the file first means the check can only pass on what this quit writes.
		File.Delete(saved);
		PlayerPrefs.SetInt("timesPlayed", 6);
		Click(ModeSelect().quitButton);
		Host.Frame();
		Assert.True(Host.quit);
		// Each setting is saved as one line of name, type letter and value, separated by tabs.
		Assert.Contains("timesPlayed\ti\t6", File.ReadAllLines(saved));
	}

	[Fact]
	public void TurnButtonCyclesTheScreenThroughBothTateModesAndSavesIt()
	{
		start_controller.tateMode = 0;
		intro_controller menu = ModeSelect();
		Transform canvas = GameObject.Find("Canvas/Canvas").transform;
		CanvasScaler scaler = GameObject.Find("Canvas").GetComponent<CanvasScaler>();
		// The first frame with tateMode 0 leaves the scaler matching height.
		Assert.Equal(1, scaler.matchWidthOrHeight);
		Click(menu.easyButton);
		Host.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("tateMode"));
		// tateMode steps 0, 1, 2 and back to 0, and each step is saved. Mode 1 turns the inner
		// canvas to 270 degrees at scale 1.79 and matches width, mode 2 turns it to 90, and mode 0
		// restores 0 degrees and scale 1.
		Assert.Equal(270, canvas.localEulerAngles.z, 3);
		Assert.Equal(1.79f, canvas.localScale.x, 3);
		Assert.Equal(0, scaler.matchWidthOrHeight);
		Click(menu.easyButton);
		Host.Frame();
		Assert.Equal(2, PlayerPrefs.GetInt("tateMode"));
		Assert.Equal(90, canvas.localEulerAngles.z, 3);
		Click(menu.easyButton);
		Host.Frame(2);
		Assert.Equal(0, start_controller.tateMode);
		Assert.Equal(0, canvas.localEulerAngles.z, 3);
		Assert.Equal(1, canvas.localScale.x, 3);
		Assert.Null(Loads());
	}

	[Fact]
	public void DifficultyMenuStepsTheSelectorAndYStartsTheChosenLevelThenTheSplashLoadsMain()
	{
		menuMain.dificultyLevel = 3;
		start_controller.stage = 2;
		GameObject menu = Scenes.Make("menuMain", Scenes.Make("Canvas"));
		Scenes.Add<RectTransform>("selector", menu).gameObject.AddComponent<Image>();
		Scenes.Add<Image>("background1", menu);
		menuMain m = menu.AddComponent<menuMain>();
		foreach (string item in new[] { "menuItem1", "menuItem2", "menuItem3", "menuItem4", "menuItem5", "menuItem6" })
			Host.Wire(m, item, Scenes.Add<Text>(item, menu));
		Host.Frame();
		// Level 3 puts HELL in the fourth item. On the first frame continues, hearts and bombs are
		// 0, 1 and 1.
		Assert.Equal("HELL", m.menuItem4.text);
		Assert.Equal(new[] { 0, 1, 1 }, new[] { start_controller.continues, start_controller.hearts, start_controller.bombs });
		Host.SetAxis("Vertical", -1);
		Host.Frame();
		// Holding down moves the selector one step at once, holds it for about 10 frames, then
		// keeps stepping; it is at 5 after 60 more frames.
		Assert.Equal(1, m.selectorPosition);
		Host.Frame(9);
		Assert.Equal(1, m.selectorPosition);
		Host.Frame(60);
		Assert.Equal(5, m.selectorPosition);
		Host.SetAxis("Vertical", 1);
		Host.Frame(2);
		// Up brings it to 4, and position 4 places the selector at y -136.
		Assert.Equal(4, m.selectorPosition);
		Host.Frame();
		Assert.Equal(-136, GameObject.Find("Canvas/menuMain/selector").transform.localPosition.y);
		Host.Hold("Y");
		Host.Frame();
		// Y at position 4 loads nothing. Holding up for 30 more frames brings the selector to 1.
		Assert.Null(Loads());
		Host.Release("Y");
		Host.Frame(30);
		Assert.Equal(1, m.selectorPosition);
		Host.SetAxis("Vertical", 0);
		Host.Hold("Y");
		Host.Frame();
		// Y at position 1 loads intro, sets difficulty level 1, raises stage from 2 to 3 and gives
		// 3 continues, hearts and bombs.
		Assert.Equal("intro", Loads());
		Assert.Equal(1, menuMain.dificultyLevel);
		Assert.Equal(3, start_controller.stage);
		Assert.Equal(new[] { 3, 3, 3 }, new[] { start_controller.continues, start_controller.hearts, start_controller.bombs });

		// The intro splash then loads main about 300 frames later.
		Scenes.Add<intro>("intro");
		LoadsAfter(300, "main");
	}

	static unlockables Unlockables()
	{
		GameObject canvas = Backstage();
		GameObject go = Scenes.Make("unlockables");
		// The unlock sound is the AudioSource's own clip, and the test checks it is playing while
		// the text is still hidden.
		go.AddComponent<AudioSource>().clip = new AudioClip("unlock", 2);
		unlockables u = go.AddComponent<unlockables>();
		u.next = Button("next", canvas);
		u.unlocks = Scenes.Add<Text>("unlocks", canvas);
		return u;
	}

	[Fact]
	public void UnlockablesCountsThePlayAndLoadsLogoAtFrame301()
	{
		start_controller.timesPlayed = 5;
		start_controller.stage = 7;
		unlockables u = Unlockables();
		Host.Frame(60);
		// timesPlayed goes from 5 to 6 and is saved. The unlocks text shows on frame 61, logo
		// loads on frame 301, and stage resets to 0.
		Assert.Equal(6, PlayerPrefs.GetInt("timesPlayed"));
		Assert.False(u.unlocks.enabled);
		Assert.True(u.GetComponent<AudioSource>().isPlaying);
		Host.Frame();
		Assert.True(u.unlocks.enabled);
		LoadsAfter(239, "logo");
		Assert.Equal(0, start_controller.stage);
	}

	static fondo Credits(float cameraX)
	{
		GameObject canvas = Backstage();
		// Canvas/Text is the credits text, which rises under the outer canvas.
		Scenes.Make("Text", canvas.transform.parent.gameObject);
		// The camera starts at the given x. After 800 frames the test only checks that it lies
		// between -12 and 19.
		Scenes.Add<moveCamera>("Camera").transform.position = new Vector3(cameraX, 0, -10);
		fondo f = Scenes.Add<fondo>("fondo");
		f.nextButton = Button("next", canvas);
		return f;
	}

	[Fact]
	public void CreditsRiseAndNextLoadsUnlockablesOrLogoOnce58PlaysAreReached()
	{
		start_controller.timesPlayed = 57;
		start_controller.stage = 7;
		fondo f = Credits(20);
		Transform text = GameObject.Find("Canvas/Text").transform;
		Host.Frame(800);
		// After 800 frames the text has risen to about y 370.
		Assert.InRange(text.position.y, 370, 370.5f);
		Assert.InRange(GameObject.Find("Camera").transform.position.x, -12, 19);
		// With 57 plays, next fades in to over half alpha and loads unlockables 500 frames after
		// the click, resetting stage to 0.
		Click(f.nextButton);
		Host.Frame(499);
		Assert.Null(Loads());
		Assert.True(GameObject.Find("Canvas/fadeinout").GetComponent<Image>().canvasRenderer.GetAlpha() > 0.5f);
		Host.Frame();
		Assert.Equal("unlockables", Loads());
		Assert.Equal(0, start_controller.stage);

		// From 58 plays, next leads to logo instead.
		start_controller.timesPlayed = 58;
		f = Credits(0);
		Host.Frame();
		Click(f.nextButton);
		LoadsAfter(499, "logo");
	}

	static GameObject Backdrop<T>() where T : MonoBehaviour, new()
	{
		GameObject canvas = Backstage();
		Scenes.Add<Image>("Image", canvas.transform.parent.gameObject);
		Scenes.Make("Player1");
		GameObject piece = Scenes.Make("piece");
		piece.tag = "piece";
		GameObject boss = Scenes.Make("boss");
		boss.AddComponent<player1>();
		boss.SetActive(false);
		GameObject credits = Scenes.Make("credits");
		T script = Scenes.Add<T>("fons");
		// piece, boss and canvas are private fields. The boss starts inactive with a player1, and
		// credits is returned so the test can follow its height.
		Host.Wire(script, "piece", piece.MakePrefab());
		Host.Wire(script, "boss", boss);
		Host.Wire(script, "canvas", credits);
		return credits;
	}

	[Fact]
	public void BackdropsLayTheGridRaiseTheCreditsAndYLoadsTheNextStageIndex()
	{
		start_controller.stage = 4;
		Transform credits = Backdrop<fonsFinalBoss>().transform;
		Host.Frame();
		GameObject[] pieces = GameObject.FindGameObjectsWithTag("piece");
		// The grid is 20 by 20 pieces at spacing 2, from (-20, -20) to (18, 18), all at z -10.
		Assert.Equal(400, pieces.Length);
		Assert.Equal(new Vector3(-20, -20, -10), pieces[0].transform.position);
		Assert.Equal(new Vector3(18, 18, -10), pieces[399].transform.position);
		Host.Frame(800);
		Assert.InRange(credits.position.y, 370, 370.5f);
		// Holding Y for 160 frames fades in to over half alpha. The 161st frame loads stage and
		// raises stage from 4 to 5.
		Host.Hold("Y");
		Host.Frame(160);
		Assert.Null(Loads());
		Assert.True(GameObject.Find("Canvas/fadeinout").GetComponent<Image>().canvasRenderer.GetAlpha() > 0.5f);
		Host.Frame();
		Assert.Equal("stage", Loads());
		Assert.Equal(5, start_controller.stage);

		Host.Release("Y");
		// fonsMediaPlayer lays the same grid but loads intermig after 161 frames of Y, raising
		// stage from 5 to 6.
		Backdrop<fonsMediaPlayer>();
		Host.Frame();
		Assert.Equal(400, GameObject.FindGameObjectsWithTag("piece").Length);
		Host.Hold("Y");
		Host.Frame(161);
		Assert.Equal("intermig", Loads());
		Assert.Equal(6, start_controller.stage);
	}
}
