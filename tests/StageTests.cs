using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stage (jobs 15-21 and 24) on the scene StageScene builds, driven by input and frames.
public class StageTests : Stage
{
	static int Count(string tag) { return GameObject.FindGameObjectsWithTag(tag).Length; }

	// Counts the copies made of the prefab it is added to.
	class Spawned : MonoBehaviour
	{
		public static int count;
		void Awake() { count++; }
	}

	// A scene object at an offset from the ship, with a sprite and a box trigger.
	static GameObject Near(StageScene.Parts s, string name, string tag, float x, float y)
	{
		var go = new GameObject(name) { tag = tag };
		go.transform.position = s.player.transform.position + new Vector3(x, y);
		go.AddComponent<SpriteRenderer>();
		go.AddComponent<BoxCollider2D>();
		go.AddComponent<AudioSource>();
		return go;
	}

	// How many copies were made in each of the next frames.
	static string Made(int frames)
	{
		string made = "";
		for (int i = 0; i < frames; i++)
		{
			int before = Spawned.count;
			Host.Frame();
			made += Spawned.count - before;
		}
		return made;
	}

	[Fact]
	public void Job15_ScrollClimbsAndFondoPlacesTheBossAndSendsEnemies()
	{
		StageScene.Parts s = StageScene.Build(0, 1);
		Host.Frame(107);
		Assert.Equal(new Vector3(0, 400, 0), GameObject.FindGameObjectWithTag("boss").transform.position);
		Assert.Equal(106 / 15f, s.movePoint.transform.position.y, 2);
		float cam = s.camera.transform.position.y;
		Assert.InRange(cam, 5, s.movePoint.transform.position.y);
		Assert.Equal("zone 1", s.gameOver.text);
		Assert.Equal(0, Count("enemy"));
		Host.Frame();
		GameObject enemy = GameObject.Find("enemy1(Clone)");
		Assert.Equal(s.movePoint.transform.position.y + 4, enemy.transform.position.y, 1);
		Assert.True(s.camera.transform.position.y > cam);
		Assert.False(s.camera.bossMode);
		Assert.Equal(s.player.transform.position.y - 0.4f, s.shadow.transform.position.y, 3);
		Assert.InRange(Vector3.Distance(s.sateliteR.transform.position, s.player.transform.position), 0.01f, 0.3f);
	}

