// The start: does the host's part. It builds the game's two scenes from the FSS classes, with named blank
// placeholders for art and sound, runs frames and turns typed lines into button presses and keys.
using System;
using System.Linq;
using System.Reflection;
using FSS;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Game
{
	/// <summary>
	/// Builds the menu and runs one frame so its scripts get Start before any input; then handles
	/// each trimmed line until ReadLine gives null at the end of input.
	/// </summary>
	public static void Main()
	{
		Start();
		Engine.Frame();
		string line;
		while((line = Console.ReadLine()) != null)
		{
			Line(line.Trim());
		}
	}

	// registers both levels and builds the main menu, level 0
	public static void Start()
	{
		Engine.Levels[0] = MainMenu;
		Engine.Levels[1] = Level;
		Engine.Build(0);
	}

	// a typed line, then one frame
	public static void Line(string line)
	{
		try
		{
			switch(line)
			{
				case "show":
					Show();
					break;
				case "escape":
					// The key stays down only through the frame that ends this call, since each
					// frame clears pressed keys after Update.
					Input.Press(KeyCode.Escape);
					break;
				case "kill":
					// The menu scene has no GameManager, so this throws a NullReferenceException,
					// which the catch prints as "kill: ...".
					Object.FindObjectOfType<GameManager>().Killed++;
					break;
				case "hit":
					// Lowers HP by 10, e.g. from the starting 100 to 90.
					Object.FindObjectOfType<PlayerController>().GetComponent<DamageManager>().HP -= 10;
					break;
				default:
					// Only a public instance method with no parameters matches, so "LoadGame"
					// calls LoadGame on the shared Instance, and any other word prints as unknown.
					MethodInfo button = typeof(FSSPrefabManager).GetMethod(line, BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes);
					if(button == null)
					{
						Console.WriteLine("unknown: " + line);
					}
					else
					{
						button.Invoke(FSSPrefabManager.Instance, null);
					}
					break;
			}
		}
		catch(Exception e)
		{
			// Invoke wraps what the called method throws in a TargetInvocationException, so the
			// inner message is printed when there is one; the frame below still runs.
			Console.WriteLine(line + ": " + (e.InnerException ?? e).Message);
		}
		Engine.Frame();
	}

	static void MainMenu()
	{
		// The AudioSource comes first because AddComponent sends Awake at once, so it exists when
		// the manager is attached.
		GameObject manager = new GameObject("FSSPrefabManager");
		manager.AddComponent<AudioSource>();
		FSSPrefabManager prefabManager = manager.AddComponent<FSSPrefabManager>();
		GameObject prefabs = Child(manager, "Prefabs");
		// Objects under this inactive parent are not active in the hierarchy, so frames skip their
		// scripts, the Find calls pass them by and Show hides them.
		prefabs.SetActive(false);
		foreach(FieldInfo field in typeof(FSSPrefabManager).GetFields().Where(f => typeof(Object).IsAssignableFrom(f.FieldType)))
		{
			// Each public field of a UnityEngine.Object type gets a blank named after it: an empty
			// child under Prefabs for a GameObject, else an instance from the type's parameterless
			// constructor.
			Object asset = field.FieldType == typeof(GameObject) ? Child(prefabs, field.Name) : (Object)Activator.CreateInstance(field.FieldType);
			// GameObject blanks already carry this name; the others are built nameless.
			asset.name = field.Name;
			field.SetValue(prefabManager, asset);
		}

		GameObject canvas = Child(manager, "Canvas");
		GameObject menu = Child(canvas, "MainMenu", FSSTags.MenuPanel);
		Images(menu, FSSTags.MainMenuPlayButton, FSSTags.MainMenuSoundToggle, FSSTags.MainMenuHighScoreImage);
		Add<Text>(menu, "HighScoreText", FSSTags.MainMenuHighScoreText);

		GameObject hud = Child(canvas, "HUD", FSSTags.HUDPanel);
		// Images keeps the order of its tags, so index 0 is the kills image and 1 the armour
		// image.
		GameObject[] hudImages = Images(hud, FSSTags.HUDKillsTexture, FSSTags.HUDArmourTexture, FSSTags.InGamePauseButton, FSSTags.WeaponToggleBackground, FSSTags.WeaponToggleChecked, FSSTags.CameraButton);
		hudImages[0].AddComponent<FSSHUDSetKillsImage>();
		hudImages[1].AddComponent<FSSHUDSetArmourImage>();
		Add<Text>(hud, "KillsText").AddComponent<FSSUpdateKillsText>();
		Add<Text>(hud, "ArmourText", FSSTags.HUDArmourText).AddComponent<FSSUpdateArmourText>();

		GameObject pause = Child(canvas, "PauseMenu", FSSTags.PauseMenuPanel);
		Images(pause, FSSTags.PauseMenuPlayBtn, FSSTags.PauseMenuMainMenuBtn, FSSTags.PauseMenuRestartBtn);

		GameObject gameOver = Child(canvas, "GameOver", FSSTags.GameOverPanel);
		Images(gameOver, FSSTags.MainMenuBtnImage, FSSTags.RestartBtnImage, FSSTags.InGameScoreImage);
		Add<Text>(gameOver, "HighScoreText", FSSTags.InGameHighScoreText);
		Add<Text>(gameOver, "ScoreText").AddComponent<FSSUpdateHighScoreText>();
	}

	static void Level()
	{
		Add<GameManager>(null, "GameManager");
		Add<GameUI>(null, "GameUI");
		Add<FlightView>(null, "Camera");

		GameObject player = Add<PlayerController>(null, "Player");
		player.transform.position = new Vector3(0f, 100f, 0f);
		player.AddComponent<WeaponController>();
		player.AddComponent<DamageManager>();
		player.AddComponent<FlightOnHit>();
		player.AddComponent<Indicator>();
		player.AddComponent<AudioSource>();
		player.AddComponent<FSSPlayerCharacterComponentCreator>();
		// Two launchers under the player give SwitchWeapon two slots to cycle.
		Add<WeaponLauncher>(player, "PrimaryWeapon", FSSTags.PCPrimaryWeapon);
		Add<WeaponLauncher>(player, "SecondaryWeapon", FSSTags.PCSecondaryWeapon);

		Add<FSSEnemyModelCreator>(null, "Enemy");
		Add<FSSGetEnemyFlySound>(null, "EnemyFlySound").AddComponent<AudioSource>();
		Add<FSSFriendModelCreator>(null, "Friend");
		Add<FSSGetFriendFlySound>(null, "FriendFlySound").AddComponent<AudioSource>();
		Add<WeaponLauncher>(Add<FSSFriendAIComponentCreator>(null, "FriendAI"), "MiniGun");
		Add<FSSLevelBackdropCreator>(null, "Backdrop");
		Add<FSSDeadEnemyComponentCreator>(null, "DeadEnemy").AddComponent<AudioSource>();
		Add<FSSDeadFriendComponentCreator>(null, "DeadFriend").AddComponent<AudioSource>();
		Add<FSSExplosionComponentCreator>(null, "Explosion").AddComponent<AudioSource>();
	}

	// a new object under parent (none: a root)
	static GameObject Child(GameObject parent, string name, string tag = null)
	{
		// A null tag marks an untagged object, which Show prints without brackets.
		GameObject g = new GameObject(name) { tag = tag };
		if(parent != null)
		{
			g.transform.parent = parent.transform;
		}
		return g;
	}

	static GameObject Add<T>(GameObject parent, string name, string tag = null) where T : Component, new()
	{
		GameObject g = Child(parent, name, tag);
		g.AddComponent<T>();
		return g;
	}

	static GameObject[] Images(GameObject panel, params string[] tags)
	{
		return tags.Select(tag => Add<Image>(panel, tag, tag)).ToArray();
	}

	// prints the live scene: each active object under its parent, its components' public fields, and the engine's globals
	static void Show()
	{
		foreach(GameObject root in Engine.Roots)
		{
			Show(root.transform, "");
		}
		Console.WriteLine("timeScale=" + Time.timeScale + " AudioListener.pause=" + AudioListener.pause + " skybox=" + Value(RenderSettings.skybox)
			+ " lockCursor=" + Screen.lockCursor + " highScore=" + PlayerPrefs.GetInt(FSSPrefs.HighScore));
	}

	static void Show(Transform t, string indent)
	{
		// An inactive object is skipped with its whole subtree.
		if(!t.gameObject.activeSelf)
		{
			return;
		}
		Console.WriteLine(indent + t.gameObject.name + (t.gameObject.tag == null ? "" : " [" + t.gameObject.tag + "]"));
		foreach(Component c in t.gameObject.GetComponents<Component>().Where(c => c != t))
		{
			Console.WriteLine(indent + "  - " + c.GetType().Name + string.Concat(c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => " " + f.Name + "=" + Value(f.GetValue(c)))));
		}
		foreach(Transform child in t)
		{
			Show(child, indent + "    ");
		}
	}

	static string Value(object v)
	{
		if(v is Array a)
		{
			return "[" + string.Join(",", a.Cast<object>().Select(Value)) + "]";
		}
		// A destroyed Object is false under its implicit bool, so it prints as null like a missing
		// one; other values print by ToString.
		return v is Object o ? (o ? o.name : "null") : v?.ToString() ?? "null";
	}
}
