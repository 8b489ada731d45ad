// One test a job of ../shared/jobs.md, with its rules, through the example host's scenes.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class JobTests {
	// Loads and starts the scene; a held enemy stands beside the line of fire.
	static void Load(int scene, bool holdEnemy = false) {
		// Time.timeScale is static and a pause can leave it at 0, so each load sets it back to 1.
		Time.timeScale = 1;
		SceneManager.LoadScene(scene);
		// These are two one-frame lines. The first builds the scene at its frame's end; the second
		// runs the new scripts' Awake, Start and first updates.
		Play("\n\n");
		if (!holdEnemy) return;
		GameObject.Find("enemy").GetComponent<EnemyMove>().speed = 0;
		GameObject.Find("enemy").transform.position = new Vector3(0.5f, 0.5f, 6);
	}//Load

	// Plays the lines and returns the screen.
	static string Play(string lines) {
		var screen = new StringWriter();
		// Print and the stub AudioSource both write to Console, so both land in the returned
		// screen.
		Console.SetOut(screen);
		Host.Play(new StringReader(lines));
		return screen.ToString();
	}//Play

	static Vector3 At(string name) => GameObject.Find(name).transform.position;

	[Fact]
	public void StartgameLoadsTheGameWithTimeRunning() {
		Load(0);
		// Setting it to 0 first lets the assertion show that Startgame restores it.
		Time.timeScale = 0;
		Assert.Contains("[Game]", Play("Startgame"));
		Assert.Equal(1, Time.timeScale);
	}//StartgameLoadsTheGameWithTimeRunning

	[Fact]
	public void QuitgameEndsTheHost() {
		Load(0);
		string screen = Play("Quitgame\nStartgame");
		// Quitting is static, so it is cleared to keep later tests' loops running. The loop had
		// already stopped before reading Startgame.
		Application.Quitting = false;
		Assert.DoesNotContain("[Game]", screen);
	}//QuitgameEndsTheHost

	[Fact]
	public void WasdWalksAlongTheRoleAxesAndSetsIsWalkingOnTheFloor() {
		Load(1);
		Assert.Contains("isWalking, True", Play("W *50"));
		Play("mx=30\nD *10");
		Assert.Equal(8, At("Role").z, 3);
		// Splitting three prints on "[Game]" gives an empty first piece, so index 3 is the print
		// after the W line.
		Assert.Contains("isWalking, False", Play("\nMouse1\nW").Split("[Game]")[3]);
	}//WasdWalksAlongTheRoleAxesAndSetsIsWalkingOnTheFloor

	[Fact]
	public void RightMouseJumpsOnceUntilTheRoleLands() {
		Load(1, true);
		Play("\nMouse1 *20");
		Assert.InRange(At("Role").y, 1.5f, 2);
		Play("*40");
		// The floor's top is at 0 (centre -0.5, height 1), and the role's unit box rests half a
		// unit above it.
		Assert.Equal(0.5f, At("Role").y, 3);
	}//RightMouseJumpsOnceUntilTheRoleLands

	[Fact]
	public void MouseTurnsTheRoleAndPitchesTheCameraWithin45Degrees() {
		Load(1);
		var camera = GameObject.Find("Main Camera").transform;
		Play("mx=30\n*40");
		Assert.Equal(90, GameObject.Find("Role").transform.eulerAngles.y, 2);
		// A 90 degree yaw carries the camera's starting z offset of -6 onto x.
		Assert.Equal(-6, camera.position.x, 2);
		Play("my=-20\n\n");
		var offset = camera.position - At("Role");
		Assert.Equal(45, camera.eulerAngles.x, 2);
		// 42.25 is the starting offset (0, 2.5, -6) squared: 6.25 + 36. The pitch keeps the camera
		// at the same distance from the role.
		Assert.Equal(42.25, offset.x * offset.x + offset.y * offset.y + offset.z * offset.z, 2);
	}//MouseTurnsTheRoleAndPitchesTheCameraWithin45Degrees

	[Fact]
	public void ShotSpawnsOneBulletForwardAndAFlashThatExpire() {
		Load(1, true);
		// One "sound: Gun" splits the screen into two pieces, so the five held frames fire once.
		Assert.Equal(2, Play("mx=30\nSpace *5").Split("sound: Gun").Length);
		Assert.NotNull(GameObject.Find("Fire(Clone)"));
		Assert.Equal(1.6f, At("Bullet(Clone)").x, 3);
		Play("*50");
		Assert.Null(GameObject.Find("Fire(Clone)"));
		Assert.NotNull(GameObject.Find("Bullet(Clone)"));
		Play("*100");
		Assert.Null(GameObject.Find("Bullet(Clone)"));
	}//ShotSpawnsOneBulletForwardAndAFlashThatExpire

	[Fact]
	public void BulletHitScoresAndHurtsTheEnemy() {
		Load(1, true);
		string screen = Play("Space\n*20");
		Assert.Contains("sound: enemy", screen);
		Assert.Contains("Score:5", screen);
		Assert.Equal(5, HpBar.NowHP);
		Assert.Null(GameObject.Find("Bullet(Clone)"));
	}//BulletHitScoresAndHurtsTheEnemy

	[Fact]
	public void HpBarShowsHpFacesTheCameraAndRespawnsTheEnemyAtZero() {
		Load(1, true);
		var bar = GameObject.Find("HpBar");
		HpBar.NowHP = 5;
		Play("mx=10");
		Assert.Equal(5, bar.GetComponent<Slider>().value);
		Assert.Equal(30, bar.transform.eulerAngles.y, 3);
		HpBar.NowHP = 0;
		Play("\n\n");
		Assert.Equal(10, bar.GetComponent<Slider>().value);
		// This passes only when the respawned enemy's x is a whole number.
		Assert.Equal(Math.Round(At("enemy").x), At("enemy").x);
	}//HpBarShowsHpFacesTheCameraAndRespawnsTheEnemyAtZero

	[Fact]
	public void EnemyWalksToOneRandomPointAfterAnother() {
		Load(1);
		var enemy = GameObject.Find("enemy").transform;
		int stops = 0;
		for (int i = 0; i < 300; i++) {
			var step = enemy.position;
			Engine.Frame();
			step = enemy.position - step;
			// A squared step under 0.04001 limits each frame's ground move to about 0.2 units.
			Assert.True(step.x * step.x + step.z * step.z < 0.04001f);
			// The stub's Vector3 == is exact, so this counts only frames with no move at all.
			if (step == default) stops++;
		}//for
		Assert.InRange(stops, 2, 60);
	}//EnemyWalksToOneRandomPointAfterAnother

	[Fact]
	public void ScoreTextStartsFromZeroEachLoad() {
		// Score is static, so setting it first shows that the load puts it back to 0.
		ScoreManger.score = 7;
		Load(1);
		Assert.Contains("Score:0", Play("\n"));
	}//ScoreTextStartsFromZeroEachLoad

	[Fact]
	public void TimerShowsGameTime() {
		Load(1);
		Assert.Contains("Time:0.08", Play("*3"));
	}//TimerShowsGameTime

	[Fact]
	public void HintShowsHeldKeysAndTheShotFrameInRed() {
		Load(1);
		Assert.Contains("<color=red>W", Play("W"));
		Assert.Contains("<color=red>左", Play("Space"));
		// This Space is held but not new, because Input.Last still holds it from the frame before,
		// so GetKeyDown is false.
		Assert.Contains("<color=white>左", Play("Space"));
	}//HintShowsHeldKeysAndTheShotFrameInRed

	[Fact]
	public void EscapePausesAndTheMenuResumesRestartsOrGoesBack() {
		Load(1);
		string screen = Play("Escape");
		Assert.DoesNotContain("Hint", screen);
		Assert.Contains("PauseMenu", screen);
		// Equal screens mean nothing moved or changed while paused.
		Assert.Equal(screen, Play("W *10"));
		screen = Play("Resume\nW *10");
		Assert.Contains("Hint", screen);
		Assert.DoesNotContain("PauseMenu", screen);
		Assert.Equal(2, At("Role").z, 3);
		ScoreManger.score = 5;
		screen = Play("Escape\nReStart\n\n");
		Assert.Contains("Score:0", screen);
		Assert.Contains("Time:0.02", screen);
		Assert.Contains("[Menu]", Play("BackMenu"));
	}//EscapePausesAndTheMenuResumesRestartsOrGoesBack
}