	[Fact]
	public void Job16_KeysMoveAndLeanTheShipAndHeldShotFiresVolleysAndSlowsIt()
	{
		StageScene.Parts s = StageScene.Build(0, 1);
		s.bullet.gameObject.AddComponent<Spawned>();
		Spawned.count = 0;
		var body = s.player.GetComponent<Rigidbody2D>();
		Host.SetAxis("HorizontalKeys", 1);
		Host.Frame(50);
		Assert.Equal(0, s.player.transform.position.x);
		Assert.Equal("shipC01", s.player.GetComponent<SpriteRenderer>().sprite.name);
		Host.Frame(150);
		Assert.Equal(2.5f, s.player.transform.position.x);
		Assert.Equal("shipL01", s.player.GetComponent<SpriteRenderer>().sprite.name);
		float v = body.velocity.x;
		Host.Frame(10);
		Assert.Equal(v + 10 * 1.6f / 60, body.velocity.x, 4);
		Host.Hold("shot");
		// A volley of 5 every 6 - powerUp steps; from the 7th held step the slow branch fires at once.
		Assert.Equal("500005500005000050", Made(18));
		v = body.velocity.x;
		Host.Frame(10);
		Assert.Equal(v + 10 * 0.6f / 60, body.velocity.x, 4);
		Host.SetAxis("HorizontalKeys", -1);
		Host.Release("shot");
		Host.Frame(40);
		Assert.Equal("shipR01", s.player.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(0, Count("myBullet01"));
		Assert.Equal("0000000000", Made(10));
	}

	[Fact]
	public void Job17_ShieldSpendsABombDropsItShieldsTheShipAndHidesAnIcon()
	{
		StageScene.Parts s = StageScene.Build(0, 1);
		AudioSource fail = s.Sound("shieldFail");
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
		Assert.True(s.bombs[3].activeSelf);
		start_controller.rank = 2;
		Host.Hold("shield");
		Host.Frame();
		Assert.Equal(3, start_controller.bombs);
		Assert.Equal(1, start_controller.rank);
		Assert.InRange(Vector3.Distance(s.player.transform.position, GameObject.Find("bomb(Clone)").transform.position), 0, 0.2f);
		Assert.True(s.player.shield);
		Assert.False(s.player.GetComponent<CircleCollider2D>().enabled);
		Assert.False(s.bombs[3].activeSelf);
		Assert.True(s.bombs[2].activeSelf);
		Host.Frame();
		Assert.True(s.shield.GetComponent<SpriteRenderer>().enabled);
		Assert.True(s.shield.GetComponent<CircleCollider2D>().enabled);
		Assert.False(s.shieldCharge.GetComponent<SpriteRenderer>().enabled);
		Assert.True(s.shieldWind.GetComponent<ParticleSystem>().enableEmission);
		Assert.False(fail.isPlaying);
	}

	[Fact]
	public void ShieldWithNoBombsPlaysTheFailSoundAndSpendsNothing()
	{
		StageScene.Parts s = StageScene.Build(0, 1);
		start_controller.bombs = 0;
		Host.Frame(210);
		Host.Hold("shield");
		Host.Frame();
		Assert.True(s.Sound("shieldFail").isPlaying);
		Assert.Equal(0, start_controller.bombs);
		Assert.Equal(0, Count("bomb"));
		Assert.False(s.player.shield);
		Assert.False(s.player.canBomb);
	}

	[Fact]
	public void Job18_AnEnemyShotToZeroExplodesIntoShardsThatFlyToTheShipAndScore()
	{
		StageScene.Parts s = StageScene.Build(0, 1);
		Host.Frame(210);
		enemy01 enemy = Near(s, "enemy01", "enemy", 0, 1.2f).AddComponent<enemy01>();
		enemy.life = 5;
		enemy.shooter01 = Scenes.Make("shooter01", enemy.gameObject);
		enemy.shooter02 = Scenes.Make("shooter02", enemy.gameObject);
		enemy.projectile1 = enemy.projectile2 = s.enemyBullet;
		enemy.explosion = s.explosion;
		enemy.finalExplosionParticle = s.shard;
		Host.Hold("shot");
		Host.Frame();
		Host.Release("shot");
		Assert.Equal(0, enemy.life);
		Assert.Equal(0, Count("shard"));
		Host.Frame();
		Assert.True(enemy == null);
		Assert.NotNull(GameObject.Find("explosion(Clone)"));
		Assert.Equal(5, Count("shard"));
		Assert.Equal(1000, s.player.score);
		Assert.Equal(0, start_controller.score);
		Host.Frame(420);
		Assert.Equal(0, Count("shard"));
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
		enemy.transform.position = s.movePoint.transform.position + new Vector3(1.5f, 2);
		enemy.projectile = s.enemyBullet;
		enemy.explosion = s.explosion;
		Host.Frame(44);
		Assert.Equal(0, Count("enemyBullet01"));
		Host.Frame();
		Rigidbody2D bullet = GameObject.FindGameObjectWithTag("enemyBullet01").GetComponent<Rigidbody2D>();
		Vector2 aim = s.player.transform.position - bullet.transform.position;
		Assert.InRange(Vector2.Angle(bullet.velocity, aim), 0, 5);
		Assert.Equal(3, Vector2.Distance(bullet.velocity, Vector2.zero), 2);
		for (int i = 0; i < 150 && start_controller.hearts == 4; i++) Host.Frame();
		Assert.Equal(3, start_controller.hearts);
		Assert.True(s.Sound("playerDead").isPlaying);
	}
}
