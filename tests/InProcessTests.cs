/*
 * Drives the scene from Program.BuildScene directly, without the typed-line loop, to check effect
 * playback, spawn timing by score, a flier's path and pool reuse. The static constructor moves
 * into a new temporary folder so PlayerPrefs starts empty, builds the scene and runs one frame so
 * Start methods have run. Every test uses that same scene and the static game state, and several
 * set flags back after use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// What no typed line reaches, on one scene built by the start: the engine and the game keep static state.
public class InProcessTests
{
	static InProcessTests()
	{
		Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
		Program.BuildScene();
		Engine.RunFrame(1 / 60f);
	}

	[Fact]
	public void EffectsPlayFromTheCameraWhileMusicIsOnAtTheStateVolume()
	{
		EffectMusicController effects = EffectMusicController.Instance;
		StringWriter heard = new StringWriter();
		// Captures output so the assert sees each line printed by the AudioController object,
		// whose prefix is stripped at the end.
		Console.SetOut(heard);
		GameObject.FindGameObjectWithTag("MainCamera").transform.position = new Vector3(1, 2, -10);
		AudioClip hit = new AudioClip { name = "hit" };
		effects.Play(hit);
		Assert.Equal("(1, 2, -10)", effects.transform.position.ToString());
		// While musicisON is false the second Play prints nothing, so the expected text holds one
		// hit.
		buttonsManage.musicisON = false;
		effects.Play(hit);
		buttonsManage.musicisON = true;
		effects.PlayButtonAudio();
		effects.Stop();
		// Two toggles print volume 0 then 0.5 and leave the saved state on for the other tests.
		PlayerPrefsController.Instance.ChangeSoundEffectState();
		PlayerPrefsController.Instance.ChangeSoundEffectState();
		Assert.Equal("plays once hit at volume 0.5\nplays once button_click at volume 0.5\nstops nothing at volume 0.5\nvolume 0\nvolume 0.5\n",
			heard.ToString().Replace("AudioController: ", ""));
	}

	// Seconds between the first two spawns of a prefab in a game at that score.
	static float Interval(string prefab, int score)
	{
		PlayerController.score = score;
		GameEventManager.triggerGameStart();
		List<int> frames = new List<int>();
		// Counts frames from the game start until two clones of the prefab stand at y = -700, the
		// height a fresh spawn has.
		for (int frame = 0; frames.Count < 2; frame++)
		{
			Engine.RunFrame(1 / 60f);
			foreach (GameObject go in Engine.scene)
				if (go.activeSelf && go.name == prefab + "(Clone)" && go.transform.position.y == -700)
					frames.Add(frame);
		}
		GameEventManager.triggerGameOver();
		// Frames are 1/60 s apart, so spawns 90 frames apart give 1.5 s.
		return (frames[1] - frames[0]) / 60f;
	}

	[Fact]
	public void SpawnIntervalsFollowTheScore()
	{
		// Precision 1 compares to one decimal place, so the steps at scores 150, 300 and 500 for
		// rocks and 250 for enemies show clearly.
		Assert.Equal(1.5, Interval("rock", 149), 1);
		Assert.Equal(0.8, Interval("rock", 150), 1);
		Assert.Equal(0.6, Interval("rock", 300), 1);
		Assert.Equal(0.3, Interval("rock", 500), 1);
		Assert.Equal(4, Interval("enemy", 249), 1);
		Assert.Equal(3, Interval("enemy", 250), 1);
	}

	[Fact]
	public void FlierGoesDiagonallyDownAndRisesAgainWhenReused()
	{
		EnemyMove.run = true;
		EnemyMove flier = Program.enemies.rock.Spawn(Vector3.zero);
		Engine.RunFrame(1 / 60f);
		flier.fly = true;
		Vector3 from = flier.transform.position;
		Engine.RunFrame(1 / 60f);
		// At 500 units per second, one frame moves 500/60 sideways and 500/60 down.
		Assert.Equal(500 / 60f, Math.Abs(flier.transform.position.x - from.x), 3);
		Assert.Equal(-500 / 60f, flier.transform.position.y - from.y, 3);
		// Die is held for a single frame, in which the flier goes back to its pool and becomes
		// inactive.
		EnemyMove.Die = true;
		Engine.RunFrame(1 / 60f);
		EnemyMove.Die = false;
		Assert.False(flier.gameObject.activeSelf);
		EnemyMove again = Program.enemies.rock.Spawn(Vector3.zero);
		Engine.RunFrame(1 / 60f);
		// The reused object rises 280/60 in its first frame, so the assert expects fly to be
		// cleared on reuse.
		Assert.Equal(280 / 60f, again.transform.position.y, 3);
	}

	[Fact]
	public void RecycledObjectWaitsInItsPoolForTheNextSpawn()
	{
		EnemyMove rock = Program.enemies.rock.Spawn(Vector3.zero);
		// Counted first, so the check holds whatever earlier tests left waiting in the pool.
		int waiting = ObjectPoolExtensions.Count(Program.enemies.rock);
		rock.Recycle();
		Assert.Equal(waiting + 1, ObjectPoolExtensions.Count(Program.enemies.rock));
		Assert.Same(rock, Program.enemies.rock.Spawn(Vector3.zero));
		Assert.Equal(waiting, ObjectPoolExtensions.Count(Program.enemies.rock));
	}
}
