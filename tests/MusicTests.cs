/*
 * Checks the soundtrack player scene and the stage's music controller. Player builds the music
 * scene's canvas, buttons, hamster images and clips, and the tests check which tracks are
 * unlocked, the wrapping, the auto-advance and the way back. StageMusic runs the title first so
 * the playlists are shuffled, then loads stage. It adds a disabled menuPause, player1 and camera,
 * and tests set their fields directly to pause the music, kill the ship or enter boss mode. The
 * clip's name is the track number.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// The soundtrack player (scene "music") and the stage music (musicController in "stage").
public class MusicTests : Stage
{
	/// <summary>
	/// StageMusic fills these, and the stage tests flip their menu, dead, deadBoss and bossMode
	/// fields.
	/// </summary>
	player1 ship;
	menuPause menu;
	camera cam;

	// The "music" scene as music_player looks it up.
	static music_player Player()
	{
		GameObject canvas = Scenes.Canvas();
		Scenes.Add<Image>("fadeinout", canvas);
		Scenes.Make("Main Camera");
		// introMusicController exists so the test can see the player remove it on its first frame.
		Scenes.Make("introMusicController");
		GameObject go = Scenes.Make("music_player");
		go.AddComponent<AudioSource>();
		music_player p = go.AddComponent<music_player>();
		p.backButton = Scenes.Add<Button>("back", canvas);
		p.prevButton = Scenes.Add<Button>("prev", canvas);
		p.nextButton = Scenes.Add<Button>("next", canvas);
		p.spotyButton = Scenes.Add<Button>("spoty", canvas);
		p.appleButton = Scenes.Add<Button>("apple", canvas);
		p.mochiButton = Scenes.Add<Button>("mochi", canvas);
		p.heart = Scenes.Add<Image>("heart", canvas);
		p.hamster = Scenes.Add<Image>("hamster", canvas).gameObject;
		p.currentTrack = Scenes.Add<Text>("currentTrack", canvas);
		p.percentCompleteText = Scenes.Add<Text>("percent", canvas);
		p.hamster1 = new Sprite("hamster1");
		p.hamster2 = new Sprite("hamster2");
		p.hamster3 = new Sprite("hamster3");
		p.goBack = new AudioClip("goBack", 1);
		p.mochi = new AudioClip("mochi", 1);
		return p;
	}

	[Fact]
	public void SoundtrackUnlocksTracksWrapsPlaysOnPetsMochiOpensStoresAndGoesBackToIntro()
	{
		start_controller.timesPlayed = 2;
		start_controller.tateMode = 0;
		music_player p = Player();
		AudioSource audio = p.GetComponent<AudioSource>();
		Host.Frame();
		// Two plays unlock 3% and three tracks, and track 1 plays at once.
		Assert.Equal("3% unlocked", p.percentCompleteText.text);
		Assert.Equal("track 1/3", p.currentTrack.text);
		Assert.Equal("1", audio.clip.name);
		Assert.True(audio.isPlaying);
		Assert.Null(GameObject.Find("introMusicController"));

		// prev from track 1 wraps to the last track, and next from the last wraps back to 1.
		Click(p.prevButton);
		Host.Frame();
		Assert.Equal("track 3/3", p.currentTrack.text);
		Assert.Equal("3", audio.clip.name);
		Click(p.nextButton);
		Host.Frame();
		Assert.Equal("track 1/3", p.currentTrack.text);

		// The placeholder track lasts 120 s: 7200 frames.
		Host.Frame(7150);
		Assert.Equal("track 1/3", p.currentTrack.text);
		// Past the track's 7200 frames the player moves on to track 2 and keeps playing.
		Host.Frame(60);
		Assert.Equal("track 2/3", p.currentTrack.text);
		Assert.Equal("2", audio.clip.name);
		Assert.True(audio.isPlaying);

		// The mochi button plays its one-shot and shows the heart with hamster3 for 30 frames.
		Click(p.mochiButton);
		Assert.Contains(p.mochi, audio.oneShots);
		Host.Frame(29);
		Assert.True(p.heart.enabled);
		Assert.Equal(p.hamster3, p.hamster.GetComponent<Image>().sprite);
		Host.Frame();
		Assert.False(p.heart.enabled);

		TextWriter console = Console.Out;
		var printed = new StringWriter();
		// The two store buttons print their links to the console. The output is captured, and the
		// original writer is restored even if a click throws.
		Console.SetOut(printed);
		try
		{
			Click(p.spotyButton);
			Click(p.appleButton);
		}
		finally { Console.SetOut(console); }
		Assert.Equal("https://open.spotify.com/artist/EXAMPLE_ARTIST_ID\nhttps://music.apple.com/es/artist/sample-artist/0000000000\n", printed.ToString().Replace("\r", ""));

		// Holding shot for 120 frames stops the music, plays goBack and brings the fade to full
		// alpha. intro loads on the next frame.
		Host.Hold("shot");
		Host.Frame(120);
		Assert.Null(Loads());
		Assert.False(audio.isPlaying);
		Assert.Contains(p.goBack, audio.oneShots);
		Assert.Equal(1, GameObject.Find("Canvas/fadeinout").GetComponent<Image>().canvasRenderer.GetAlpha(), 3);
		Host.Frame();
		Assert.Equal("intro", Loads());
	}

	[Fact]
	public void SoundtrackCountsBelowTwoPercentAsZeroCapsAtAllTracksAndStepsOnKeyRelease()
	{
		start_controller.timesPlayed = 0;
		music_player p = Player();
		Host.Frame();
		// No plays show 0% and a single track. 500 plays cap at 100% and all 88 tracks, and the
		// new count is picked up on the next frame.
		Assert.Equal("0% unlocked", p.percentCompleteText.text);
		Assert.Equal("track 1/1", p.currentTrack.text);
		start_controller.timesPlayed = 500;
		Host.Frame();
		Assert.Equal("100% unlocked", p.percentCompleteText.text);
		Assert.Equal("track 1/88", p.currentTrack.text);

		// next comes when the key is let go; a held up key pets the hamster the same way.
		Host.SetAxis("HorizontalKeys", 1);
		Host.Frame(5);
		Assert.Equal("track 1/88", p.currentTrack.text);
		Host.SetAxis("HorizontalKeys", 0);
		Host.Frame(2);
		Assert.Equal("track 2/88", p.currentTrack.text);
		Host.SetAxis("HorizontalKeys", -1);
		Host.Frame();
		Host.SetAxis("HorizontalKeys", 0);
		Host.Frame(2);
		Assert.Equal("track 1/88", p.currentTrack.text);
		Host.SetAxis("VerticalKeys", 1);
		Host.Frame();
		Host.SetAxis("VerticalKeys", 0);
		Host.Frame(2);
		Assert.True(p.heart.enabled);
	}

	// The "stage" scene's part that musicController looks up, after the title has shuffled the
	// playlists. player1, menuPause and camera are disabled: their fields are set by the test.
	musicController StageMusic(int stage, int dificulty)
	{
		// Running the title first shuffles start_controller.musicPlayList, which the stage tests
		// index by stage.
		Scenes.Title();
		Host.Frame();
		Application.LoadLevel("stage");
		Host.Frame();
		Assert.Equal("stage", Loads());
		start_controller.stage = stage;
		start_controller.dificulty = dificulty;
		GameObject canvas = Scenes.Canvas();
		menu = Scenes.Add<menuPause>("menuPause", canvas);
		ship = Scenes.Add<player1>("Player1");
		cam = Scenes.Add<camera>("Main Camera");
		menu.enabled = ship.enabled = cam.enabled = false;
		Scenes.Make("boss01").tag = "boss";
		Scenes.Make("introMusicController");
		GameObject go = Scenes.Make("musicController");
		go.AddComponent<AudioSource>();
		musicController m = go.AddComponent<musicController>();
		m.musicBoss01 = new AudioClip("musicBoss01", 60);
		m.musicFinalBoss01 = new AudioClip("musicFinalBoss01", 60);
		m.introBoss01 = new AudioClip("introBoss01", 5);
		m.deadBoss01 = new AudioClip("deadBoss01", 3);
		return m;
	}

	[Fact]
	public void StageTrackPlaysOnNormalPausesWithMenuAndDeathThenBossIntroBossTrackAndDeathSound()
	{
		musicController m = StageMusic(1, 1);
		AudioSource audio = m.GetComponent<AudioSource>();
		Host.Frame();
		int track = start_controller.musicPlayList[1];
		// Stage 1 plays musicPlayList[1], except that track 4 becomes 87 and track 21 becomes 88.
		Assert.Equal(track == 4 ? 87 : track == 21 ? 88 : track, m.randomTrack);
		Assert.Equal("" + m.randomTrack, audio.clip.name);
		Assert.True(audio.isPlaying);

		// An open menu or a dead ship pauses the music, and clearing either resumes it.
		menu.menu = true;
		Host.Frame();
		Assert.False(audio.isPlaying);
		menu.menu = false;
		Host.Frame();
		Assert.True(audio.isPlaying);
		ship.dead = true;
		Host.Frame();
		Assert.False(audio.isPlaying);
		ship.dead = false;
		Host.Frame();
		Assert.True(audio.isPlaying);

		// Boss mode plays introBoss01 without looping for 158 frames, then musicBoss01 on loop.
		cam.bossMode = true;
		Host.Frame(158);
		Assert.Equal(m.introBoss01, audio.clip);
		Assert.False(audio.loop);
		Assert.True(audio.isPlaying);
		Host.Frame();
		Assert.Equal(m.musicBoss01, audio.clip);
		Assert.True(audio.loop);
		Assert.True(audio.isPlaying);

		Assert.Empty(audio.oneShots);
		// deadBoss stops the music and plays deadBoss01 as a one-shot.
		ship.deadBoss = true;
		Host.Frame();
		Assert.True(m.deadBoss);
		Assert.False(audio.isPlaying);
		Assert.Contains(m.deadBoss01, audio.oneShots);
	}

	[Fact]
	public void BossModeLoadsTheTrackSilentlyAndStage6GetsTheFinalBossTrack()
	{
		musicController m = StageMusic(6, 2);
		AudioSource audio = m.GetComponent<AudioSource>();
		// On stage 6 with difficulty 2 the track is set but not playing after 10 frames. Boss mode
		// starts introBoss01 on the next frame and musicFinalBoss01 158 frames later.
		Host.Frame(10);
		Assert.Equal("" + m.randomTrack, audio.clip.name);
		Assert.False(audio.isPlaying);
		cam.bossMode = true;
		Host.Frame();
		Assert.Equal(m.introBoss01, audio.clip);
		Assert.True(audio.isPlaying);
		Host.Frame(158);
		Assert.Equal(m.musicFinalBoss01, audio.clip);
		Assert.True(audio.isPlaying);
	}

	[Theory]
	[InlineData(4, "87")]
	[InlineData(21, "88")]
	public void Tracks4And21AreReplacedBy87And88(int track, string clip)
	{
		musicController m = StageMusic(2, 1);
		// The playlist entry is overwritten before the first frame, so it decides the clip.
		start_controller.musicPlayList[2] = track;
		Host.Frame();
		Assert.Equal(clip, m.GetComponent<AudioSource>().clip.name);
	}
}
