/*
 * Acts as a persistent singleton that holds the assets the other scripts read through Instance on
 * their own Start: models, ammo, sounds, sprites, skybox and music, all set in the inspector. On
 * first Start it sets up Chartboost and an AdMob banner, then finds the UI panels by tag and skins
 * them. After that it shows only the main menu and starts menu music. After each scene load,
 * OnLevelWasLoaded re-finds the game's controllers and switches between menu and HUD. Public
 * methods pause, resume, end or reload the game, and the high score is kept in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

namespace FSS
{
public class FSSPrefabManager : MonoBehaviour 
{
	#region Private Members

	/// <summary>
	/// The single manager, set in Awake or found lazily by Instance.
	/// </summary>
	private static FSSPrefabManager _instance;
	
	/// <summary>
	/// Panel and text objects found by tag in InitPanels; each stays null if no active object
	/// carried its tag at that moment.
	/// </summary>
	private GameObject _mainMenuPanel;
	private GameObject _HUDPanel;
	private GameObject _pauseMenuPanel;
	private GameObject _gameOverPanel;
	private GameObject _mainMenuHighScoreText;
	private GameObject _inGameHighScoreText;

	private int _numKills;
	/// <summary>
	/// These references are refreshed in OnLevelWasLoaded on every non-zero scene load and are null
	/// until the first one.
	/// </summary>
	private FlightView _flightView;
	private PlayerController _playerController;
	private WeaponController _weaponController;
	private GameManager _gameManager;
	private GameUI _gameUI;
	/// <summary>
	/// Holds the same FlightView lookup as _flightView and is exposed through View.
	/// </summary>
	private FlightView _view;

#endregion

#region Static Properties

	/// <summary>
	/// Returns the manager, finding it in the scene on first use if Awake has not set it yet.
	/// </summary>
	public static FSSPrefabManager Instance
	{
		get
		{
			// Unity's bool conversion also treats a destroyed manager as false, so a destroyed
			// instance is looked up again.
			if(!_instance)
			{
				_instance = FindObjectOfType<FSSPrefabManager>();
				// With no manager in the scene, FindObjectOfType returns null and this line
				// throws.
				DontDestroyOnLoad(_instance.gameObject);
			}
			
			return _instance;
		}
	}

#endregion

#region Play Character Properties

	/// <summary>
	/// Inspector-assigned assets; the creator and HUD scripts read them through Instance, so each
	/// must be assigned before those scripts start.
	/// </summary>
	[Header("Play Character Properties")]

	public GameObject PlayerCharacter;

	public GameObject PCPrimaryAmmo;
	public GameObject PCSecondaryAmmo;
	public AudioClip PlayerFlySFX;
	public AudioClip PlayerHitSFX;

#endregion

#region Weapon Properties

	[Header("Weapon Properties")]

	public GameObject PrimaryWeaponBullet;
	public GameObject SecondaryWeaponBullet;
	public AudioClip PrimaryWeaponSound;
	public AudioClip SecondaryWeaponSound;
	public AudioClip HitSFX;
	public AudioClip DieSFX;

#endregion

#region In-Game & Menu GFX

#region In-Game GFX

	[Header("In-Game Textures")]
	public Texture2D CrossHair;
	public Texture2D TargetAim;	
	public Texture2D TargetLockedOn;
	public Sprite HUDKillsSprite;
	public Sprite HUDArmourSprite;
	public Sprite PauseButtonSprite;
	public Sprite WeaponToggle1;
	public Sprite WeaponToggle2;
	public Sprite CameraSprite;

#endregion

#region Main Menu GFX

	[Header("Main Menu Textures")]
	public Sprite PlayButtonSprite;
	public Sprite SoundToggleButton;
	public Sprite HighScoreSprite;

#endregion

#region Pause/Game Over Menu

	[Header("Pause/Game Over Menu")]
	public Sprite MainMenuButtonSprite;
	public Sprite RestartButtonSprite;

#endregion

#endregion

#region AI Properties

	[Header("AI Properties")]

	public GameObject EnemyCharacter;
	public GameObject FriendCharacter;

#endregion

#region Level Properties

	[Header("Level Properties")]

	public GameObject LevelBackdrop;
	public Material SkyboxMaterial;
	public AudioClip MenuMusic;
	public AudioClip GameMusic;

#endregion
	
	/// <summary>
	/// Publisher IDs, banner type and position passed to AdMob.createBanner in Start.
	/// </summary>
	[Header("AdMob Banner Properties")]
	
	public string AndroidPublisherID = string.Empty;
	public string iOSPublisherID = string.Empty;
	
	public AdMobBanner BannerType = AdMobBanner.SmartBanner;
	public AdMobLocation Location = AdMobLocation.TopCenter;

#region Chartboost

	/// <summary>
	/// Per-platform Chartboost credentials passed to Chartboost.init.
	/// </summary>
	[Header("Chartboost")]

	public string CBAndroidAppID;
	public string CBAndroidAppSignature;
	public string CBiOSAppID;
	public string CBiOSAppSignature;

#endregion

#region Chartboost Functionality

	/// <summary>
	/// Keeps the first manager alive across scene loads and destroys the GameObject of any later
	/// duplicate, so loading a scene that contains another manager does not leave two.
	/// </summary>
	void Awake()
	{
		if(_instance == null)
		{
			_instance = this;
			DontDestroyOnLoad(this);
		}
		else if(this != _instance) 
		{
			Destroy(gameObject);
		}

		// Initialises Chartboost with the inspector IDs and pre-caches an interstitial and the
		// more-apps page under the location "None", which ShowInterstitial uses.
		Chartboost.init(CBAndroidAppID, CBAndroidAppSignature, CBiOSAppID, CBiOSAppSignature, true);
		Chartboost.cacheInterstitial("None");
		Chartboost.cacheMoreApps("None");
	}

#endregion

#region UI Handler Methods

	/// <summary>
	/// Caches the panel and high-score text objects by tag; because tag lookup only sees active
	/// objects, this must run while they are still shown.
	/// </summary>
	void InitPanels()
	{
		// main menu panel
		_mainMenuPanel = GameObject.FindGameObjectWithTag(FSSTags.MenuPanel);
		
		// hud panel
		_HUDPanel = GameObject.FindGameObjectWithTag(FSSTags.HUDPanel);

		// pause menu panel
		_pauseMenuPanel = GameObject.FindGameObjectWithTag(FSSTags.PauseMenuPanel);
		
		// game over panel
		_gameOverPanel = GameObject.FindGameObjectWithTag(FSSTags.GameOverPanel);

		// Main Menu High Score
		_mainMenuHighScoreText = GameObject.FindGameObjectWithTag(FSSTags.MainMenuHighScoreText);

		// In Game High Score
		_inGameHighScoreText = GameObject.FindGameObjectWithTag(FSSTags.InGameHighScoreText);
	}

	void Start () 
	{
		Chartboost.init(CBAndroidAppID, CBAndroidAppSignature, CBiOSAppID, CBiOSAppSignature, true);
		Chartboost.cacheInterstitial("None");
		Chartboost.cacheMoreApps("None");
		ShowInterstitial();

		// The iOS ID is passed before the Android ID here, the reverse of the field order.
		AdMob.createBanner(iOSPublisherID, AndroidPublisherID, BannerType, Location);
		
		// init panels
		InitPanels();

		// set all gfx
		SetMainMenuGFX();
		// All tag lookups, these and the ones in InitPanels and SetHighScoreText, run before
		// DeactivateAllPanels, because FindGameObjectWithTag only finds active objects and hidden
		// children could no longer be found.
		SetInGameGFX();
		SetGameOverGFX();
		SetPauseMenuGFX();
		
		// Set high score text
		SetHighScoreText();

		// deactivate all panels
		DeactivateAllPanels();
		
		// show the main menu first
		_mainMenuPanel.SetActive(true);
		
		// set the skybox material potentially overwriting whatever was in the level
		if(SkyboxMaterial != null)
		{
			RenderSettings.skybox = SkyboxMaterial;
		}
		
		// lets start the music off in menu mode
		SetAndPlayMenuMusic();
	}
	
	/// <summary>
	/// Unity maps the Android back button to Escape, so each back or Escape press shows an
	/// interstitial.
	/// </summary>
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			ShowInterstitial();
		}
	}

	/// <summary>
	/// Each tagged object must be active and carry an Image, otherwise GetComponent is called on
	/// null and throws.
	/// </summary>
	void SetMainMenuGFX()
	{
		Image playButtonImage = GameObject.FindGameObjectWithTag(FSSTags.MainMenuPlayButton).GetComponent<Image>();
		Image soundToggleButtonImage = GameObject.FindGameObjectWithTag(FSSTags.MainMenuSoundToggle).GetComponent<Image>();
		Image highScoreImage = GameObject.FindGameObjectWithTag(FSSTags.MainMenuHighScoreImage).GetComponent<Image>();

		playButtonImage.sprite = PlayButtonSprite;
		soundToggleButtonImage.sprite = SoundToggleButton;
		highScoreImage.sprite = HighScoreSprite;
	}

	void SetPauseMenuGFX()
	{
		Image playButtonImage = GameObject.FindGameObjectWithTag(FSSTags.PauseMenuPlayBtn).GetComponent<Image>();
		Image mainMenuButtonImage = GameObject.FindGameObjectWithTag(FSSTags.PauseMenuMainMenuBtn).GetComponent<Image>();
		Image restartButtonImage = GameObject.FindGameObjectWithTag(FSSTags.PauseMenuRestartBtn).GetComponent<Image>();

		// The main-menu play sprite is reused as the pause menu's resume button.
		playButtonImage.sprite = PlayButtonSprite;
		mainMenuButtonImage.sprite = MainMenuButtonSprite;
		restartButtonImage.sprite = RestartButtonSprite;
	}

	/// <summary>
	/// The weapon toggle gets two sprites: WeaponToggle1 for its background and WeaponToggle2 for
	/// its checked mark.
	/// </summary>
	void SetInGameGFX()
	{
		Image hudKillsTexture 	= GameObject.FindGameObjectWithTag(FSSTags.HUDKillsTexture).GetComponent<Image>();
		Image hudArmourTexture 	= GameObject.FindGameObjectWithTag(FSSTags.HUDArmourTexture).GetComponent<Image>();
		Image pauseButton 		= GameObject.FindGameObjectWithTag(FSSTags.InGamePauseButton).GetComponent<Image>();
		Image weaponToggle 		= GameObject.FindGameObjectWithTag(FSSTags.WeaponToggleBackground).GetComponent<Image>();
		Image weaponToggleCheck = GameObject.FindGameObjectWithTag(FSSTags.WeaponToggleChecked).GetComponent<Image>();
		Image cameraButton 		= GameObject.FindGameObjectWithTag(FSSTags.CameraButton).GetComponent<Image>();
		
		hudKillsTexture.sprite 		= HUDKillsSprite;
		hudArmourTexture.sprite 	= HUDArmourSprite;
		pauseButton.sprite 			= PauseButtonSprite;
		cameraButton.sprite 		= CameraSprite;
		weaponToggle.sprite 		= WeaponToggle1;
		weaponToggleCheck.sprite 	= WeaponToggle2;
	}

	void SetGameOverGFX()
	{
		Image mainMenuButton 	= GameObject.FindGameObjectWithTag(FSSTags.MainMenuBtnImage).GetComponent<Image>();
		Image restartButton 	= GameObject.FindGameObjectWithTag(FSSTags.RestartBtnImage).GetComponent<Image>();
		Image inGameScoreImage 	= GameObject.FindGameObjectWithTag(FSSTags.InGameScoreImage).GetComponent<Image>();

		mainMenuButton.sprite 	= MainMenuButtonSprite;
		restartButton.sprite 	= RestartButtonSprite;
		// The game-over score image reuses the high-score sprite from the main menu.
		inGameScoreImage.sprite = HighScoreSprite;
	}

	/// <summary>
	/// Pausing the AudioListener silences all audio globally, and a second call resumes it.
	/// </summary>
	public void ToggleSound()
	{
		AudioListener.pause = !AudioListener.pause;
	}

	/// <summary>
	/// The audio check lets the manager run without an AudioSource; Play starts the newly assigned
	/// clip from its beginning.
	/// </summary>
	void SetAndPlayGameMusic()
	{
		if(audio)
		{
			audio.clip = GameMusic;
			audio.Play();
		}
	}

	void SetAndPlayMenuMusic()
	{
		if(audio)
		{
			audio.clip = MenuMusic;
			audio.Play();
		}
	}

	/// <summary>
	/// PlayerPrefs.GetInt returns 0 when no high score has been saved yet. Both text objects must
	/// have been found by InitPanels.
	/// </summary>
	void SetHighScoreText()
	{
		string eScore = PlayerPrefs.GetInt(FSSPrefs.HighScore).ToString();

		_inGameHighScoreText.GetComponent<Text>().text 	= eScore;
		_mainMenuHighScoreText.GetComponent<Text>().text 	= eScore;
	}

	/// <summary>
	/// Saves the kill count only when it beats the stored best. For example, 12 kills against a
	/// stored 9 saves 12, while 5 kills keeps 9. The text is refreshed either way.
	/// </summary>
	void UpdateHighScore()
	{
		// NumKills reads the GameManager found in OnLevelWasLoaded, so this only works after a
		// game level has loaded.
		int currentScore = Instance.NumKills;
		int currentHighScore = PlayerPrefs.GetInt(FSSPrefs.HighScore);

		if(currentScore > currentHighScore)
		{
			PlayerPrefs.SetInt(FSSPrefs.HighScore, currentScore);
		}

		SetHighScoreText();
	}

	/// <summary>
	/// Unity calls this after each scene load. Index 0 is treated as the main menu and every other
	/// index as a game level.
	/// </summary>
	void OnLevelWasLoaded (int level) 
	{
		DeactivateAllPanels();
		
		if(level == 0)
		{
			_gameUI.Mode = GameUI.GameMode.MainMenu;
			
			// Restores normal time in case the scene was left while paused, since PauseGame sets
			// the scale to 0.
			Time.timeScale = 1f;
			_mainMenuPanel.SetActive(true);
			SetHighScoreText();
			SetAndPlayMenuMusic();
		}
		else
		{
			Time.timeScale = 1f;
			
			// Objects from the previous scene are gone, so these references are re-found on every
			// game-level load. _weaponController depends on the PlayerController being found
			// first.
			_gameManager 		= FindObjectOfType<GameManager>();
			_gameUI				= FindObjectOfType<GameUI>();
			_flightView			= (FlightView)FindObjectOfType(typeof(FlightView));
			_playerController	= (PlayerController)FindObjectOfType(typeof(PlayerController));
			_weaponController 	= _playerController.GetComponent<WeaponController>();
			_view 				= (FlightView)FindObjectOfType(typeof(FlightView));

			DeactivateAllPanels();
			_HUDPanel.SetActive(true);
			SetAndPlayGameMusic();
		}
		
		if(SkyboxMaterial != null)
		{
			RenderSettings.skybox = SkyboxMaterial;
		}
	}

#endregion

#region Methods / Properties
	/// <summary>
	/// Reads the kill counter straight from the current GameManager; it throws while _gameManager
	/// is still null.
	/// </summary>
	public int NumKills
	{
		get
		{
			return _gameManager.Killed;
		}
	}

	/// <summary>
	/// Returns the player's DamageManager HP, or 0 when no PlayerController has been found or it
	/// has been destroyed.
	/// </summary>
	public int ArmourRemaining
	{
		get
		{
			int eArmour = 0;

			if(_playerController)
			{
				eArmour = _playerController.GetComponent<DamageManager>().HP;
			}

			return eArmour;
		}
	}

	/// <summary>
	/// Undoes PauseGame's time freeze and input lock, but leaves panel visibility unchanged.
	/// </summary>
	public void Resume()
	{
		_gameUI.Mode = GameUI.GameMode.MainMenu;
		Time.timeScale = 1f;

		if(_playerController)
		{
			_playerController.Active = true; // reactivate player control
		}
	}

	/// <summary>
	/// LoadGame and RestartGame both load scene index 1, and OnLevelWasLoaded then does the rest of
	/// the setup.
	/// </summary>
	public void LoadGame()
	{
		Application.LoadLevel(1);
	}
	
	public void RestartGame()
	{
		Application.LoadLevel(1);
	}
	
	public void LoadMainMenu()
	{
		// Time is reset before loading so the menu does not start frozen after a pause.
		Time.timeScale = 1f;
		_gameUI.Mode = GameUI.GameMode.MainMenu;
		Application.LoadLevel(0);
	}

	/// <summary>
	/// Shows the cached interstitial, then caches the next one and the more-apps page so a later
	/// call has an ad ready.
	/// </summary>
	public void ShowInterstitial()
	{
		Chartboost.showInterstitial("None");
		Chartboost.cacheInterstitial("None");
		Chartboost.cacheMoreApps("None");
	}

	public void OnGameOver()
	{
		ShowGameOverMenu();
	}

	public FlightView View
	{
		get
		{
			return _view;
		}
	}

	public WeaponController WeaponController
	{
		get
		{
			return _weaponController;
		}
	}

	/// <summary>
	/// Each panel is checked first, because one never found by InitPanels, or destroyed with its
	/// scene, is null here.
	/// </summary>
	void DeactivateAllPanels()
	{
		if(_HUDPanel)
			_HUDPanel.SetActive(false);
		
		if(_pauseMenuPanel)
			_pauseMenuPanel.SetActive(false);
		
		if(_gameOverPanel)
			_gameOverPanel.SetActive(false);
		
		if(_mainMenuPanel)
			_mainMenuPanel.SetActive(false);
	}
	
	/// <summary>
	/// Does nothing if the HUD is already shown; otherwise it hides every panel first so that only
	/// one is visible.
	/// </summary>
	public void ShowInGameUI()
	{	
		if(!_HUDPanel.activeSelf)
		{		
			DeactivateAllPanels();
			_HUDPanel.SetActive(true);
		}		
	}
	
	/// <summary>
	/// Guarded by the pause panel's active state, so repeated calls do nothing. It sets timeScale
	/// to 0, disables player input, unlocks the cursor and swaps to the pause panel.
	/// </summary>
	public void PauseGame()
	{
		if(!_pauseMenuPanel.activeSelf)
		{
			_gameUI.Mode = GameUI.GameMode.InGameMenu;

			if(_playerController)
			{
				_playerController.Active = false; // deactivate player control
			}
			
			Screen.lockCursor = false;
			
			Time.timeScale = 0f;
			
			DeactivateAllPanels();
			
			_pauseMenuPanel.SetActive(true);
			
		}
	}		
	
	/// <summary>
	/// The active check stops a second call from showing another ad or saving the score again.
	/// Unlike PauseGame, this leaves the time scale running.
	/// </summary>
	public void ShowGameOverMenu()
	{
		if(!_gameOverPanel.activeSelf)
		{
			ShowInterstitial();

			if(_playerController)
			{
				_playerController.Active = false;
			}
			
			Screen.lockCursor = false;
			
			DeactivateAllPanels();
			
			_gameOverPanel.SetActive(true);

			// Runs after the panel swap, so the saved best also shows on the game-over screen's
			// high-score text.
			UpdateHighScore();
		}
	}
	
	/// <summary>
	/// Shows only the main menu, and does nothing if it is already active.
	/// </summary>
	public void ShowMainMenu()
	{
		if(!_mainMenuPanel.activeSelf)
		{
			DeactivateAllPanels();
			_mainMenuPanel.SetActive(true);
		}
	}

	/// <summary>
	/// SwitchWeapon and SwitchCameras forward to controllers found on the last game-level load;
	/// before that load, both fields are null.
	/// </summary>
	public void SwitchWeapon()
	{
		_weaponController.SwitchWeapon();
	}

	public void SwitchCameras()
	{
		_flightView.SwitchCameras();
	}
#endregion
}
}
