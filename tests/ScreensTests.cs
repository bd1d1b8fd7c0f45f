/*
 * Checks the logo and title scenes: the tate layout and panel alpha taken from saved settings,
 * when the logo's sound starts and the title loads, the defaults written on first play, saved top
 * scores, and the shot that loads the intro.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests : Stage
{
	[Fact]
	public void LogoTurnsTheScreenForTateModeAndLoadsTheTitleAtFrame400()
	{
		PlayerPrefs.SetInt("tateMode", 1);
		PlayerPrefs.SetFloat("panelAlpha", 0.25f);
		logo splash = Scenes.Logo();
		Host.Frame();
		Transform canvas = GameObject.Find("Canvas/Canvas").transform;
		Assert.Equal(270, canvas.localEulerAngles.z, 3);
		Assert.Equal(1.79f, canvas.localScale.x, 3);
		Assert.Equal(0, GameObject.Find("Canvas").GetComponent<CanvasScaler>().matchWidthOrHeight);
		Assert.Equal(0.25f, GameObject.Find("Canvas/Canvas/PanelR").GetComponent<Image>().color.a);
		Host.Frame(98);
		Assert.False(splash.GetComponent<AudioSource>().isPlaying);
		Host.Frame();
		Assert.True(splash.GetComponent<AudioSource>().isPlaying);
		// Frames so far are 1 + 98 + 1, so 299 empty frames follow and the title loads on frame
		// 400.
		LoadsAfter(299, "start");
	}

	[Fact]
	public void TitleWritesDefaultsOnFirstPlayAndShotLoadsIntro180TicksLater()
	{
		start_controller.score = 500;
		start_controller title = Scenes.Title();
		Host.Frame();
		// With empty settings both top scores show as 0.
		Assert.Equal("top score\nnormal 0 pts\nboss 0 pts", title.topScoreText.text);
		Assert.Equal(1.3f, PlayerPrefs.GetFloat("moveRatio"));
		Assert.Equal(0.5f, start_controller.panelAlpha);
		Assert.Equal("> PRESS Z key <", title.pressStart.text);
		Host.Hold("shot");
		// The intro loads 182 frames after the hold begins, and the shot has cleared the score of
		// 500 set before the title.
		LoadsAfter(181, "intro");
		Assert.Equal(0, start_controller.score);
	}

	[Fact]
	public void TitleShowsSavedTopScoresOnALaterRun()
	{
		// FirstPlay 0 marks a later run; topScoreHard is the value shown on the boss line.
		PlayerPrefs.SetInt("FirstPlay", 0);
		PlayerPrefs.SetInt("topScoreNormal", 1200);
		PlayerPrefs.SetInt("topScoreHard", 300);
		start_controller title = Scenes.Title();
		Host.Frame();
		Assert.Equal("top score\nnormal 1200 pts\nboss 300 pts", title.topScoreText.text);
	}
}
