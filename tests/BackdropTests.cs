using System.Linq;
using UnityEngine;
using Xunit;

// The stage backdrop (fondo02–06 and their pieces) and its effects.
public class BackdropTests : Stage
{
	// A prefab copied by the emitters: a body tagged so its copies can be counted.
	static Rigidbody2D Particle(string tag)
	{
		var go = new GameObject(tag) { tag = tag };
		go.AddComponent<SpriteRenderer>();
		Rigidbody2D body = go.AddComponent<Rigidbody2D>();
		go.MakePrefab();
		return body;
	}

	// A piece prefab as the fondos copy it: sprite, 3D body and its script, tagged by its name to count it.
	static GameObject Piece<T>(string name) where T : Component, new()
	{
		var go = new GameObject(name) { tag = name };
		go.AddComponent<SpriteRenderer>();
		go.AddComponent<Rigidbody>();
		go.AddComponent<T>();
		return go.MakePrefab();
	}

	static GameObject[] Pieces(string tag) { return GameObject.FindGameObjectsWithTag(tag); }
	static Vector3 Velocity(GameObject piece) { return piece.GetComponent<Rigidbody>().velocity; }

	[Fact]
	public void FondosLayPiecesThatScrollArePushedByTheBombAndTheBossAndGoBehind()
	{
		// Stage 2 on normal, 24 short of its boss slot, which holds the noBoss marker (y 400).
		StageScene.Parts s = StageScene.Build(1, 1);
		BossTests.Ahead(s, 376);
		s.fondo.boss2 = s.fondo.noBoss;
		s.fondo.piece = Piece<piece01>("piece01");
		Scenes.Add<fondo02>("fondo02").piece = Piece<piece02>("piece02");
		Scenes.Add<fondo03>("fondo03").piece = Piece<piece03>("piece03");
		Scenes.Add<fondo04>("fondo04").piece = Piece<piece04>("piece04");
		Scenes.Add<fondo05>("fondo05").piece = Piece<piece05>("piece05");
		Scenes.Add<fondo06>("fondo06").piece = Piece<piece06>("piece06");
		string[] laid = { "piece02", "piece03", "piece04", "piece05", "piece06" };

		// fondo02-05 lay a row of 12 every 20 steps; fondo06 one of 30 every 10, 6 above movePoint, x -7 to 7.5.
		Host.Frame(20);
		foreach (string tag in laid) Assert.Equal(tag == "piece06" ? 60 : 12, Pieces(tag).Length);
		GameObject[] first = Pieces("piece06");
		Assert.Equal(-7, first.Min(p => p.transform.position.x), 1e-3);
		Assert.Equal(7.5, first.Max(p => p.transform.position.x), 1e-3);
		Assert.All(first, p => Assert.InRange(p.transform.position.y, 382.6f, 383.4f));
		float y06 = first[0].transform.position.y;

		// fondo01's pieces (from its step 120) fall at 1 a second; the others stay where laid.
		Host.Frame(101);
		GameObject falling = Pieces("piece01")[0];
		float y01 = falling.transform.position.y;
		Host.Frame(30);
		Assert.Equal(y01 - 0.5, falling.transform.position.y, 1e-3);
		Assert.Equal(y06, first[0].transform.position.y);

		// The bomb's shake (the first is ready at step 200) pushes the pieces within 3 of the ship.
		Host.Frame(55);
		Assert.All(laid.SelectMany(Pieces), p => Assert.Equal(Vector3.zero, Velocity(p)));
		Host.Hold("shield");
		Host.Frame(2);
		Assert.True(s.player.shake);
		GameObject[] pushed = laid.SelectMany(Pieces).Where(p => Velocity(p) != Vector3.zero).ToArray();
		Assert.NotEmpty(pushed);
		Assert.All(pushed, p => Assert.InRange(Vector2.Distance(p.transform.position, s.player.transform.position), 0, 3.5f));

		// The boss's end (noBoss, within 2) kicks the pieces within 2 of it away and back in depth.
		GameObject marker = GameObject.FindGameObjectWithTag("boss");
		BossTests.Until(() => marker.transform.position.y - s.movePoint.transform.position.y < 2.1f);
		var before = Pieces("piece06").ToDictionary(p => p, Velocity);
		Assert.False(s.player.deadBoss);
		BossTests.Until(() => s.player.deadBoss, 3);
		int near = 0;
		foreach (var piece in before)
		{
			float d = Vector3.Distance(piece.Key.transform.position, marker.transform.position);
			float dz = Velocity(piece.Key).z - piece.Value.z;
			if (d < 1.8f) { near++; Assert.Equal(-1 / 3.0, dz, 1e-3); }
			if (d > 2.2f) Assert.Equal(0, dz, 1e-3);
		}
		Assert.True(near > 0);

		// Pieces are removed once 8 behind movePoint (piece01 12).
		Assert.All(first, p => Assert.False(p));
		float back = s.movePoint.transform.position.y - 8;
		Assert.All(laid.SelectMany(Pieces), p => Assert.True(p.transform.position.y >= back));
		Assert.All(Pieces("piece01"), p => Assert.True(p.transform.position.y >= back - 4));

		// A loose peca is drawn white, and a bomb's 3D trigger pushes each piece (with its trigger) it takes in.
		GameObject loose = Object.Instantiate(Piece<peca>("peca"), s.movePoint.transform.position, Quaternion.identity);
		Host.Frame();
		Assert.Equal(Color.white, loose.GetComponent<Renderer>().material.color);
		GameObject blast = Scenes.Make("bombBlast");
		blast.tag = "bomb";
		blast.AddComponent<Collider>();
		blast.transform.position = s.movePoint.transform.position;
		blast.transform.localScale = new Vector3(40, 40, 40);
		GameObject[] hit = laid.Append("piece01").Select(tag => Pieces(tag).Last()).Append(loose).ToArray();
		foreach (GameObject piece in hit) piece.AddComponent<Collider>();
		var still = hit.ToDictionary(p => p, Velocity);
		Host.Frame();
		Assert.All(hit, p => Assert.NotEqual(still[p], Velocity(p)));
	}

