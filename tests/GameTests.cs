// One short test for each thing the game does, through the example's scenes and the FSS classes they hold.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using FSS;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class GameTests
{
	readonly StringWriter output = new StringWriter();

	// each test: every earlier object destroyed, the globals at their start values, a saved high score of 5, then level 0 and a frame
	public GameTests()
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
		// Searches every object, active or not, and throws if no object has the tag.
		return Engine.Objects.First(g => g.tag == tag);
	}

	static string TextOf(string tag)
	{
		return Tagged(tag).GetComponent<Text>().text;
	}

	static string ActivePanels()
	{
		// Joins the tags of the panels whose own flag is on, in this fixed order, so an expected
		// single tag means that panel alone is shown.
		return string.Join(" ", new[] { FSSTags.MenuPanel, FSSTags.HUDPanel, FSSTags.PauseMenuPanel, FSSTags.GameOverPanel }.Where(t => Tagged(t).activeSelf));
	}

	// whether the object carrying T holds a clone of prefab
	static bool Holds<T>(GameObject prefab) where T : Component
	{
		// A clone is named after its prefab plus "(Clone)", as Instantiate names it, and must hang
		// directly under the first active T found.
		return Engine.Objects.Any(g => g.name == prefab.name + "(Clone)" && g.transform.parent == Object.FindObjectOfType<T>().transform);
	}

	int Printed(string call)
	{
		// Counts matches in all output since the constructor, escaped so the parentheses match
		// literally.
		return Regex.Matches(output.ToString(), Regex.Escape(call)).Count;
	}

	[Fact]
	public void StartUpShowsAdsMainMenuHighScoreSkyboxAndMenuMusic()
	{
		FSSPrefabManager m = Manager;
		// Ad calls are checked by the lines the ad stubs print; the banner line is matched in
		// full, and exactly one interstitial shows at start-up.
		Assert.Contains("Chartboost.init(", output.ToString());
		Assert.Contains("Chartboost.cacheInterstitial(None)", output.ToString());
		Assert.Contains("Chartboost.cacheMoreApps(None)", output.ToString());
		Assert.Equal(1, Printed("Chartboost.showInterstitial(None)"));
		Assert.Contains("AdMob.createBanner(, , SmartBanner, TopCenter)", output.ToString());
		// Each tagged image must hold the very sprite object in the manager's field; some sprites,
		// such as the play button one, serve two images.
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
		// Both high score texts show the 5 saved in the constructor.
		Assert.Equal("5", TextOf(FSSTags.MainMenuHighScoreText));
		Assert.Equal("5", TextOf(FSSTags.InGameHighScoreText));
		Assert.Equal(FSSTags.MenuPanel, ActivePanels());
		Assert.Same(m.SkyboxMaterial, RenderSettings.skybox);
		Assert.Same(m.MenuMusic, m.audio.clip);
		Assert.True(m.audio.isPlaying);
	}

	[Fact]
	public void SoundButtonFlipsTheListenerPauseEachPress()
	{
		// Each Line also runs a frame, so the flag is read after it.
		Game.Line("ToggleSound");
		Assert.True(AudioListener.pause);
		Game.Line("ToggleSound");
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void PlayLoadsTheLevelWithHUDGameMusicAndTimeScaleOne()
	{
		// Set to 0 first, so reading 1 afterwards shows the load set it.
		Time.timeScale = 0f;
		Game.Line("LoadGame");
		PlayerController player = Object.FindObjectOfType<PlayerController>();
		// Set after the load, so 3 and 40 show the manager reads the current kill count and HP
		// rather than values from load time.
		Object.FindObjectOfType<GameManager>().Killed = 3;
		player.GetComponent<DamageManager>().HP = 40;
		Assert.Equal(3, Manager.NumKills);
		Assert.Equal(40, Manager.ArmourRemaining);
		Assert.Same(Object.FindObjectOfType<FlightView>(), Manager.View);
		Assert.Same(player.GetComponent<WeaponController>(), Manager.WeaponController);
		Assert.Equal(FSSTags.HUDPanel, ActivePanels());
		Assert.Same(Manager.GameMusic, Manager.audio.clip);
		Assert.True(Manager.audio.isPlaying);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void PlayerRigGetsItsCharacterWeaponsTexturesAndSounds()
	{
		Game.Line("LoadGame");
		FSSPrefabManager m = Manager;
		GameObject rig = Object.FindObjectOfType<PlayerController>().gameObject;
		// Single throws unless exactly one character clone exists, so a second spawn fails the
		// test.
		Transform character = Engine.Objects.Single(g => g.name == "PlayerCharacter(Clone)").transform;
		Assert.Same(rig.transform, character.parent);
		Assert.Equal(rig.transform.position, character.position);
		WeaponLauncher primary = Tagged(FSSTags.PCPrimaryWeapon).GetComponent<WeaponLauncher>();
		WeaponLauncher secondary = Tagged(FSSTags.PCSecondaryWeapon).GetComponent<WeaponLauncher>();
		Assert.Same(m.PCPrimaryAmmo, primary.Missile);
		Assert.Same(m.PrimaryWeaponSound, primary.SoundGun[0]);
		Assert.Same(m.PCSecondaryAmmo, secondary.Missile);
		Assert.Same(m.SecondaryWeaponSound, secondary.SoundGun[0]);
		Assert.Same(m.CrossHair, rig.GetComponent<Indicator>().Crosshair_in);
		Assert.Same(m.TargetAim, secondary.TargetLockOnTexture);
		Assert.Same(m.TargetLockedOn, secondary.TargetLockedTexture);
		Assert.Same(m.PlayerFlySFX, rig.GetComponent<AudioSource>().clip);
		Assert.True(rig.GetComponent<AudioSource>().isPlaying);
		Assert.Same(m.PlayerHitSFX, rig.GetComponent<DamageManager>().HitSound[0]);
		Assert.Same(m.PlayerHitSFX, rig.GetComponent<FlightOnHit>().SoundOnHit[0]);
	}

	[Fact]
	public void EnemiesFriendsAndBackdropGetTheirModelsSoundsAndMinigun()
	{
		Game.Line("LoadGame");
		FSSPrefabManager m = Manager;
		Assert.True(Holds<FSSEnemyModelCreator>(m.EnemyCharacter));
		Assert.True(Holds<FSSFriendModelCreator>(m.FriendCharacter));
		Assert.True(Holds<FSSFriendAIComponentCreator>(m.FriendCharacter));
		Assert.True(Holds<FSSLevelBackdropCreator>(m.LevelBackdrop));
		foreach(AudioSource fly in new Component[] { Object.FindObjectOfType<FSSGetEnemyFlySound>(), Object.FindObjectOfType<FSSGetFriendFlySound>() }.Select(c => c.audio))
		{
			Assert.Same(m.PlayerFlySFX, fly.clip);
			Assert.True(fly.isPlaying);
		}
		WeaponLauncher miniGun = Object.FindObjectOfType<FSSFriendAIComponentCreator>().GetComponentInChildren<WeaponLauncher>();
		Assert.Same(m.PrimaryWeaponSound, miniGun.SoundGun[0]);
		Assert.Same(m.PrimaryWeaponBullet, miniGun.Missile);
	}

	[Fact]
	public void DeadOnesHoldTheirModelsAndAllDeathsHaveTheDieSound()
	{
		Game.Line("LoadGame");
		Assert.True(Holds<FSSDeadEnemyComponentCreator>(Manager.EnemyCharacter));
		Assert.True(Holds<FSSDeadFriendComponentCreator>(Manager.FriendCharacter));
		Assert.Same(Manager.DieSFX, Object.FindObjectOfType<FSSDeadEnemyComponentCreator>().audio.clip);
		Assert.Same(Manager.DieSFX, Object.FindObjectOfType<FSSDeadFriendComponentCreator>().audio.clip);
		Assert.Same(Manager.DieSFX, Object.FindObjectOfType<FSSExplosionComponentCreator>().audio.clip);
	}

	[Fact]
	public void HUDFollowsKillsAndArmourEachFrameAndSetsItsImages()
	{
		// Cleared first so the asserts below prove the HUD image scripts set the sprites again
		// after the load.
		Tagged(FSSTags.HUDKillsTexture).GetComponent<Image>().sprite = null;
		Tagged(FSSTags.HUDArmourTexture).GetComponent<Image>().sprite = null;
		Game.Line("LoadGame");
		Game.Line("kill");
		Assert.Equal("1", Object.FindObjectOfType<FSSUpdateKillsText>().GetComponent<Text>().text);
		Game.Line("kill");
		// One hit takes HP from 100 to 90, and the armour text must match it after that frame.
		Game.Line("hit");
		Assert.Equal("2", Object.FindObjectOfType<FSSUpdateKillsText>().GetComponent<Text>().text);
		Assert.Equal(Object.FindObjectOfType<DamageManager>().HP.ToString(), TextOf(FSSTags.HUDArmourText));
		Assert.Same(Manager.HUDKillsSprite, Tagged(FSSTags.HUDKillsTexture).GetComponent<Image>().sprite);
		Assert.Same(Manager.HUDArmourSprite, Tagged(FSSTags.HUDArmourTexture).GetComponent<Image>().sprite);
	}

	[Fact]
	public void PauseStopsTheGameAndResumeGivesItBack()
	{
		Game.Line("LoadGame");
		PlayerController player = Object.FindObjectOfType<PlayerController>();
		GameUI ui = Object.FindObjectOfType<GameUI>();
		// Set before pausing so reading false afterwards shows the pause cleared it.
		Screen.lockCursor = true;
		Game.Line("PauseGame");
		Assert.Equal(FSSTags.PauseMenuPanel, ActivePanels());
		Assert.Equal(0f, Time.timeScale);
		Assert.False(player.Active);
		Assert.False(Screen.lockCursor);
		Assert.Equal(GameUI.GameMode.InGameMenu, ui.Mode);
		Game.Line("Resume");
		Game.Line("ShowInGameUI");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(GameUI.GameMode.MainMenu, ui.Mode);
		Assert.Equal(FSSTags.HUDPanel, ActivePanels());
		Assert.True(player.Active);
	}

	[Fact]
	public void SecondPauseChangesNothing()
	{
		Game.Line("LoadGame");
		Game.Line("PauseGame");
		// The first pause turned these off; they are put back by hand, and the second PauseGame
		// must leave them, which shows a pause while already paused does nothing.
		Screen.lockCursor = true;
		Object.FindObjectOfType<PlayerController>().Active = true;
		Game.Line("PauseGame");
		Assert.True(Screen.lockCursor);
		Assert.True(Object.FindObjectOfType<PlayerController>().Active);
	}

	[Fact]
	public void GameOverShowsAnAdTheScoreAndSavesABetterHighScore()
	{
		Game.Line("LoadGame");
		// Six kills beat the saved 5, so 6 is saved and both high score texts show it.
		for(int i = 0; i < 6; i++)
		{
			Game.Line("kill");
		}
		// Ads are counted just before game over, so exactly one more must show.
		int ads = Printed("Chartboost.showInterstitial");
		Game.Line("OnGameOver");
		Assert.Equal(ads + 1, Printed("Chartboost.showInterstitial"));
		Assert.False(Object.FindObjectOfType<PlayerController>().Active);
		Assert.Equal(FSSTags.GameOverPanel, ActivePanels());
		Assert.Equal("6", Object.FindObjectOfType<FSSUpdateHighScoreText>().GetComponent<Text>().text);
		Assert.Equal(6, PlayerPrefs.GetInt(FSSPrefs.HighScore));
		Assert.Equal("6", TextOf(FSSTags.MainMenuHighScoreText));
		Assert.Equal("6", TextOf(FSSTags.InGameHighScoreText));
	}

	[Fact]
	public void GameOverKeepsTheHighScoreWhenTheKillsDoNotBeatIt()
	{
		Game.Line("LoadGame");
		// One kill does not beat the saved 5, so the save and the text keep 5.
		Game.Line("kill");
		Game.Line("ShowGameOverMenu");
		Assert.Equal(5, PlayerPrefs.GetInt(FSSPrefs.HighScore));
		Assert.Equal("5", TextOf(FSSTags.InGameHighScoreText));
	}

	[Fact]
	public void RestartLoadsTheLevelAnewAndMainMenuLoadsLevelZero()
	{
		Game.Line("LoadGame");
		Game.Line("kill");
		Game.Line("RestartGame");
		// After the restart NumKills reads 0, so the kill from before did not carry over.
		Assert.Equal(0, Manager.NumKills);
		Assert.Equal(FSSTags.HUDPanel, ActivePanels());
		Assert.Same(Manager.GameMusic, Manager.audio.clip);
		Game.Line("ShowMainMenu");
		Assert.Equal(FSSTags.MenuPanel, ActivePanels());
		Game.Line("PauseGame");
		// Taken before the menu load; after it the level's GameManager is gone, yet the mode on
		// this reference can still be read.
		GameUI ui = Object.FindObjectOfType<GameUI>();
		// A new high score of 9 is saved just before, so "9" shows the menu text is read again on
		// load.
		PlayerPrefs.SetInt(FSSPrefs.HighScore, 9);
		Game.Line("LoadMainMenu");
		Assert.Null(Object.FindObjectOfType<GameManager>());
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(GameUI.GameMode.MainMenu, ui.Mode);
		Assert.Equal(FSSTags.MenuPanel, ActivePanels());
		Assert.Equal("9", TextOf(FSSTags.MainMenuHighScoreText));
		Assert.Same(Manager.MenuMusic, Manager.audio.clip);
	}

	[Fact]
	public void MainMenuAgainLeavesOneManager()
	{
		FSSPrefabManager first = Manager;
		Game.Line("LoadGame");
		Game.Line("LoadMainMenu");
		// Loading the menu runs MainMenu, which builds another manager; Single fails unless only
		// the first one is left.
		Assert.Same(first, Engine.Objects.SelectMany(g => g.GetComponents<FSSPrefabManager>()).Single());
	}

	[Fact]
	public void WeaponAndCameraButtonsMoveToTheNextAndWrapRound()
	{
		Game.Line("LoadGame");
		// The player rig carries two launchers, so the index goes to 1 and then wraps to 0.
		Game.Line("SwitchWeapon");
		Assert.Equal(1, Manager.WeaponController.CurrentWeapon);
		Game.Line("SwitchWeapon");
		Assert.Equal(0, Manager.WeaponController.CurrentWeapon);
		// Each press moves to the next NavMode and wraps after the last; the values asserted after
		// one and three presses follow that enum's order.
		Game.Line("SwitchCameras");
		Assert.Equal(NavMode.Cockpit, Manager.View.Mode);
		Game.Line("SwitchCameras");
		Game.Line("SwitchCameras");
		Assert.Equal(NavMode.Third, Manager.View.Mode);
	}

	[Fact]
	public void BackKeyShowsAnAdEachPress()
	{
		// Each typed escape holds the key for its frame only; two presses must show two more
		// interstitials.
		int ads = Printed("Chartboost.showInterstitial");
		Game.Line("escape");
		Engine.Frame();
		Game.Line("escape");
		Assert.Equal(ads + 2, Printed("Chartboost.showInterstitial"));
	}
}
