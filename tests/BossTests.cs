using System;
using UnityEngine;
using Xunit;

// The boss fights (boss01–07, boss06's hands, noBoss) on the stage scene StageScene builds.
public class BossTests : Stage
{
	internal static int Count(string tag) { return GameObject.FindGameObjectsWithTag(tag).Length; }

	// Runs frames until the condition holds.
	internal static void Until(Func<bool> done, int max = 3000)
	{
		for (int i = 0; !done(); i++)
		{
			Assert.True(i < max, "not reached in " + max + " frames");
			Host.Frame();
		}
	}

	// The scene's start moved up the stage: movePoint (with the ship) and the camera at y.
	internal static void Ahead(StageScene.Parts s, float y)
	{
		s.movePoint.transform.position = new Vector3(0, y, 0);
		s.camera.transform.position = new Vector3(0, y, -8.5f);
	}

	// Copies of a prefab dropped at an object, as if they had flown there.
	static void Drop(Rigidbody2D prefab, GameObject at, int copies = 1)
	{
		for (int i = 0; i < copies; i++) UnityEngine.Object.Instantiate(prefab, at.transform.position, Quaternion.identity);
	}

	static T Get<T>(Component script, string field) { return (T)script.GetType().GetField(field).GetValue(script); }
	static float Bar(StageScene.Parts s) { return s.healthBar.transform.localScale.x; }

	// The stage (stage n - 1) with boss0n in fondo01's slot, as the boss prefab is looked up: tagged
	// "boss" with its box trigger, sprite, voice and animator, the shooters bossShooter01/02 (boss06 also
	// handL and handR), enemy bullets, drops, score shards and blasts.
	internal static StageScene.Parts Fight(int n, int dificulty = 2)
	{
		StageScene.Parts s = StageScene.Build(n - 1, dificulty);
		var go = new GameObject("boss0" + n) { tag = "boss" };
		go.AddComponent<SpriteRenderer>();
		go.AddComponent<BoxCollider2D>();
		go.AddComponent<AudioSource>();
		go.AddComponent<Animator>();
		MonoBehaviour boss = n switch
		{
			1 => go.AddComponent<boss01>(), 2 => go.AddComponent<boss02>(), 3 => go.AddComponent<boss03>(),
			4 => go.AddComponent<boss04>(), 5 => go.AddComponent<boss05>(), 6 => go.AddComponent<boss06>(), _ => go.AddComponent<boss07>()
		};
		Scenes.Make("bossShooter01", go);
		Scenes.Make("bossShooter02", go);
		if (n == 6)
			foreach (string side in new[] { "handL", "handR" })
			{
				GameObject h = Scenes.Make(side, go);
				h.transform.localPosition = new Vector3(side == "handL" ? -1 : 1, -1.6f, 0);
				h.AddComponent<SpriteRenderer>();
				h.AddComponent<BoxCollider2D>();
				hand script = h.AddComponent<hand>();
				script.finalExplosionParticle = s.shard;
				script.explosion = s.explosion;
			}
		// Its bullets fly without a trigger here: the ship is not what these tests hit.
		var shot = new GameObject("bulletBoss") { tag = "enemyBullet01" };
		shot.AddComponent<SpriteRenderer>();
		Rigidbody2D body = shot.AddComponent<Rigidbody2D>();
		shot.AddComponent<bulletEnemy01>().explosion = s.explosion;
		var drop = new GameObject("dropPoints") { tag = "drop" };
		drop.AddComponent<SpriteRenderer>();
		Host.Wire(boss, "projectile1", body);
		Host.Wire(boss, "projectile2", body);
		Host.Wire(boss, "dropPoints", drop.AddComponent<Rigidbody>());
		Host.Wire(boss, "finalExplosionParticle", s.shard);
		Host.Wire(boss, "bomba", s.bomb);
		Host.Wire(boss, "bossIntro", new AudioClip("bossIntro", 3));
		Host.Wire(boss, "bossDamage", new AudioClip("bossDamage", 1));
		shot.MakePrefab();
		drop.MakePrefab();
		Host.Wire(s.fondo, "boss" + n, go.MakePrefab());
		return s;
	}

