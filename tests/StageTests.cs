/*
 * Drives the scene StageScene.Build makes with held buttons, axes and frame steps, then checks the
 * ship, enemies, drops, shield, continues, pause and stage changes through tags, names,
 * start_controller statics and loaded scene names. Each test builds the scene, usually runs a
 * fixed lead-in of frames, then places extra objects relative to the ship or movePoint. Spawned,
 * added to a prefab and zeroed before frames run, lets Made spell the copies per frame as digits.
 * Results come from the statics Build sets and the components in the returned Parts.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// The stage on the scene StageScene builds, driven by input and frames.
public class StageTests : Stage
{
	/// <summary>
	/// Counts active scene objects with the tag; prefab objects do not count.
	/// </summary>
	static int Count(string tag) { return GameObject.FindGameObjectsWithTag(tag).Length; }

	// Counts the copies made of the prefab it is added to.
	class Spawned : MonoBehaviour
	{
		/// <summary>
		/// Static across tests, so each test that adds Spawned zeroes it right after AddComponent
		/// and before any frame runs.
		/// </summary>
		public static int count;
		void Awake() { count++; }
	}

	// A scene object at an offset from the ship, with a sprite and a box trigger.
	static GameObject Near(StageScene.Parts s, string name, string tag, float x, float y)
	{
		// Placed relative to the ship; tests that need a spot relative to the scroll overwrite the
		// position afterwards.
		var go = new GameObject(name) { tag = tag };
		go.transform.position = s.player.transform.position + new Vector3(x, y);
		go.AddComponent<SpriteRenderer>();
		go.AddComponent<BoxCollider2D>();
		// A sound source for scripts placed on it.
		go.AddComponent<AudioSource>();
		return go;
	}

	// An enemy01 (it shoots only once its shootingEnd is set), with the scene's bullets, explosion and shards.
	static enemy01 Enemy01(StageScene.Parts s, float x, float y, int life)
	{
		enemy01 enemy = Near(s, "enemy01", "enemy", x, y).AddComponent<enemy01>();
		enemy.life = life;
		// Both shooters are children, so they move with the enemy.
		enemy.shooter01 = Scenes.Make("shooter01", enemy.gameObject);
		enemy.shooter02 = Scenes.Make("shooter02", enemy.gameObject);
		// Both shots share the enemy bullet prefab, so a Spawned on that prefab counts both
		// shooters.
		enemy.projectile1 = enemy.projectile2 = s.enemyBullet;
		enemy.explosion = s.explosion;
		enemy.finalExplosionParticle = s.shard;
		return enemy;
	}

	// An enemy bullet fired from y above the ship, straight down at it.
	static void Fire(StageScene.Parts s, float y)
	{
		Rigidbody2D bullet = Object.Instantiate(s.enemyBullet, s.player.transform.position + new Vector3(0, y), Quaternion.identity);
		// Speed 3 downward: from 1.5 above, the bullet takes about 0.5 s, roughly 30 frames at the
		// 1/60 step the velocity checks use; the hit loops allow 60.
		bullet.velocity = new Vector2(0, -3);
	}

	static float Mixer(StageScene.Parts s, string name)
	{
		// The returned flag is ignored; only the out value is used.
		s.mixer.GetFloat(name, out float value);
		return value;
	}

	static void Press(string button)
	{
		// The button is held for exactly one frame and released before the next, so one press is
		// seen once.
		Host.Hold(button);
		Host.Frame();
		Host.Release(button);
	}

	// How many copies were made in each of the next frames.
	static string Made(int frames)
	{
		string made = "";
		for (int i = 0; i < frames; i++)
		{
			int before = Spawned.count;
			Host.Frame();
			// Each count is appended in decimal, so a frame with 10 or more copies would take two
			// characters.
			made += Spawned.count - before;
		}
		return made;
	}

	[Fact]
	public void ScrollClimbsAndFondoPlacesTheBossAndSendsEnemies()
	{
		StageScene.Parts s = StageScene.Build(0, 1);
		// Difficulty 1 puts the boss far off at y 400. The assertion below implies movePoint rises
		// 1/15 per frame from the second frame: 107 frames give 106/15, about 7.07.
		Host.Frame(107);
		Assert.Equal(new Vector3(0, 400, 0), GameObject.FindGameObjectWithTag("boss").transform.position);
		Assert.Equal(106 / 15f, s.movePoint.transform.position.y, 2);
		float cam = s.camera.transform.position.y;
		Assert.InRange(cam, 5, s.movePoint.transform.position.y);
		Assert.Equal("zone 1", s.gameOver.text);
		Assert.Equal(0, Count("enemy"));
		// The first enemy copy appears on frame 108, four above movePoint, while the camera keeps
		// climbing.
		Host.Frame();
		GameObject enemy = GameObject.Find("enemy1(Clone)");
		Assert.Equal(s.movePoint.transform.position.y + 4, enemy.transform.position.y, 1);
		Assert.True(s.camera.transform.position.y > cam);
		Assert.False(s.camera.bossMode);
		// The shadow sits 0.4 below the ship and the right satellite stays within 0.01 to 0.3 of
		// it.
		Assert.Equal(s.player.transform.position.y - 0.4f, s.shadow.transform.position.y, 3);
		Assert.InRange(Vector3.Distance(s.sateliteR.transform.position, s.player.transform.position), 0.01f, 0.3f);
	}

	[Fact]
	public void BossModePutsTheBossAt10SendsNoEnemiesAndBreaksThoseLeft()
	{
		StageScene.Parts s = StageScene.Build(0, 2);
		// Difficulty 2 is the boss run: the boss is placed at y 10 and the banner reads boss 1.
		Host.Frame(60);
		Assert.Equal(new Vector3(0, 10, 0), GameObject.FindGameObjectWithTag("boss").transform.position);
		Assert.Equal("boss 1", s.gameOver.text);
		enemy01 enemy = Enemy01(s, 0, 2, 100);
		// bossMode is still off after 115 frames and on by frame 125.
		Host.Frame(55);
		Assert.False(s.camera.bossMode);
		Assert.True(enemy);
		Host.Frame(10);
		Assert.True(s.camera.bossMode);
		// An enemy left at boss mode breaks into 5 shards with no explosion and no score.
		Assert.True(enemy == null);
		Assert.Equal(5, Count("shard"));
		Assert.Null(GameObject.Find("explosion(Clone)"));
		Assert.Equal(0, s.player.score);
		Assert.Equal(0, Count("enemy"));
	}

	[Fact]
	public void Enemy01FiresAimedBurstsWithinItsShootingWindow()
	{
		StageScene.Parts s = StageScene.Build(0, 1);
		s.enemyBullet.gameObject.AddComponent<Spawned>();
		Spawned.count = 0;
		Host.Frame(60);
		enemy01 enemy = Enemy01(s, 2, -2, 10);
		// Worked: bulletRate01 10 with num01 3 gives 3 bullets every 10th frame; shootingEnd 35
		// bounds the window, and with bulletRate02 1000 no other bullets show up in it.
		enemy.shootingEnd = 35;
		enemy.bulletRate01 = 10;
		enemy.num01 = 3;
		enemy.sourceDistance01 = 0.3f;
		enemy.size01 = 1;
		enemy.bulletRate02 = 1000;
		Assert.Equal("0000000003", Made(10));
		Rigidbody2D bullet = GameObject.FindGameObjectWithTag("enemyBullet01").GetComponent<Rigidbody2D>();
		// Speed 3, aimed within 3 degrees of the ship.
		Assert.Equal(3, Vector2.Distance(bullet.velocity, Vector2.zero), 3);
		Assert.InRange(Vector2.Angle(bullet.velocity, s.player.transform.position - enemy.transform.position), 0, 3);
		// Across 41 frames the bursts land on frames 10, 20 and 30 and none on 40, since the
		// window closed at 35.
		Assert.Equal("0000000003000000000300000000000", Made(31));
	}

	[Fact]
	public void TateModeTurnsTheCameraAndTheHud()
	{
		StageScene.Parts s = StageScene.Build(0, 1);
		// Set after Build; the layout changes on the next frame.
		start_controller.tateMode = 1;
		Host.Frame();
		Transform hud = GameObject.Find("Canvas/Canvas").transform;
		Assert.Equal(90, s.camera.transform.localEulerAngles.z, 3);
		Assert.Equal(270, hud.localEulerAngles.z, 3);
		Assert.Equal(1.79f, hud.localScale.x, 3);
		Assert.Equal(36, Camera.main.fieldOfView);
		Assert.Equal(0, GameObject.Find("Canvas").GetComponent<CanvasScaler>().matchWidthOrHeight);
		// Mode 2 mirrors both angles.
		start_controller.tateMode = 2;
		Host.Frame();
		Assert.Equal(270, s.camera.transform.localEulerAngles.z, 3);
		Assert.Equal(90, hud.localEulerAngles.z, 3);
		// Mode 0 restores scale 1, field of view 60 and match 1.
		start_controller.tateMode = 0;
		Host.Frame();
		Assert.Equal(1, hud.localScale.x, 3);
		Assert.Equal(60, Camera.main.fieldOfView);
		Assert.Equal(1, GameObject.Find("Canvas").GetComponent<CanvasScaler>().matchWidthOrHeight);
	}

	[Fact]
	public void ABombBreaksEnemiesWallsAndEnemyBullets()
	{
		StageScene.Parts s = StageScene.Build(0, 1);
		// After 201 frames the shield button drops a bomb: within 3 held frames bombs go 4 to 3
		// and the enemy, the wall and the enemy bullet are gone with no heart lost.
		Host.Frame(201);
		enemy01 enemy = Enemy01(s, 2.5f, 1.5f, 40);
		GameObject rock = Near(s, "wall", "wall", -2.5f, 1.5f);
		rock.AddComponent<Rigidbody2D>();
		wall block = rock.AddComponent<wall>();
		block.explosion = s.explosion;
		block.finalExplosionParticle = s.shard;
		Fire(s, 2);
		Host.Hold("shield");
		Host.Frame(3);
		Assert.Equal(3, start_controller.bombs);
		Assert.True(enemy == null);
		Assert.True(block == null);
		Assert.Equal(0, Count("enemyBullet01"));
		// Thirty shards in all from the enemy, the wall and the bomb.
		Assert.Equal(5 + 5 + 20, Count("shard"));
		Assert.Equal(1000, s.player.score);
		Assert.Equal(4, start_controller.hearts);
	}

	[Fact]
	public void KeysMoveAndLeanTheShipAndHeldShotFiresVolleysAndSlowsIt()
	{
		StageScene.Parts s = StageScene.Build(0, 1);
		s.bullet.gameObject.AddComponent<Spawned>();
		Spawned.count = 0;
		var body = s.player.GetComponent<Rigidbody2D>();
		Host.SetAxis("HorizontalKeys", 1);
		// For the first 50 frames the ship stays at x 0 and keeps shipC01 though the axis is held.
		Host.Frame(50);
		Assert.Equal(0, s.player.transform.position.x);
		Assert.Equal("shipC01", s.player.GetComponent<SpriteRenderer>().sprite.name);
		Host.Frame(150);
		// By frame 200 it rests on the 2.5 edge and leans with shipL01.
		Assert.Equal(2.5f, s.player.transform.position.x);
		Assert.Equal("shipL01", s.player.GetComponent<SpriteRenderer>().sprite.name);
		float v = body.velocity.x;
		Host.Frame(10);
		// Without shot the body's x velocity grows 1.6/60 per frame: 10 frames add about 0.267.
		Assert.Equal(v + 10 * 1.6f / 60, body.velocity.x, 4);
		Host.Hold("shot");
		// A volley of 5 every 6 - powerUp steps; from the 7th held step the slow branch fires at once.
		Assert.Equal("500005500005000050", Made(18));
		v = body.velocity.x;
		Host.Frame(10);
		// With shot held it grows only 0.6/60 per frame, 0.1 over 10 frames.
		Assert.Equal(v + 10 * 0.6f / 60, body.velocity.x, 4);
		Host.SetAxis("HorizontalKeys", -1);
		Host.Release("shot");
		Host.Frame(40);
		Assert.Equal("shipR01", s.player.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(0, Count("myBullet01"));
		// Within 40 frames of release every ship bullet is gone and no more spawn.
		Assert.Equal("0000000000", Made(10));
	}

	[Fact]
	public void ShieldSpendsABombDropsItShieldsTheShipAndHidesAnIcon()
	{
		StageScene.Parts s = StageScene.Build(0, 1);
		AudioSource fail = s.Sound("shieldFail");
		// At frame 190 five held shield frames do nothing: no bomb spent or dropped and no fail
		// sound.
		Host.Frame(190);
		Host.Hold("shield");
		Host.Frame(5);
		Host.Release("shield");
		Assert.Equal(4, start_controller.bombs);
		Assert.Equal(0, Count("bomb"));
		Assert.False(fail.isPlaying);
		Host.Frame(10);
		Assert.False(s.player.shield);
		Assert.False(s.shield.GetComponent<SpriteRenderer>().enabled);
		Assert.True(s.shieldCharge.GetComponent<SpriteRenderer>().enabled);
		// The ship is still unshielded and bomb3 still shows.
		Assert.True(s.bombs[3].activeSelf);
		// Rank 2 shows that a shield use drops it to 1.
		start_controller.rank = 2;
		Host.Hold("shield");
		Host.Frame();
		Assert.Equal(3, start_controller.bombs);
		Assert.Equal(1, start_controller.rank);
		// The bomb lands within 0.2 of the ship, the ship's collider goes off, bomb3 hides and
		// bomb2 stays.
		Assert.InRange(Vector3.Distance(s.player.transform.position, GameObject.Find("bomb(Clone)").transform.position), 0, 0.2f);
		Assert.True(s.player.shield);
		Assert.False(s.player.GetComponent<CircleCollider2D>().enabled);
		Assert.False(s.bombs[3].activeSelf);
		Assert.True(s.bombs[2].activeSelf);
		// The shield sprite and collider and the wind start one frame after the ship is shielded.
		Host.Frame();
		Assert.True(s.shield.GetComponent<SpriteRenderer>().enabled);
		Assert.True(s.shield.GetComponent<CircleCollider2D>().enabled);
		Assert.False(s.shieldCharge.GetComponent<SpriteRenderer>().enabled);
		Assert.True(s.shieldWind.GetComponent<ParticleSystem>().enableEmission);
		Assert.False(fail.isPlaying);
	}

	[Fact]
	public void ShieldWithNoBombsPlaysTheFailSoundSpendsNothingAndLeavesTheShipOpen()
	{
		StageScene.Parts s = StageScene.Build(0, 1);
		start_controller.bombs = 0;
		// With zero bombs a press only plays shieldFail.
		Host.Frame(210);
		Press("shield");
		Assert.True(s.Sound("shieldFail").isPlaying);
		Assert.Equal(0, start_controller.bombs);
		Assert.Equal(0, Count("bomb"));
		Assert.False(s.player.shield);
		Host.Frame(60);
		Assert.True(s.player.GetComponent<CircleCollider2D>().enabled);
		Fire(s, 1);
		// The loop stops at the first lost heart, so the exact flight time does not matter.
		for (int i = 0; i < 60 && start_controller.hearts == 4; i++) Host.Frame();
		Assert.Equal(3, start_controller.hearts);
		// The hit blinks the ship safe for 160 frames, then shield is allowed again.
		Host.Frame(160);
		start_controller.bombs = 1;
		Press("shield");
		Assert.Equal(0, start_controller.bombs);
		Assert.True(s.player.shield);
	}

	[Fact]
	public void AnEnemyShotToZeroExplodesIntoShardsThatFlyToTheShipAndScore()
	{
		StageScene.Parts s = StageScene.Build(0, 1);
		Host.Frame(210);
		// One held shot frame takes all 5 life at once.
		enemy01 enemy = Enemy01(s, 0, 1.2f, 5);
		Host.Hold("shot");
		Host.Frame();
		Host.Release("shot");
		Assert.Equal(0, enemy.life);
		Assert.Equal(0, Count("shard"));
		// The enemy is destroyed on the next frame with an explosion and 5 shards.
		Host.Frame();
		Assert.True(enemy == null);
		Assert.NotNull(GameObject.Find("explosion(Clone)"));
		Assert.Equal(5, Count("shard"));
		// player.score takes the 1000 at once; start_controller.score stays 0 until shards reach
		// the ship.
		Assert.Equal(1000, s.player.score);
		Assert.Equal(0, start_controller.score);
		Host.Frame(420);
		Assert.Equal(0, Count("shard"));
		// After 420 frames every shard is gone, having paid 150 to 1000 in steps of 10.
		Assert.InRange(start_controller.score, 150, 1000);
		Assert.Equal(0, start_controller.score % 10);
		Assert.Equal(4, start_controller.hearts);
	}

	[Fact]
	public void Enemy02AimsAtTheShipAndItsBulletCostsAHeart()
	{
		StageScene.Parts s = StageScene.Build(0, 1);
		Host.Frame(200);
		enemy02 enemy = Near(s, "enemy02", "enemy", 0, 0).AddComponent<enemy02>();
		// Moved to a spot relative to movePoint after Near placed it by the ship.
		enemy.transform.position = s.movePoint.transform.position + new Vector3(1.5f, 2);
		enemy.projectile = s.enemyBullet;
		enemy.explosion = s.explosion;
		// The first bullet appears on the 45th frame after the enemy is placed.
		Host.Frame(44);
		Assert.Equal(0, Count("enemyBullet01"));
		Host.Frame();
		Rigidbody2D bullet = GameObject.FindGameObjectWithTag("enemyBullet01").GetComponent<Rigidbody2D>();
		Vector2 aim = s.player.transform.position - bullet.transform.position;
		Assert.InRange(Vector2.Angle(bullet.velocity, aim), 0, 5);
		Assert.Equal(3, Vector2.Distance(bullet.velocity, Vector2.zero), 2);
		// Up to 150 frames for the aimed bullet to land.
		for (int i = 0; i < 150 && start_controller.hearts == 4; i++) Host.Frame();
		Assert.Equal(3, start_controller.hearts);
		Assert.True(s.Sound("playerDead").isPlaying);
		// The bullet bursts on the ship (tagged "Player1").
		Assert.False(bullet);
	}

	[Fact]
	public void APointPaysAHeartAddsAndShardsRaiseTheWeaponLevel()
	{
		StageScene.Parts s = StageScene.Build(0, 1);
		// Five hearts keep heart0 hidden; 996 lets one shard push the boost counter over, and it
		// restarts between 0 and 10.
		start_controller.hearts = 5;
		start_controller.boostBarCounter = 996;
		Host.Frame(210);
		GameObject point = Near(s, "point", "Untagged", 1, 1.5f);
		point.AddComponent<Rigidbody2D>();
		point.AddComponent<points>();
		// The point flies to the ship, is gone within 60 frames and pays 100.
		for (int i = 0; i < 60 && point; i++) Host.Frame();
		Assert.Equal(100, start_controller.score);
		Assert.False(s.hearts[0].activeSelf);
		// The heart item is taken within 2 frames for a sixth heart, showing heart0.
		Near(s, "heart", "Untagged", 0, 0.5f).AddComponent<heartItem>();
		Host.Frame(2);
		Assert.Equal(6, start_controller.hearts);
		Assert.True(s.hearts[0].activeSelf);
		Assert.Null(GameObject.Find("heart"));
		// A shard at the ship pays within 8 frames and raises powerUp and rank to 2.
		Object.Instantiate(s.shard, s.player.transform.position, Quaternion.identity);
		Host.Frame(8);
		Assert.Equal(2, start_controller.powerUp);
		Assert.Equal(2, start_controller.rank);
		Assert.Equal("level 2", s.player.weaponLevel.text);
		Assert.True(s.Sound("powerUp01").isPlaying);
		Assert.InRange(start_controller.boostBarCounter, 0, 10);
	}

	[Fact]
	public void HeartsStopAtSixAndTheWeaponLevelAtThree()
	{
		StageScene.Parts s = StageScene.Build(0, 1);
		start_controller.hearts = 6;
		start_controller.powerUp = 3;
		start_controller.boostBarCounter = 996;
		Host.Frame(60);
		// At 6 hearts the item is still taken but adds nothing.
		Near(s, "heart", "Untagged", 0, 0.5f).AddComponent<heartItem>();
		Object.Instantiate(s.shard, s.player.transform.position, Quaternion.identity);
		// At powerUp 3 the shard leaves the weapon at level 3.
		Host.Frame(8);
		Assert.Null(GameObject.Find("heart"));
		Assert.Equal(6, start_controller.hearts);
		Assert.Equal(3, start_controller.powerUp);
		Assert.Equal("level 3", s.player.weaponLevel.text);
	}

	[Fact]
	public void AHitCostsAHeartThenBlinksSafeAndAtZeroHeartsShotContinues()
	{
		StageScene.Parts s = StageScene.Build(0, 1);
		start_controller.hearts = 2;
		start_controller.rank = 3;
		// Start values that show each loss from one hit: hearts 2 to 1, rank 3 to 2, powerUp 2 to
		// 1.
		start_controller.powerUp = 2;
		var sprite = s.player.GetComponent<SpriteRenderer>();
		Host.Frame(210);
		Fire(s, 1.5f);
		int frames = 0;
		for (; frames < 60 && start_controller.hearts == 2; frames++) Host.Frame();
		Assert.Equal(1, start_controller.hearts);
		Assert.Equal(2, start_controller.rank);
		Assert.Equal(1, start_controller.powerUp);
		Assert.True(s.Sound("playerDead").isPlaying);
		// The second bullet lands inside the blink: over 150 frames the ship alternates white and
		// half grey and keeps its heart.
		Fire(s, 1.5f);
		var colours = new System.Collections.Generic.HashSet<Color>();
		for (int i = 0; i < 150; i++, frames++)
		{
			Host.Frame();
			colours.Add(sprite.color);
		}
		Assert.Equal(new[] { Color.white, new Color(0.5f, 0.5f, 0.5f) }.ToHashSet(), colours);
		Assert.Equal(1, start_controller.hearts);
		Host.Frame(15);
		// The ship is white again 15 frames later.
		Assert.Equal(Color.white, sprite.color);
		Fire(s, 1.5f);
		for (int i = 0; i < 60 && !s.player.dead; i++) Host.Frame();
		Assert.Equal(0, start_controller.hearts);
		// After the last heart is lost time runs on for 60 frames, then stops on the next one as
		// the prompt shows 10.
		Host.Frame(60);
		Assert.Equal(1, Time.timeScale);
		Assert.NotEqual("CONTINUE?\n10", s.gameOver.text);
		Host.Frame();
		Assert.Equal("CONTINUE?\n10", s.gameOver.text);
		Assert.Equal(0, Time.timeScale);
		Assert.True(GameObject.Find("continueBgd").GetComponent<Image>().enabled);
		// The countdown keeps going while timeScale is 0: 29 frames later it reads 9.
		Host.Frame(29);
		Assert.Equal("CONTINUE?\n9", s.gameOver.text);
		Host.Frame(40);
		Host.Hold("shot");
		// Shot takes the continue: hearts and bombs back to 4, continues 8 to 7, banner and
		// backdrop cleared.
		Host.Frame();
		Assert.False(s.player.dead);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(4, start_controller.hearts);
		Assert.Equal(4, start_controller.bombs);
		Assert.Equal(7, start_controller.continues);
		Assert.Equal("", s.gameOver.text);
		Assert.False(GameObject.Find("continueBgd").GetComponent<Image>().enabled);
	}

	[Fact]
	public void WithNoContinuesItIsGameOverAndTheLogo600FramesLaterAndStartDoesNotPause()
	{
		// Stage index 3, no continues and one heart, so one hit ends the run.
		StageScene.Parts s = StageScene.Build(3, 1);
		start_controller.continues = 0;
		start_controller.hearts = 1;
		Host.Frame(230);
		Fire(s, 1.5f);
		while (!s.player.dead) Host.Frame();
		Host.Frame();
		Assert.Equal("GAME OVER", s.gameOver.text);
		// After game over, Start does not pause.
		Press("Start");
		Assert.False(s.pause.menu);
		Assert.Equal(1, Time.timeScale);
		Host.Hold("shot");
		// Held shot does not continue; the fade passes 0.9 within 598 frames, then the logo loads
		// on the next and stage resets to 0.
		Host.Frame(598);
		Assert.Null(Loads());
		Assert.True(s.player.dead);
		Assert.Equal(3, start_controller.stage);
		Assert.InRange(GameObject.Find("fadeinout").GetComponent<Image>().canvasRenderer.GetAlpha(), 0.9f, 1);
		Host.Frame();
		Assert.Equal("logo", Loads());
		Assert.Equal(0, start_controller.stage);
	}

	[Fact]
	public void StartPausesShowsTheSettingsKeepsSliderValuesAndResumes()
	{
		StageScene.Parts s = StageScene.Build(0, 1);
		// Non-default levels show that the sliders are filled from the statics on pause.
		start_controller.fxLevel = -10;
		start_controller.musicLevel = -5;
		Host.Frame(60);
		GameObject resume = GameObject.Find("Canvas/menuPause/resumeButton");
		Assert.False(resume.activeSelf);
		Assert.Equal(-10, Mixer(s, "fxLevel"));
		Press("Start");
		Assert.True(s.pause.menu);
		Assert.Equal(0, Time.timeScale);
		// Paused, both mixer levels drop to -80 while the sliders keep the stored values and the
		// fade is opaque.
		Assert.Equal(-80, Mixer(s, "fxLevel"));
		Assert.Equal(-80, Mixer(s, "musicLevel"));
		Assert.Equal(-10, s.pause.fxSlider.value);
		Assert.Equal(-5, s.pause.musicSlider.value);
		Assert.Equal(0.5f, s.pause.panelSlider.value);
		Assert.True(resume.activeSelf);
		Assert.True(GameObject.Find("Canvas/menuPause/fxSlider").activeSelf);
		Assert.True(s.pause.fxText.enabled);
		Assert.Equal(1, GameObject.Find("fadeinout").GetComponent<Image>().canvasRenderer.GetAlpha());
		Vector3 ship = s.player.transform.position, scroll = s.movePoint.transform.position;
		// Slider changes while paused reach the statics, PlayerPrefs and the PanelR alpha, while
		// ship and scroll stay put for 30 frames.
		s.pause.fxSlider.value = -20;
		s.pause.panelSlider.value = 0.8f;
		Host.Frame(30);
		Assert.Equal(ship, s.player.transform.position);
		Assert.Equal(scroll, s.movePoint.transform.position);
		Assert.Equal(-20, start_controller.fxLevel);
		Assert.Equal(-20, PlayerPrefs.GetFloat("fxLevel"));
		Assert.Equal(0.8f, PlayerPrefs.GetFloat("panelAlpha"));
		Assert.Equal(0.8f, GameObject.Find("Canvas/Canvas/PanelR").GetComponent<Image>().color.a);
		Press("Start");
		Assert.False(s.pause.menu);
		Assert.Equal(1, Time.timeScale);
		// Resume takes the mixer levels from the statics, including the new -20.
		Assert.Equal(-20, Mixer(s, "fxLevel"));
		Assert.Equal(-5, Mixer(s, "musicLevel"));
		Assert.False(resume.activeSelf);
		Assert.Equal(0, GameObject.Find("fadeinout").GetComponent<Image>().canvasRenderer.GetAlpha());
		Host.Frame();
		// The scroll moves again on the next frame.
		Assert.True(s.movePoint.transform.position.y > scroll.y);
	}

	[Fact]
	public void PauseButtonsResumeOrQuitToTheLogo()
	{
		StageScene.Parts s = StageScene.Build(2, 1);
		Host.Frame(60);
		Press("Start");
		// Click sends a submit event to the button's object.
		Click(s.pause.resumeButton);
		Assert.False(s.pause.menu);
		Assert.Equal(1, Time.timeScale);
		Press("Start");
		Click(s.pause.quitButton);
		// Quit loads the logo on the next frame, resets stage to 0 and leaves timeScale at 0.
		Host.Frame();
		Assert.Equal("logo", Loads());
		Assert.Equal(0, start_controller.stage);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void WhenNoBossIsLeftClearShowsAndShotLoadsTheNextStage()
	{
		StageScene.Parts s = StageScene.Build(0, 2);
		// With noBoss in boss1, deadBoss turns on between frames 100 and 130 and no enemies are
		// left.
		s.fondo.boss1 = s.fondo.noBoss;
		Host.Frame(100);
		Assert.False(s.player.deadBoss);
		Host.Frame(30);
		Assert.True(s.player.deadBoss);
		Assert.Equal(0, Count("enemy"));
		// Up to 450 frames for CLEAR! and the stageClear sound.
		for (int i = 0; i < 450 && s.gameOver.text != "CLEAR!"; i++) Host.Frame();
		Assert.Equal("CLEAR!", s.gameOver.text);
		Assert.True(s.Sound("stageClear").isPlaying);
		Host.Frame(10);
		Press("shot");
		// Shot clears the banner; stage stays 0 through the 220th frame counted from the press and
		// the stage scene loads on the 221st with stage 1.
		Host.Frame();
		Assert.Equal("", s.gameOver.text);
		Host.Frame(218);
		Assert.Null(Loads());
		Assert.Equal(0, start_controller.stage);
		Host.Frame();
		Assert.Equal("stage", Loads());
		Assert.Equal(1, start_controller.stage);
	}

	[Fact]
	public void ClearingStage3LoadsTheBriefingAndPassingStage6TheEscape()
	{
		StageScene.Parts s = StageScene.Build(2, 1);
		// Setting deadBoss skips the fight; shot is accepted after 432 frames, and within 221
		// frames of the press intermig loads with stage 3.
		s.player.deadBoss = true;
		Host.Frame(432);
		Press("shot");
		Host.Frame(220);
		Assert.Equal("intermig", Loads());
		Assert.Equal(3, start_controller.stage);

		// Stage 6 cleared: stage 7 asks for "stage", and player1's Update turns it into "escape1" in the same frame.
		s = StageScene.Build(6, 1);
		s.player.deadBoss = true;
		Host.Frame(432);
		Press("shot");
		Host.Frame();
		Assert.Equal("escape1", Loads());
		Assert.Equal(7, start_controller.stage);
	}

	[Fact]
	public void BoxEnemy03AndMissilesFireAndSteerAndABulletBreaksABox()
	{
		StageScene.Parts s = StageScene.Build(0, 1);
		s.enemyBullet.gameObject.AddComponent<Spawned>();
		Spawned.count = 0;
		Host.Frame(170);
		Vector3 scroll = s.movePoint.transform.position;
		box crate = Near(s, "box", "enemy", 0, 0).AddComponent<box>();
		// Both placed relative to the scroll; the crate rises 0.01 per frame, 0.36 over 36 frames.
		crate.transform.position = scroll + new Vector3(-1.5f, 2);
		crate.Yspeed = 0.01f;
		crate.projectile = s.enemyBullet;
		crate.explosion = s.explosion;
		enemy03 turret = Near(s, "enemy03", "enemy", 0, 0).AddComponent<enemy03>();
		turret.transform.position = scroll + new Vector3(1.5f, 2.5f);
		turret.shooter = Scenes.Make("shooter", turret.gameObject);
		turret.projectile = s.enemyBullet;
		GameObject rocket = Near(s, "enemyMissile", "Untagged", 2, 2);
		rocket.AddComponent<Rigidbody2D>();
		rocket.AddComponent<enemyMissile>().explosion = s.explosion;
		// Four bullets each on frames 15, 30 and 35.
		Assert.Equal("000000000000004000000000000004000040", Made(36));
		Assert.Equal(scroll.y + 2 + 36 * 0.01f, crate.transform.position.y, 3);
		Vector2 velocity = rocket.GetComponent<Rigidbody2D>().velocity;
		// The missile heads within 45 degrees of the ship and along its own up.
		Assert.InRange(Vector2.Angle(velocity, s.player.transform.position - rocket.transform.position), 0, 45);
		Assert.InRange(Vector2.Angle(velocity, rocket.transform.up), 0, 1);
		Host.Frame(64);
		// It is still there after 100 frames and gone with an explosion on the 101st.
		Assert.True(rocket);
		Host.Frame();
		Assert.False(rocket);
		Assert.NotNull(GameObject.Find("explosion(Clone)"));
		box target = Near(s, "box", "enemy", 0, 1.2f).AddComponent<box>();
		target.explosion = s.explosion;
		Host.Hold("shot");
		// A box 1.2 above the ship falls to two held shot frames and pays 150; the crate and
		// turret survive.
		Host.Frame(2);
		Assert.True(target == null);
		Assert.Equal(150, s.player.score);
		Assert.True(crate && turret);

		// The ship's missile homes on the nearest piece, and on the next one once that is gone.
		Vector3 at = s.movePoint.transform.position;
		GameObject homing = new GameObject("missile");
		homing.transform.position = at + Vector3.down;
		homing.AddComponent<Rigidbody2D>();
		homing.AddComponent<missile>();
		GameObject first = new GameObject("near") { tag = "piece" };
		first.transform.position = at + new Vector3(-1, 0.5f);
		new GameObject("far") { tag = "piece" }.transform.position = at + new Vector3(2, 1);
		// One frame with the near piece at -1, then it is destroyed, and within 10 frames the
		// missile is moving toward the far piece at +2.
		Host.Frame();
		Object.Destroy(first);
		Host.Frame(10);
		Assert.True(homing.GetComponent<Rigidbody2D>().velocity.x > 0);
	}

	[Fact]
	public void DropsComeToTheShipAndGoOnTouchAndDroppedPointsPayEach()
	{
		StageScene.Parts s = StageScene.Build(0, 1);
		Host.Frame(210);
		// Tagged point so Count sees its copies.
		GameObject point = StageScene.Prefab("point", "point", 0.3f);
		point.AddComponent<points>();
		GameObject drop = Near(s, "dropPoints", "Untagged", 2, 0);
		drop.AddComponent<Rigidbody2D>();
		dropPoints spawner = drop.AddComponent<dropPoints>();
		spawner.movePoint = s.movePoint;
		spawner.point = point.GetComponent<Rigidbody2D>();
		GameObject power = Near(s, "dropPowerUp", "Untagged", -1.5f, 0.5f);
		power.AddComponent<Rigidbody2D>();
		power.AddComponent<dropPowerUp>().movePoint = s.movePoint;
		GameObject up = Near(s, "powerUp", "Untagged", 0, -2);
		up.AddComponent<Rigidbody2D>();
		up.AddComponent<powerUp>();
		GameObject bomb = Near(s, "dropBomb", "Untagged", 0, 0.8f);
		bomb.AddComponent<dropBomb>().movePoint = s.movePoint;
		hamsterHearts rise = Near(s, "hamsterHearts", "Untagged", 3, 3).AddComponent<hamsterHearts>();
		float y = rise.transform.position.y;
		// After 31 frames the hamsterHearts component is gone while its object stays, 496 × 0.0001
		// higher.
		Host.Frame(31);
		Assert.False(rise);
		Assert.Equal(y + 496 * 0.0001f, GameObject.Find("hamsterHearts").transform.position.y, 4);
		// By frame 121 every point is collected for 1900 in all, each drop is gone on touch, and
		// hearts stay 4.
		Host.Frame(90);
		Assert.Equal(0, Count("point"));
		Assert.Equal(1900, start_controller.score);
		Assert.False(power || up || bomb);
		Assert.Equal(4, start_controller.hearts);
	}

	[Fact]
	public void DragPlayerCarriesTheShipInItsWindowAndControlFiresEveryFourthFrame()
	{
		StageScene.Parts s = StageScene.Build(0, 1);
		s.bullet.gameObject.AddComponent<Spawned>();
		Spawned.count = 0;
		GameObject drag = Scenes.Make("dragPoint");
		drag.AddComponent<Rigidbody2D>();
		dragPlayer carrier = drag.AddComponent<dragPlayer>();
		carrier.player1 = s.player.gameObject;
		carrier.camera = s.camera.gameObject;
		control gun = Scenes.Add<control>("control");
		gun.projectile = s.bullet;
		gun.bounds = true;
		gun.minCameraPos = new Vector3(-1, -1, 0);
		gun.maxCameraPos = new Vector3(1, 1, 0);
		gun.transform.position = new Vector3(3, -3, 0);
		Host.SetAxis("HorizontalKeys", 1);
		Host.Hold("Fire1");
		// control fires on every fourth frame at (0, 4) and is held to its bounds: x 1 and y one
		// below movePoint.
		Assert.Equal("00010001", Made(8));
		Assert.Equal(new Vector2(0, 4), GameObject.Find("bullet(Clone)").GetComponent<Rigidbody2D>().velocity);
		Assert.Equal(new Vector3(1, s.movePoint.transform.position.y - 1, 0), gun.transform.position);
		Host.Release("Fire1");
		Host.Frame(112);
		// After 120 frames the drag point sits one frame of its velocity past x 2.5 and 1/15 above
		// movePoint, with the ship within 0.1 of it.
		Assert.Equal(2.5f + drag.GetComponent<Rigidbody2D>().velocity.x / 60, drag.transform.position.x, 4);
		Assert.Equal(s.movePoint.transform.position.y + 1 / 15f, drag.transform.position.y, 3);
		Assert.Equal(drag.transform.position.x, s.player.transform.position.x, 1);
		Assert.Equal(drag.transform.position.y, s.player.transform.position.y, 1);
		// With deadBoss set, the ship leaves the drag point by more than 1 within 60 frames.
		s.player.deadBoss = true;
		Host.Frame(60);
		Assert.True(Vector3.Distance(drag.transform.position, s.player.transform.position) > 1);
	}

	[Fact]
	public void CameraFollowAndCameraStartMoveTheirCameras()
	{
		StageScene.Parts s = StageScene.Build(0, 1);
		cameraFollow follow = Scenes.Add<cameraFollow>("follow");
		follow.target = s.player.gameObject;
		cameraStart sway = Scenes.Add<cameraStart>("sway");
		Host.Frame(33);
		// follow holds (0, 18, -4) from the ship; sway reaches (-0.132, -0.132) at frame 33 and is
		// back at the origin by frame 66.
		Assert.Equal(s.player.transform.position + new Vector3(0, 18, -4), follow.transform.position);
		Assert.Equal(new Vector3(-0.132f, -0.132f, 0), sway.transform.position);
		Host.Frame(33);
		Assert.InRange(Vector3.Distance(Vector3.zero, sway.transform.position), 0, 1e-4f);
	}
}
