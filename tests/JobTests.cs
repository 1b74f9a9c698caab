// One short test a job of ../shared/JOBS.md, through the example's scenes and the FSS classes they hold.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using FSS;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JobTests
{
	readonly StringWriter output = new StringWriter();

	// each test: every earlier object destroyed, the globals at their start values, a saved high score of 5, then level 0 and a frame
	public JobTests()
	{
		Console.SetOut(output);
		Engine.Reset();
		PlayerPrefs.SetInt(FSSPrefs.HighScore, 5);
		Game.Start();
		Engine.Frame();
	}

	static FSSPrefabManager Manager
	{
		get { return FSSPrefabManager.Instance; }
	}

	static GameObject Tagged(string tag)
	{
		return Engine.Objects.First(g => g.tag == tag);
	}

	static string TextOf(string tag)
	{
		return Tagged(tag).GetComponent<Text>().text;
	}

	static string ActivePanels()
	{
		return string.Join(" ", new[] { FSSTags.MenuPanel, FSSTags.HUDPanel, FSSTags.PauseMenuPanel, FSSTags.GameOverPanel }.Where(t => Tagged(t).activeSelf));
	}

	int Printed(string call)
	{
		return Regex.Matches(output.ToString(), Regex.Escape(call)).Count;
	}

	[Fact]
	public void StartUpShowsAdsMainMenuHighScoreSkyboxAndMenuMusic()
	{
		FSSPrefabManager m = Manager;
		Assert.Contains("Chartboost.init(", output.ToString());
		Assert.Contains("Chartboost.cacheInterstitial(None)", output.ToString());
		Assert.Contains("Chartboost.cacheMoreApps(None)", output.ToString());
		Assert.Equal(1, Printed("Chartboost.showInterstitial(None)"));
		Assert.Contains("AdMob.createBanner(, , SmartBanner, TopCenter)", output.ToString());
		var sprites = new (string, Sprite)[]
		{
			(FSSTags.MainMenuPlayButton, m.PlayButtonSprite), (FSSTags.MainMenuSoundToggle, m.SoundToggleButton), (FSSTags.MainMenuHighScoreImage, m.HighScoreSprite),
			(FSSTags.HUDKillsTexture, m.HUDKillsSprite), (FSSTags.HUDArmourTexture, m.HUDArmourSprite), (FSSTags.InGamePauseButton, m.PauseButtonSprite),
			(FSSTags.WeaponToggleBackground, m.WeaponToggle1), (FSSTags.WeaponToggleChecked, m.WeaponToggle2), (FSSTags.CameraButton, m.CameraSprite),
			(FSSTags.PauseMenuPlayBtn, m.PlayButtonSprite), (FSSTags.PauseMenuMainMenuBtn, m.MainMenuButtonSprite), (FSSTags.PauseMenuRestartBtn, m.RestartButtonSprite),
			(FSSTags.MainMenuBtnImage, m.MainMenuButtonSprite), (FSSTags.RestartBtnImage, m.RestartButtonSprite), (FSSTags.InGameScoreImage, m.HighScoreSprite)
		};
		foreach((string tag, Sprite sprite) in sprites)
		{
			Assert.Same(sprite, Tagged(tag).GetComponent<Image>().sprite);
		}
		Assert.Equal("5", TextOf(FSSTags.MainMenuHighScoreText));
		Assert.Equal("5", TextOf(FSSTags.InGameHighScoreText));
		Assert.Equal(FSSTags.MenuPanel, ActivePanels());
		Assert.Same(m.SkyboxMaterial, RenderSettings.skybox);
		Assert.Same(m.MenuMusic, m.audio.clip);
		Assert.True(m.audio.isPlaying);
	}
}
