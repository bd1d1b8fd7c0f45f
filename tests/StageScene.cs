// Builds the "stage" scene as its scripts look it up (names, paths, tags, wired fields), with blank
// placeholder art, and sets the statics the title and mode select leave behind. Tests change what
// they need (statics, prefabs on fondo01 or player1, public fields) after Build and before the first frame.
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

/// <summary>
/// Each Build call sets the start_controller statics and adds a new set of objects: prefabs, HUD,
/// pause menu, camera, ship, backdrop spawner and music, returned as a Parts of handles.
/// </summary>
public static class StageScene
{
	// The handles tests use.
	public class Parts
	{
		public player1 player;
		public camera camera;
		public fondo01 fondo;
		public menuPause pause;
		public musicController music;
		public AudioMixer mixer;
		/// <summary>
		/// Scene objects the tests check directly; healthBar is the only bar that gets a handle.
		/// </summary>
		public GameObject movePoint, sateliteL, sateliteR, shadow, shield, shieldCharge, shieldWind, healthBar;
		public Text gameOver;
		/// <summary>
		/// Six icons each, in creation order heart0 to heart5 and bomb0 to bomb5.
		/// </summary>
		public GameObject[] hearts = new GameObject[6], bombs = new GameObject[6];
		// Prefabs: the ship's bullet and bomb, an enemy bullet (tag enemyBullet01), an explosion, a score shard.
		public Rigidbody2D bullet, bomb, enemyBullet, explosion;
		/// <summary>
		/// A 3D body, unlike the other prefab handles, matching the body the shard prefab carries.
		/// </summary>
		public Rigidbody shard;

		// One of Player1's 14 sources by its clip's name (lazer01, playerDead, shieldFail, stageClear, ...).
		public AudioSource Sound(string clip) { return player.GetComponents<AudioSource>().First(s => s.clip.name == clip); }
	}

	/// <summary>
	/// One AudioSource per entry is added to Player1 in this order, each clip named after the
	/// entry; Sound returns the first match, so these names must stay distinct.
	/// </summary>
	static readonly string[] sounds = { "lazer01", "powerUp01", "playerDead", "gameoverSound", "pointSound", "stageClear", "engineStart", "engineExplode2", "enemyExplosion", "hitSound", "shieldFail", "shieldCharging", "shieldInUse", "shieldSound" };

	// A prefab: an object out of the scene with a sprite, a 2D body and a circle trigger (scaled).
	public static GameObject Prefab(string name, string tag = "Untagged", float scale = 1)
	{
		var go = new GameObject(name) { tag = tag };
		// A uniform scale: the bomb prefab uses 6 and the enemy bullet 0.3, and the circle trigger
		// scales with it.
		go.transform.localScale = new Vector3(1, 1, 1) * scale;
		go.AddComponent<SpriteRenderer>();
		go.AddComponent<Rigidbody2D>();
		go.AddComponent<CircleCollider2D>();
		// The prefab is not found by tag: the shield test counts zero bomb objects while the bomb
		// prefab exists.
		return go.MakePrefab();
	}

	static T Child<T>(string name, GameObject parent, string tag = "Untagged") where T : Component, new()
	{
		// The tag is set after the child is made, so it is Untagged unless one is given.
		T c = Scenes.Add<T>(name, parent);
		c.gameObject.tag = tag;
		return c;
	}

