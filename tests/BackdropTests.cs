using UnityEngine;
using Xunit;

// Job 25: the stage backdrop (fondo02–06 and their pieces) and its effects.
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

	[Fact]
	public void EffectsSpinGrowExpireAndLay400Copies()
	{
		fons wheel = Scenes.Add<fons>("fons");
		planeta planet = Scenes.Add<planeta>("planeta");
		GameObject blast = Scenes.Make("planetaExplosio2");
		AudioSource boom = blast.AddComponent<AudioSource>();
		boom.clip = new AudioClip("explosion", 5);
		blast.AddComponent<planetaExplosio2>();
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
		Assert.Equal(1, blast.transform.localScale.x, 3);
		Assert.Equal("ship1", ship.GetComponent<SpriteRenderer>().sprite.name);
		Host.Frame();
		Assert.Equal("ship2", ship.GetComponent<SpriteRenderer>().sprite.name);
		Host.Frame();
		Assert.Equal("ship1", ship.GetComponent<SpriteRenderer>().sprite.name);

		Host.Frame(58);
		Assert.InRange(wheel.transform.eulerAngles.z, 9, 11);
		Assert.Equal(61, blast.transform.localScale.x, 3);
		Host.Frame(60);
		Assert.InRange(wheel.transform.eulerAngles.z, 19, 21);
		Host.Frame(28);
		Assert.Equal(149, blast.transform.localScale.x, 3);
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
