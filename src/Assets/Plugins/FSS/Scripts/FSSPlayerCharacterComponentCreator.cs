/*
 * Builds the player's craft on start. It spawns the player model as a child, then wires the
 * primary and secondary weapon launchers, found by scene tag, with ammo prefabs, firing sounds and
 * lock-on textures. It puts the crosshair on this object's Indicator. Finally it switches this
 * object's audio to the flight loop and gives its damage components the hit sound. Both tagged
 * weapon objects must exist and be active when Start runs.
 */
using UnityEngine;

namespace FSS
{
public class FSSPlayerCharacterComponentCreator : MonoBehaviour 
{
	void Start () 
	{
		InstantiatePlayerChar(FSSPrefabManager.Instance.PlayerCharacter);
		InstantiatePCPrimaryAmmo();
		InstantiatePCSecondaryAmmo(FSSPrefabManager.Instance.PCSecondaryAmmo);
		AssignTargetTexture(FSSPrefabManager.Instance.CrossHair, FSSPrefabManager.Instance.TargetAim, FSSPrefabManager.Instance.TargetLockedOn);
		SetPlayerFlightSound();
		SetPlayerHitSound();
	}
	
	public void InstantiatePlayerChar (GameObject playerChar)
	{
		GameObject instance = (GameObject)Instantiate(playerChar, transform.position, playerChar.transform.rotation);
		instance.transform.parent = this.transform;
	}

	public void InstantiatePCPrimaryAmmo()
	{
		// FindGameObjectWithTag returns null when no active object carries the tag, so
		// GetComponent here throws if either weapon is missing.
		WeaponLauncher primaryWeapon = GameObject.FindGameObjectWithTag(FSSTags.PCPrimaryWeapon).GetComponent<WeaponLauncher>();
		GameObject pCPrimaryAmmo = FSSPrefabManager.Instance.PCPrimaryAmmo;
		AudioClip primaryWeaponSound = FSSPrefabManager.Instance.PrimaryWeaponSound;

		WeaponLauncher secondaryWeapon = GameObject.FindGameObjectWithTag(FSSTags.PCSecondaryWeapon).GetComponent<WeaponLauncher>();
		GameObject pCSecondaryAmmo = FSSPrefabManager.Instance.PCSecondaryAmmo;
		AudioClip secondaryWeaponSound = FSSPrefabManager.Instance.SecondaryWeaponSound;
		
		primaryWeapon.Missile = pCPrimaryAmmo;
		// Only index 0 of each SoundGun array is overwritten, so each launcher needs an array with
		// at least one slot.
		primaryWeapon.SoundGun[0] = primaryWeaponSound;

		secondaryWeapon.Missile = pCSecondaryAmmo;
		secondaryWeapon.SoundGun[0] = secondaryWeaponSound;
	}

	public void InstantiatePCSecondaryAmmo(GameObject secondaryWeaponAmmo)
	{		
		WeaponLauncher secondaryWeapon = GameObject.FindGameObjectWithTag(FSSTags.PCSecondaryWeapon).GetComponent<WeaponLauncher>();
		secondaryWeapon.Missile = secondaryWeaponAmmo;
	}

	public void AssignTargetTexture(Texture2D crosshairTexture, Texture2D targetLockOnTexture, Texture2D targetLockedTexture)
	{
		GameObject sWep = GameObject.FindGameObjectWithTag(FSSTags.PCSecondaryWeapon);
		WeaponLauncher weapon = sWep.GetComponent<WeaponLauncher>();
		// The crosshair goes on the Indicator attached to this object, while both lock-on textures
		// go on the secondary launcher.
		Indicator indicator = GetComponent<Indicator>();

		indicator.Crosshair_in = crosshairTexture;
		weapon.TargetLockOnTexture = targetLockOnTexture;
		weapon.TargetLockedTexture = targetLockedTexture;
	}

	public void SetPlayerFlightSound()
	{
		// Stopping, swapping the clip and then calling Play restarts this source on the flight
		// clip from its beginning.
		audio.Stop();
		audio.clip = FSSPrefabManager.Instance.PlayerFlySFX;
		audio.Play();
	}

	public void SetPlayerHitSound()
	{
		// DamageManager and FlightOnHit must both be on this object, each with a non-empty sound
		// array, because only the first slot is replaced.
		GetComponent<DamageManager>().HitSound[0] = FSSPrefabManager.Instance.PlayerHitSFX;
		GetComponent<FlightOnHit>().SoundOnHit[0] = FSSPrefabManager.Instance.PlayerHitSFX;
	}
}
}