	/// <summary>
	/// stage is a zero-based index: Build(0, ...) shows zone 1 or boss 1, and clearing from
	/// Build(2, ...) moves stage to 3. dificulty 2 is the boss run.
	/// </summary>
	public static Parts Build(int stage, int dificulty)
	{
		start_controller.stage = stage;
		start_controller.dificulty = dificulty;
		start_controller.hearts = 4;
		start_controller.bombs = 4;
		// Worked: dificulty 2 gives 4 continues and 1 gives 8, so one continue at difficulty 1
		// leaves 7.
		start_controller.continues = dificulty == 2 ? 4 : 8;
		start_controller.rank = 1;
		start_controller.powerUp = 1;
		start_controller.boostBarCounter = 0;
		start_controller.score = 0;
		start_controller.tateMode = 0;
		start_controller.fxLevel = 0;
		start_controller.musicLevel = 0;
		// These match the defaults the title writes on first play.
		start_controller.panelAlpha = 0.5f;
		start_controller.moveRatio = 1.3f;
		// A play list of 86 entries, 1 through 86.
		start_controller.musicPlayList = Enumerable.Range(1, 86).ToArray();
		var p = new Parts();

		// Prefabs.
		GameObject spark = new GameObject("bulletExplosion").MakePrefab();
		// The spark is shared: both the ship's bullet and the enemy bullet take its body as their
		// explosion.
		spark.AddComponent<Rigidbody2D>();
		spark.AddComponent<bulletExplosionParticle>();
		GameObject shot = Prefab("bullet", "myBullet01");
		shot.AddComponent<bullet>().explosion = spark.GetComponent<Rigidbody2D>();
		p.bullet = shot.GetComponent<Rigidbody2D>();
		// The explosion has no collider; tests find its copies by the name explosion(Clone).
		GameObject boom = new GameObject("explosion").MakePrefab();
		boom.AddComponent<SpriteRenderer>();
		p.explosion = boom.AddComponent<Rigidbody2D>();
		boom.AddComponent<explosion>();
		GameObject bomb = Prefab("bomb", "bomb", 6);
		bomb.AddComponent<bulletExplosionParticle>();
		p.bomb = bomb.GetComponent<Rigidbody2D>();
		GameObject enemyBullet = Prefab("bulletEnemy01", "enemyBullet01", 0.3f);
		enemyBullet.AddComponent<bulletEnemy01>().explosion = spark.GetComponent<Rigidbody2D>();
		p.enemyBullet = enemyBullet.GetComponent<Rigidbody2D>();
		// Tagged shard so tests can count live copies.
		GameObject shard = new GameObject("finalExplosionParticle") { tag = "shard" }.MakePrefab();
		shard.AddComponent<SpriteRenderer>();
		shard.AddComponent<AudioSource>();
		p.shard = shard.AddComponent<Rigidbody>();
		shard.AddComponent<finalExplosionParticle>().pointSound = new AudioClip("point", 0.2f);

		// The HUD: Canvas / Canvas with the panels, texts, hearts, bombs and the pause menu.
		GameObject canvas = Scenes.Canvas();
		// Tests read this image's canvasRenderer alpha to see fades in and out.
		Child<Image>("fadeinout", canvas);
		// Disabled at start; the continue test expects it enabled while the continue prompt is up.
		Child<Image>("continueBgd", canvas).enabled = false;
		p.gameOver = Child<Text>("gameOver", canvas);
		GameObject hamsterEnd = Child<Image>("hamsterEnd", canvas).gameObject;
		hamsterEnd.SetActive(false);
		// With 4 bombs bomb3 shows and with 3 it hides; heart0 shows only at 6 hearts.
		for (int i = 0; i < 6; i++)
		{
			p.hearts[i] = Child<Image>("heart" + i, canvas, "heartContainer").gameObject;
			p.bombs[i] = Child<Image>("bomb" + i, canvas, "bombContainer").gameObject;
		}
		GameObject root = GameObject.Find("Canvas");
		foreach (string bar in new[] { "comboBar", "boostBar", "healthBar" })
		{
			GameObject go = Scenes.Make(bar, root);
			go.AddComponent<RectTransform>();
			go.AddComponent<Image>();
			if (bar == "healthBar") p.healthBar = go;
		}
		GameObject menu = Scenes.Make("menuPause", canvas);
		menu.AddComponent<AudioSource>();
		p.pause = menu.AddComponent<menuPause>();
		// The one mixer instance is kept in Parts so tests can read the levels the pause menu
		// sets.
		p.pause.masterMixer = p.mixer = new AudioMixer("master");
		p.pause.snd = new AudioClip("pause", 0.5f);
		// Each control is a child of menuPause, so tests can reach it by a path such as
		// Canvas/menuPause/resumeButton.
		p.pause.resumeButton = Child<Button>("resumeButton", menu);
		p.pause.quitButton = Child<Button>("quitButton", menu);
		p.pause.Paused = Child<Text>("paused", menu);
		p.pause.fxSlider = Child<Slider>("fxSlider", menu);
		p.pause.musicSlider = Child<Slider>("musicSlider", menu);
		p.pause.panelSlider = Child<Slider>("panelSlider", menu);
		p.pause.moveRatioSlider = Child<Slider>("moveSlider", menu);
		p.pause.fxText = Child<Text>("fxText", menu);
		p.pause.musicText = Child<Text>("musicText", menu);
		p.pause.panelText = Child<Text>("panelText", menu);
		// The pause menu and player1 share this gameOver text.
		p.pause.gameOver = p.gameOver;

		// The camera, movePoint and the ship under it, with its parts and satellites.
		GameObject cam = Scenes.Make("Main Camera");
		// Tagged MainCamera so Camera.main finds it; the tate test reads its fieldOfView.
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 0, -8.5f);
		cam.AddComponent<Camera>();
		p.camera = cam.AddComponent<camera>();
		p.movePoint = Scenes.Make("movePoint");
		p.movePoint.tag = "movePoint";
		p.movePoint.AddComponent<movePoint>();
		// Player1 is a child of movePoint, so the scrolling movePoint carries the ship up.
		GameObject ship = Scenes.Make("Player1", p.movePoint);
		ship.tag = "Player1";
		ship.AddComponent<SpriteRenderer>();
		ship.AddComponent<Rigidbody2D>();
		ship.AddComponent<CircleCollider2D>();
		ship.AddComponent<Animator>();
		foreach (string s in sounds) ship.AddComponent<AudioSource>().clip = new AudioClip(s, 1);
		p.player = ship.AddComponent<player1>();
		foreach (string s in new[] { "turbo", "aigua", "playerDust" }) Child<ParticleSystem>(s, ship);
		p.player.shooter = Scenes.Make("shooter", ship);
		// Scaled 2 and tagged shield, with its own collider; the shield test expects that collider
		// on while shielding.
		p.shield = Child<SpriteRenderer>("shieldUse", ship, "shield").gameObject;
		p.shield.transform.localScale = new Vector3(2, 2, 1);
		p.shield.AddComponent<CircleCollider2D>();
		p.shield.AddComponent<shieldUse>();
		p.shieldCharge = Child<SpriteRenderer>("shieldCharge", ship).gameObject;
		p.shieldCharge.AddComponent<shieldCharge>();
		p.shieldWind = Child<ParticleSystem>("shieldWind", ship).gameObject;
		p.shieldWind.AddComponent<shieldWind>();
		player1 pl = p.player;
		pl.projectile = p.bullet;
		pl.bomb = p.bomb;
		pl.explosion = p.explosion;
		pl.finalExplosionParticle = p.shard;
		pl.hamsterEnd = hamsterEnd;
		pl.shipC01 = new Sprite("shipC01");
		pl.shipL01 = new Sprite("shipL01");
		pl.shipR01 = new Sprite("shipR01");
		pl.ham1 = new Sprite("ham1");
		pl.ham2 = new Sprite("ham2");
		pl.ham3 = new Sprite("ham3");
		// The keys test stops at x 2.5, the edge set here.
		pl.minCameraPos = new Vector3(-2.5f, -3.8f, 0);
		pl.maxCameraPos = new Vector3(2.5f, 4.7f, 0);
		pl.TextGameover = p.gameOver;
		pl.TextScore = Child<Text>("score", canvas);
		pl.TextTopScore = Child<Text>("topScore", canvas);
		pl.weaponLevel = Child<Text>("weaponLevel", canvas);
		pl.TextContinues = Child<Text>("continues", canvas);
		// The satellites are root objects, looked up by name after the loop.
		foreach (string s in new[] { "sateliteL", "sateliteR" })
		{
			GameObject sat = Scenes.Make(s);
			sat.AddComponent<SpriteRenderer>();
			sat.AddComponent<satelite>();
		}
		p.sateliteL = GameObject.Find("sateliteL");
		p.sateliteR = GameObject.Find("sateliteR");
		p.shadow = Scenes.Make("shadow");
		p.shadow.AddComponent<shadow>();

