using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stage (jobs 15-21 and 24) on the scene StageScene builds, driven by input and frames.
public class StageTests : Stage
{
	static int Count(string tag) { return GameObject.FindGameObjectsWithTag(tag).Length; }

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
}
