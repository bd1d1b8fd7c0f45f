/*
 * Drives each cutscene script frame by frame in a built scene and checks the dialogue text, the
 * next button's state, the ship's motion, the saved scores and which scene loads next. Stagehand
 * builds the objects each script looks up by name or path: the nested canvas, the fade image, the
 * tagged main camera, and buttons with a Text child. Its Talk helper also wires the public fields
 * a dialogue script declares and skips the ones it lacks. Each test builds a scene, advances
 * frames, holds shot or clicks next, and checks when the load happens. The ending tests set
 * start_controller's static fields before the scene is built, and the first frame already shows
 * the saved results.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static Stagehand;

// Builds the screens' and cutscenes' objects as their scripts look them up.
static class Stagehand
{
	// Canvas/Canvas (Panel, PanelR), Canvas/fadeinout and the Main Camera every screen has; returns the inner canvas.
	public static GameObject Backstage()
	{
		// Scenes.Canvas returns the inner canvas, so its parent is the outer Canvas, and fadeinout
		// placed there is found as Canvas/fadeinout.
		GameObject inner = Scenes.Canvas();
		Scenes.Add<Image>("fadeinout", inner.transform.parent.gameObject);
		// The MainCamera tag lets the camera be found as the main camera by tag as well as by
		// name.
		Scenes.Add<Camera>("Main Camera").gameObject.tag = "MainCamera";
		return inner;
	}

	// A button with its Image and a Text child, as the UI makes one.
	public static Button Button(string name, GameObject parent)
	{
		Button button = Scenes.Add<Button>(name, parent);
		// The tutorial test checks this Image's enabled flag to see whether next is shown, and
		// reads the Text child through GetComponentInChildren.
		button.gameObject.AddComponent<Image>();
		Scenes.Add<Text>("Text", button.gameObject);
		return button;
	}

	// A dialogue scene (tutorial, intermig, escape1, ending2): the script on an object with an
	// AudioSource, with the fields it has wired: texts, portraits, sprites, clips, ship and button.
	public static T Talk<T>(string next = "next") where T : MonoBehaviour, new()
	{
		// Every dialogue script gets a fresh backstage, and its fadeInOut, next button and texts
		// sit under the inner canvas.
		GameObject canvas = Backstage();
		GameObject go = Scenes.Make(typeof(T).Name);
		go.AddComponent<AudioSource>();
		T script = go.AddComponent<T>();
		Wire(script, "fadeInOut", Scenes.Add<Image>("fadeInOut", canvas));
		// next is both the field name and the button name, so escape1 passes "Next" to fill its
		// capitalised field.
		Wire(script, next, Button(next, canvas));
		Wire(script, "ship", Scenes.Make("ship"));
		for (int i = 1; i <= 2; i++)
		{
			Wire(script, "character" + i, Scenes.Add<Text>("character" + i, canvas));
			Wire(script, "character" + i + "GO", Scenes.Add<Image>("character" + i + "GO", canvas).gameObject);
			// Each speaker i has a text, a portrait object and three sprites, all named with the
			// prefix character + i, so the names match the script's fields.
			for (int j = 1; j <= 3; j++) Wire(script, "character" + i + "Sprite" + j, new Sprite("character" + i + "Sprite" + j));
		}
		// There is one clip per sound the dialogue scripts may declare. Wire sets only the ones
		// the script has.
		foreach (string clip in new[] { "start", "char1", "char2", "skip" }) Wire(script, clip, new AudioClip(clip, 1));
		return script;
	}

	static void Wire(object target, string field, object value)
	{
		// Type.GetField with no flags finds only public fields, so a script without one of the
		// standard fields is skipped rather than made to fail.
		if (target.GetType().GetField(field) != null) Host.Wire(target, field, value);
	}
}

public class CutsceneTests : Stage
{
	/// <summary>
	/// Reads the characterN field by reflection, so Says works for every dialogue script type
	/// without a shared base class.
	/// </summary>
	static Text Said(MonoBehaviour script, int who) { return (Text)script.GetType().GetField("character" + who).GetValue(script); }

	static void Says(MonoBehaviour script, string commander, string pilot)
	{
		Assert.Equal(commander, Said(script, 1).text);
		Assert.Equal(pilot, Said(script, 2).text);
	}

	[Fact]
	public void BriefingTakesTurnsAndNextAnswersDontCareThenLoadsIntro2()
	{
		tutorial t = Talk<tutorial>();
		// Through frame 99 the next button is neither clickable nor drawn. Frame 100 brings the
		// first commander line and turns next on.
		Host.Frame(99);
		Assert.False(t.next.interactable);
		Assert.False(t.next.GetComponent<Image>().enabled);
		Host.Frame();
		Says(t, "commander here,\nbriefing is as follow", "");
		Assert.True(t.next.interactable);
		Assert.True(t.next.GetComponentInChildren<Text>().enabled);
		// Lines alternate: the pilot answers 225 frames after the commander's line, and the
		// commander speaks again 75 frames after that.
		Host.Frame(225);
		Says(t, "", "all ears");
		Host.Frame(75);
		Says(t, "An army of machines\nis threatening the galaxy", "");
		// A shot held this late loads nothing. The early shot in the next test does load.
		Host.Hold("shot");
		Host.Frame();
		Assert.Null(Loads());
		// A click while a line is showing makes the pilot answer "don't care!". A second click 50
		// frames later disables next and leads to intro2 about 250 frames on.
		Click(t.next);
		Assert.Equal("don't care!", t.character2.text);
		Host.Frame(49);
		Click(t.next);
		Host.Frame();
		Assert.False(t.next.interactable);
		LoadsAfter(249, "intro2");
	}

	[Fact]
	public void BriefingSkipsOnEarlyShotAndEndsItselfAfterTwelveLines()
	{
		Talk<tutorial>();
		Host.Frame(50);
		Host.Hold("shot");
		// A shot held at frame 50 loads intro2 within two frames.
		Host.Frame(2);
		Assert.Equal("intro2", Loads());

		tutorial t = Talk<tutorial>();
		// With no input, 3400 frames reach the twelfth and last commander line. The pilot replies
		// 225 frames later, and intro2 loads roughly 375 frames after that.
		Host.Frame(3400);
		Says(t, "That's all, good luck!", "");
		Host.Frame(225);
		Says(t, "", "thank you sir");
		LoadsAfter(374, "intro2");
	}

	static intro2 Launch()
	{
		GameObject canvas = Backstage();
		// intro2 looks up only the ship, the fade and next, so it gets no AudioSource or dialogue
		// wiring.
		intro2 launch = Scenes.Add<intro2>("intro2");
		launch.ship = Scenes.Make("ship");
		launch.fadeInOut = Scenes.Add<Image>("fadeInOut", canvas);
		launch.next = Button("next", canvas);
		return launch;
	}

	[Fact]
	public void LaunchShrinksAndClimbsTheShipAndLoadsStageAtTick500OrSoonerOnSkip()
	{
		intro2 launch = Launch();
		// After 499 frames the ship has shrunk to half scale and climbed to y 4.68, and frame 500
		// loads stage.
		Host.Frame(499);
		Assert.Equal(0.5f, launch.ship.transform.localScale.x, 2);
		Assert.Equal(4.68f, launch.ship.transform.position.y, 2);
		Assert.Null(Loads());
		Host.Frame();
		Assert.Equal("stage", Loads());

		Launch();
		// A shot held at frame 100 and a click on next at frame 1 both load stage about 60 frames
		// later.
		Host.Frame(100);
		Host.Hold("shot");
		LoadsAfter(61, "stage");

		launch = Launch();
		Host.Frame();
		Click(launch.next);
		LoadsAfter(60, "stage");
	}

	[Fact]
	public void MidGameBriefingGivesThePilotsRepliesBetweenLinesAndEndsInStage()
	{
		intermig m = Talk<intermig>();
		// intermig also needs an object named Plane in the scene before its first frame.
		Scenes.Make("Plane");
		Host.Frame(25);
		Says(m, "commander here,\nan update regarding\nyour mission", "");
		Host.Frame(225);
		Says(m, "seems like someone\nis creating a giant\nrobot factory here", "");
		Host.Frame(150);
		Says(m, "", "Ye...");
		Host.Frame(225);
		Says(m, "", "Aha...");
		// The pilot's replies come between the commander's lines. After the last reply, stage
		// loads about 525 frames later.
		Host.Frame(1650);
		Says(m, "", "roger that sir!");
		LoadsAfter(524, "stage");
	}

	[Fact]
	public void MidGameBriefingNextAnswersBusyAndLoadsStageWhenTheOutroEnds()
	{
		intermig m = Talk<intermig>();
		Scenes.Make("Plane");
		Host.Frame(50);
		// At frame 50 next does nothing yet. By frame 100 it is clickable, and that click answers
		// "busy!", swaps in the skip clip and ends in stage about 300 frames on.
		Click(m.next);
		Assert.Equal("", m.character2.text);
		Host.Frame(50);
		Assert.True(m.next.interactable);
		Click(m.next);
		Assert.Equal("busy!", m.character2.text);
		Assert.Equal(m.skip, m.GetComponent<AudioSource>().clip);
		LoadsAfter(299, "stage");
	}

	static escape1 Escape()
	{
		// escape1 names its button Next. Its ship carries the three particle systems it switches,
		// and the test finds them by the path ship/name.
		escape1 e = Talk<escape1>("Next");
		foreach (string name in new[] { "aigua", "playerDust", "turbo" }) Scenes.Add<ParticleSystem>(name, e.ship);
		return e;
	}

	static escape2 Escape2()
	{
		GameObject canvas = Backstage();
		GameObject go = Scenes.Make("escape2");
		go.AddComponent<AudioSource>();
		escape2 e = go.AddComponent<escape2>();
		// escape2 cycles the sprite on the ship's SpriteRenderer, so the ship needs one.
		e.ship = Scenes.Add<SpriteRenderer>("ship").gameObject;
		e.fadeInOut = Scenes.Add<Image>("fadeInOut", canvas);
		e.Next = Button("Next", canvas);
		e.Sprite1 = new Sprite("1");
		e.Sprite2 = new Sprite("2");
		e.Sprite3 = new Sprite("3");
		e.Sprite4 = new Sprite("4");
		return e;
	}

	[Fact]
	public void EscapeTalksThenLaunchesIntoEscape2AtTick900WhichLoadsEnding1AtTick600()
	{
		escape1 e = Escape();
		Host.Frame(200);
		Says(e, "mochito!! the planet\nis about to explode!", "");
		Host.Frame(125);
		Says(e, "", "glups!");
		Host.Frame(75);
		Says(e, "get out of there\nnaaooowwwww!!!!", "");
		Host.Frame(125);
		Says(e, "", "gotta go!");
		// By frame 701 the turbo emits and the aigua effect has stopped. escape2 loads about 200
		// frames later, at tick 900.
		Host.Frame(176);
		Assert.True(GameObject.Find("ship/turbo").GetComponent<ParticleSystem>().enableEmission);
		Assert.False(GameObject.Find("ship/aigua").GetComponent<ParticleSystem>().enableEmission);
		LoadsAfter(198, "escape2");

		escape2 e2 = Escape2();
		SpriteRenderer ship = e2.ship.GetComponent<SpriteRenderer>();
		// The ship's sprite cycles: Sprite2 at frame 5, Sprite4 at 15 and back to Sprite1 at 20.
		// ending1 loads at 20 + 579 + 1 = 600.
		Host.Frame(5);
		Assert.Equal(e2.Sprite2, ship.sprite);
		Host.Frame(10);
		Assert.Equal(e2.Sprite4, ship.sprite);
		Host.Frame(5);
		Assert.Equal(e2.Sprite1, ship.sprite);
		LoadsAfter(579, "ending1");
	}

	[Fact]
	public void EscapeShotSkipsOnlyAfterTick120()
	{
		Escape();
		Host.Frame(119);
		Host.Hold("shot");
		// A shot held on frame 120 does nothing. After a release, a new hold on frame 122 loads
		// escape2 at once, so the skip only counts after tick 120.
		Host.Frame();
		Assert.Null(Loads());
		Host.Release("shot");
		Host.Frame();
		Host.Hold("shot");
		Host.Frame();
		Assert.Equal("escape2", Loads());

		Host.Release("shot");
		Escape2();
		Host.Frame(119);
		Host.Hold("shot");
		Host.Frame();
		Assert.Null(Loads());
		Host.Release("shot");
		// Here the release and the new hold come with no frame between them, and ending1 still
		// loads on frame 121.
		Host.Hold("shot");
		Host.Frame();
		Assert.Equal("ending1", Loads());
	}

	static Rigidbody2D Prefab(string name)
	{
		Rigidbody2D body = Scenes.Add<Rigidbody2D>(name);
		// Makes the body's object a prefab so ending1 can instantiate it. Unity names the copies
		// with a "(Clone)" suffix, which the test searches for.
		body.gameObject.MakePrefab();
		return body;
	}

	static ending1 Ending()
	{
		GameObject canvas = Backstage();
		GameObject go = Scenes.Make("ending1");
		go.AddComponent<AudioSource>();
		ending1 e = go.AddComponent<ending1>();
		e.fadeInOut = Scenes.Add<Image>("fadeInOut", canvas);
		e.textEnd = Scenes.Add<Text>("textEnd", canvas);
		e.explosioFinal = new AudioClip("explosioFinal", 3);
		e.bomb = Prefab("bomb");
		e.bomba = Prefab("bomba");
		e.bombaFinal = Prefab("bombaFinal");
		e.ship = Prefab("shipEnding");
		e.ship.gameObject.AddComponent<SpriteRenderer>();
		e.ship.gameObject.AddComponent<AudioSource>();
		// The ship prefab also carries shipEnding with its four sprites and its own AudioSource.
		shipEnding ship = e.ship.gameObject.AddComponent<shipEnding>();
		ship.shipEnding01 = new Sprite("shipEnding01");
		ship.shipEnding02 = new Sprite("shipEnding02");
		ship.shipEnding03 = new Sprite("shipEnding03");
		ship.shipEnding04 = new Sprite("shipEnding04");
		return e;
	}

	[Fact]
	public void EndingSavesABetterNormalScoreUnlocksHardAndRunsIntoTheDialogueAndCredits()
	{
		// Difficulty 1 is normal. A score of 5000 beats the normal top score of 1000, so the first
		// frame saves 5000, flags a new record and sets unlock1 to 2.
		start_controller.dificulty = 1;
		start_controller.score = 5000;
		start_controller.topScoreNormal = 1000;
		start_controller.unlock1 = 0;
		start_controller.newRecord = 0;
		Ending();
		Host.Frame();
		Assert.Equal(5000, start_controller.topScoreNormal);
		Assert.Equal(5000, PlayerPrefs.GetInt("topScoreNormal"));
		Assert.Equal(1, start_controller.newRecord);
		Assert.Equal(2, start_controller.unlock1);
		Assert.Equal(2, PlayerPrefs.GetInt("unlock1"));
		// The first bomb clone appears on frame 15, mirrored with x scale -1.
		Host.Frame(13);
		Assert.Null(GameObject.Find("bomb(Clone)"));
		Host.Frame();
		Assert.Equal(-1, GameObject.Find("bomb(Clone)").transform.localScale.x);
		// The ending ship is absent at frame 1399 and present by frame 1460, at about a tenth of
		// full scale and with a sprite set.
		Host.Frame(1384);
		Assert.Null(GameObject.Find("shipEnding(Clone)"));
		Host.Frame(61);
		Transform ship = GameObject.Find("shipEnding(Clone)").transform;
		Assert.InRange(ship.localScale.x, 0.1f, 0.12f);
		Assert.NotNull(ship.GetComponent<SpriteRenderer>().sprite);
		LoadsAfter(999, "ending2");

		// ending2 uses the standard dialogue wiring. Its last line leads to credits about 500
		// frames later.
		ending2 e = Talk<ending2>();
		Host.Frame(100);
		Says(e, "pheww!!! that\nwas really close!", "");
		Host.Frame(225);
		Says(e, "", "yes");
		Host.Frame(1075);
		Says(e, "good work buddy,\ntime to go home!", "");
		LoadsAfter(499, "credits");
	}

	[Fact]
	public void EndingKeepsAHigherHellTopScoreAndSkipsThroughTheDialogue()
	{
		// Difficulty 3 is hell. A score of 100 does not beat 900, so the top score, the record
		// flag and unlock1 stay as they were.
		start_controller.dificulty = 3;
		start_controller.score = 100;
		start_controller.topScoreHell = 900;
		start_controller.unlock1 = 1;
		start_controller.newRecord = 0;
		Ending();
		Host.Frame(121);
		Assert.Equal(900, start_controller.topScoreHell);
		Assert.Equal(900, PlayerPrefs.GetInt("topScoreHell"));
		Assert.Equal(0, start_controller.newRecord);
		Assert.Equal(1, PlayerPrefs.GetInt("unlock1"));
		// By frame 122 a held shot loads ending2 at once.
		Host.Hold("shot");
		Host.Frame();
		Assert.Equal("ending2", Loads());
		Host.Release("shot");

		ending2 e = Talk<ending2>();
		Host.Frame(100);
		// The first click at frame 100 leaves the commander's line up. A click one frame later
		// gives "leave\nme alone!", and credits load about 300 frames on.
		Click(e.next);
		Assert.Equal("pheww!!! that\nwas really close!", e.character1.text);
		Host.Frame();
		Click(e.next);
		Assert.Equal("leave\nme alone!", e.character2.text);
		LoadsAfter(299, "credits");
	}
}