	[Fact]
	public void JumpSpriteHidesTheShipAndBlocksShotsUntilItLands()
	{
		StageScene.Parts s = StageScene.Build(0, 1);
		Host.Frame(60);
		Scenes.Add<jumpSprite>("jumpSprite");
		Host.Hold("shot");
		Host.Frame(40);
		Assert.False(s.player.GetComponent<Renderer>().enabled);
		Assert.False(s.player.canShot);
		Assert.False(s.Sound("lazer01").isPlaying);
		Host.Frame(15);
		Assert.True(s.player.GetComponent<Renderer>().enabled);
		Assert.True(s.player.canShot);
		Assert.Null(GameObject.Find("jumpSprite"));
		Host.Frame(5);
		Assert.True(s.Sound("lazer01").isPlaying);
	}

	[Fact]
	public void EffectsSpinGrowExpireAndLay400Copies()
	{
		fons wheel = Scenes.Add<fons>("fons");
		planeta planet = Scenes.Add<planeta>("planeta");
		GameObject blast = Scenes.Make("planetaExplosio2");
		AudioSource boom = blast.AddComponent<AudioSource>();
		boom.clip = new AudioClip("explosion", 5);
		blast.AddComponent<planetaExplosio2>();
		GameObject implosion = Scenes.Make("planetaExplosio");
		implosion.AddComponent<AudioSource>();
		implosion.AddComponent<planetaExplosio>();
		ship_intro ship = Scenes.Add<ship_intro>("ship_intro");
		ship.gameObject.AddComponent<SpriteRenderer>();
		ship.ship1 = new Sprite("ship1");
		ship.ship2 = new Sprite("ship2");
		particleBkgd bkgd = Scenes.Add<particleBkgd>("particleBkgd");
		bkgd.transform.position = new Vector3(1, 2, 0);
		bkgd.particle = Particle("dust");
		finalExplosionEmitter emitter = Scenes.Add<finalExplosionEmitter>("finalExplosionEmitter");
		emitter.particle = Particle("shard");

		Host.Frame();
		Assert.Equal(400, GameObject.FindGameObjectsWithTag("dust").Length);
		Assert.Equal(new Vector3(1, 2, 0), GameObject.FindGameObjectsWithTag("dust")[399].transform.position);
		Assert.Equal(400, GameObject.FindGameObjectsWithTag("shard").Length);
		Assert.True(boom.isPlaying);
		Assert.Equal(1, blast.transform.localScale.x, 1e-3);
		Assert.Equal(69.95, implosion.transform.localScale.x, 1e-3);
		Assert.Equal("ship1", ship.GetComponent<SpriteRenderer>().sprite.name);
		Host.Frame();
		Assert.Equal("ship2", ship.GetComponent<SpriteRenderer>().sprite.name);
		Host.Frame();
		Assert.Equal("ship1", ship.GetComponent<SpriteRenderer>().sprite.name);

		Host.Frame(58);
		Assert.InRange(wheel.transform.eulerAngles.z, 9, 11);
		Assert.Equal(61, blast.transform.localScale.x, 1e-3);
		Assert.Equal(66.95, implosion.transform.localScale.x, 1e-3);
		Host.Frame(60);
		Assert.InRange(wheel.transform.eulerAngles.z, 19, 21);
		Host.Frame(28);
		Assert.Equal(149, blast.transform.localScale.x, 1e-3);
		Assert.True(blast);
		Host.Frame();
		Assert.False(blast);

		Host.Frame(850);
		Assert.True(planet);
		Host.Frame();
		Assert.False(planet);
		Assert.Equal(400, GameObject.FindGameObjectsWithTag("dust").Length);
	}
}
