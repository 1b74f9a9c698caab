/*
 * Collects the tag strings passed to GameObject.FindGameObjectWithTag to locate weapons, menu
 * panels and UI images at runtime. Each value must exactly match a tag defined in the project, or
 * the lookups return null.
 */
using UnityEngine;

namespace FSS
{
public static class FSSTags
{
	/// <summary>
	/// Tags for the player's two weapon launchers, resolved by the player setup script.
	/// </summary>
	public const string PCPrimaryWeapon 			= "PCPrimaryWeapon";
	public const string PCSecondaryWeapon			= "PCSecondaryWeapon";
	/// <summary>
	/// Panel tags; FSSPrefabManager finds these panels while they are still active and then hides
	/// them.
	/// </summary>
	public const string MenuPanel 					= "MenuPanel";
	public const string HUDPanel 					= "HUDPanel";
	public const string MainMenuImage 				= "MainMenuImage";
	public const string MainMenuPlayButton			= "MainMenuPlayButton";
	public const string MainMenuSoundToggle			= "MainMenuSoundToggle";
	public const string MainMenuHighScoreImage		= "MainMenuHighScoreImage";
	public const string MainMenuHighScoreText		= "MainMenuHighScoreText";

	public const string InGameHighScoreText			= "InGameHighScoreText";

	/// <summary>
	/// HUD image tags, resolved in FSSPrefabManager's in-game GFX setter to assign sprites.
	/// </summary>
	public const string HUDKillsTexture 			= "HUDKillsTexture";
	public const string HUDArmourTexture 			= "HUDArmourTexture";
	public const string HUDArmourText 				= "HUDArmourText";
	public const string InGamePauseButton			= "InGamePauseButton";

	public const string WeaponToggle				= "WeaponToggle";

	public const string WeaponToggleBackground		= "WeaponToggleBackground";
	public const string WeaponToggleChecked			= "WeaponToggleChecked";
	public const string CameraButton				= "CameraButton";

	public const string FireButton 					= "FireButton";

	public const string GameOverTitleImage 			= "GameOverTitleImage";
	/// <summary>
	/// Game-over screen image tags, resolved by SetGameOverGFX.
	/// </summary>
	public const string MainMenuBtnImage 			= "MainMenuBtnImage";
	public const string RestartBtnImage 			= "RestartBtnImage";
	public const string InGameScoreImage 			= "InGameScoreImage";

	public const string PauseMenuPanel 				= "PauseMenuPanel";
	public const string GameOverPanel 				= "GameOverPanel";
	public const string PauseMenuTitleImage 		= "PauseMenuTitleImage";
	/// <summary>
	/// Pause-menu button tags, resolved by SetPauseMenuGFX.
	/// </summary>
	public const string PauseMenuPlayBtn			= "PauseMenuPlayBtn";
	public const string PauseMenuMainMenuBtn		= "PauseMenuMainMenuBtn";
	public const string PauseMenuRestartBtn			= "PauseMenuRestartBtn";
}
}
