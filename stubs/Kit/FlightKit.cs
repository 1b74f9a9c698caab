// Small replacement of the flight kit's scripts (not the kit's code), with only the members the FSS scripts use.
// It compiles with the FSS scripts into one assembly, as Unity builds a project's scripts.
using System;
using UnityEngine;

public class WeaponLauncher : MonoBehaviour
{
	public GameObject Missile;
	public AudioClip[] SoundGun = new AudioClip[1];
	public Texture2D TargetLockOnTexture;
	public Texture2D TargetLockedTexture;
}

public class Indicator : MonoBehaviour
{
	public Texture2D Crosshair_in;
}

public class DamageManager : MonoBehaviour
{
	public int HP = 100;
	public AudioClip[] HitSound = new AudioClip[1];
}

public class FlightOnHit : MonoBehaviour
{
	public AudioClip[] SoundOnHit = new AudioClip[1];
}

public class PlayerController : MonoBehaviour
{
	public bool Active = true;
}

public class GameManager : MonoBehaviour
{
	public int Killed;
}

public class GameUI : MonoBehaviour
{
	public enum GameMode
	{
		MainMenu,
		InGameMenu
	}

	public GameMode Mode;
}

public class WeaponController : MonoBehaviour
{
	public int CurrentWeapon;

	public void SwitchWeapon()
	{
		CurrentWeapon = (CurrentWeapon + 1) % GetComponentsInChildren<WeaponLauncher>().Length;
	}
}

public class FlightView : MonoBehaviour
{
	public NavMode Mode;

	public void SwitchCameras()
	{
		Mode = (NavMode)(((int)Mode + 1) % Enum.GetValues(typeof(NavMode)).Length);
	}
}