		// The backdrop and spawner, with plain stand-ins for the pieces, enemies and bosses it sends.
		GameObject fondo = Scenes.Make("fondo01");
		p.fondo = fondo.AddComponent<fondo01>();
		GameObject bit = new GameObject("piece").MakePrefab();
		bit.AddComponent<SpriteRenderer>();
		bit.AddComponent<Rigidbody>();
		p.fondo.piece = bit;
		// Each prefab goes to the fondo01 member of the same name, enemy1 to enemy18 and then
		// boss1 to boss7; the tags let tests find the copies.
		for (int i = 1; i <= 18; i++)
		{
			GameObject enemy = new GameObject("enemy" + i) { tag = "enemy" }.MakePrefab();
			enemy.AddComponent<SpriteRenderer>();
			Host.Wire(p.fondo, "enemy" + i, enemy);
		}
		for (int i = 1; i <= 7; i++)
		{
			GameObject boss = new GameObject("boss" + i) { tag = "boss" }.MakePrefab();
			boss.AddComponent<SpriteRenderer>();
			Host.Wire(p.fondo, "boss" + i, boss);
		}
		// Tagged boss too; a test puts it in boss1 to reach the clear sequence without a fight.
		p.fondo.noBoss = new GameObject("noBoss") { tag = "boss" }.MakePrefab();
		p.fondo.noBoss.AddComponent<noBoss>();

		// The stage's music.
		GameObject music = Scenes.Make("musicController");
		music.AddComponent<AudioSource>();
		p.music = music.AddComponent<musicController>();
		// Boss clips: intro and death clips of 3, loops of 60.
		p.music.introBoss01 = new AudioClip("introBoss01", 3);
		p.music.musicBoss01 = new AudioClip("musicBoss01", 60);
		p.music.musicFinalBoss01 = new AudioClip("musicFinalBoss01", 60);
		p.music.deadBoss01 = new AudioClip("deadBoss01", 3);
		Scenes.Make("introMusicController").AddComponent<AudioSource>();
		return p;
	}
}