	[Fact]
	public void EachBossWarnsFillsItsBarTakesHitsFiresAndExplodes()
	{
		for (int n = 1; n <= 7; n++)
		{
			Host.Reset();
			StageScene.Parts s = Fight(n, 1);
			// Normal mode puts the boss at y 400 (boss07 at 0): start 20 short of it.
			if (n < 7) Ahead(s, 380);
			// The ship climbs to the top of the screen unless held down.
			Host.SetAxis("VerticalKeys", -1);
			Host.Frame();
			GameObject go = GameObject.FindGameObjectWithTag("boss");
			MonoBehaviour boss = go.GetComponent<MonoBehaviour>();
			Until(() => Get<float>(boss, "counter") > 0);
			Assert.True(go.transform.position.y - s.movePoint.transform.position.y < 2, "boss0" + n);
			Host.Frame();
			if (n < 7) Assert.Equal("warning!", s.gameOver.text);
			Assert.Equal(0, Count("enemyBullet01"));

			Until(() => Get<float>(boss, "counter") > 120);
			Assert.InRange(Bar(s), 0.1f, 0.3f);
			Until(() => Get<float>(boss, "counter") > 200);
			Assert.Equal(1, Bar(s), 1e-3);
			Until(() => s.player.transform.position.y < go.transform.position.y - 2);
			Host.Hold("shot");
			Host.Frame(60);
			Host.Release("shot");
			Assert.InRange(Bar(s), 0.9f, 0.9995f);
			Assert.True(Count("enemyBullet01") > 0, "boss0" + n + " fires");
			Assert.False(s.player.deadBoss);

			// A barrage of 200 bombs at 20 each takes the rest of its 4000.
			Drop(s.bomb, go, 200);
			Host.Frame(2);
			Assert.True(Get<bool>(boss, "dead"));
			Assert.True(s.player.deadBoss);
			Assert.False(go.GetComponent<BoxCollider2D>().enabled);
			int shards = Count("shard");
			Host.Frame(50);
			Assert.Equal(shards + 400, Count("shard"));
			Assert.True(s.camera.bossShake);
			Assert.False(go.GetComponent<Renderer>().enabled);
			Assert.True(Count("bomb") > 0, "boss0" + n + " blasts");
			Assert.Equal(0, Count("enemyBullet01"));
		}
	}

	[Fact]
	public void HitsCountOnlyAfterTheBarIsFullBullet1Bomb20()
	{
		StageScene.Parts s = Fight(1);
		Host.Frame();
		GameObject go = GameObject.FindGameObjectWithTag("boss");
		MonoBehaviour boss = go.GetComponent<MonoBehaviour>();
		Until(() => Get<float>(boss, "counter") > 100);
		// Its life is still 1 here: a hit that counted would kill it.
		Drop(s.bullet, go);
		Drop(s.bomb, go);
		Host.Frame(3);
		Assert.False(Get<bool>(boss, "dead"));
		Until(() => Get<float>(boss, "counter") > 201);
		float full = Bar(s);
		Assert.Equal(1, full, 1e-3);
		Drop(s.bullet, go);
		Host.Frame(2);
		Assert.Equal(full - 1 / 4000.0, Bar(s), 1e-6);
		Drop(s.bomb, go);
		Host.Frame(2);
		Assert.Equal(full - 21 / 4000.0, Bar(s), 1e-6);
		Assert.Contains(go.GetComponent<AudioSource>().oneShots, c => c.name == "bossDamage");
	}

	[Fact]
	public void AttackCounterLoopsBackTo201()
	{
		StageScene.Parts s = Fight(7);
		Host.Frame();
		MonoBehaviour boss = GameObject.FindGameObjectWithTag("boss").GetComponent<MonoBehaviour>();
		Until(() => Get<float>(boss, "counter") > 199);
		Assert.Equal(0, Count("enemyBullet01"));
		Host.Frame(10);
		Assert.True(Count("enemyBullet01") > 0);
		Until(() => Get<float>(boss, "counter") > 2199.5f);
		Host.Frame();
		Assert.Equal(201, Get<float>(boss, "counter"), 1e-3);
		Host.Frame(10);
		Assert.Equal(211, Get<float>(boss, "counter"), 1e-3);
	}

	[Fact]
	public void Boss06HandsTakeBombsOnlyAfter200BossFramesAndExplodeAt0()
	{
		StageScene.Parts s = Fight(6);
		Host.Frame();
		hand left = GameObject.Find("handL").GetComponent<hand>();
		GameObject handL = left.gameObject;
		Until(() => left.counter > 150);
		Drop(s.bomb, handL, 40);
		Host.Frame(2);
		Assert.True(handL.GetComponent<Renderer>().enabled);
		Until(() => left.counter > 201);
		// 400 life, 10 a bomb.
		Drop(s.bomb, handL, 39);
		Host.Frame(2);
		Assert.True(handL.GetComponent<Renderer>().enabled);
		Assert.Equal(0, Count("shard"));
		Drop(s.bomb, handL);
		Host.Frame(2);
		Assert.False(handL.GetComponent<Renderer>().enabled);
		Assert.False(handL.GetComponent<BoxCollider2D>().enabled);
		Assert.False(left);
		Assert.True(Count("shard") >= 20);
		Assert.False(s.player.deadBoss);
	}

	[Fact]
	public void NoBossClearsOnceNoWallOrEnemyIsLeft()
	{
		// A stage whose boss slot holds the noBoss marker (y 10 in boss mode), with a wall beside the ship's
		// route, where the ship will be when its first bomb is ready (step 200).
		StageScene.Parts s = StageScene.Build(0, 2);
		s.fondo.boss1 = s.fondo.noBoss;
		GameObject block = StageScene.Prefab("wall", "wall");
		wall w = block.AddComponent<wall>();
		w.explosion = s.explosion;
		w.finalExplosionParticle = s.shard;
		UnityEngine.Object.Instantiate(block, new Vector3(2.5f, 17, 0), Quaternion.identity);
		Host.Frame(150);
		Assert.True(GameObject.FindGameObjectWithTag("boss").transform.position.y - s.movePoint.transform.position.y < 2);
		Assert.False(s.player.deadBoss);
		Host.Frame(55);
		Host.Hold("shield");
		Host.Frame(3);
		Assert.Equal(0, Count("wall"));
		Assert.True(s.player.deadBoss);
	}
}
