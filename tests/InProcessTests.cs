using System;
using System.IO;
using UnityEngine;
using Xunit;

// What no typed line reaches, on one scene built by the start, in one class: the engine and the game
// keep static state.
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
		Console.SetOut(heard);
		GameObject.FindGameObjectWithTag("MainCamera").transform.position = new Vector3(1, 2, -10);
		AudioClip hit = new AudioClip();
		hit.name = "hit";
		effects.Play(hit);
		Assert.Equal("(1, 2, -10)", effects.transform.position.ToString());
		buttonsManage.musicisON = false;
		effects.Play(hit);
		buttonsManage.musicisON = true;
		effects.PlayButtonAudio();
		effects.Stop();
		PlayerPrefsController.Instance.ChangeSoundEffectState();
		PlayerPrefsController.Instance.ChangeSoundEffectState();
		Assert.Equal("AudioController: plays once hit at volume 0.5\nAudioController: plays once button_click at volume 0.5\n"
			+ "AudioController: stops nothing at volume 0.5\nAudioController: volume 0\nAudioController: volume 0.5\n", heard.ToString());
	}
}
