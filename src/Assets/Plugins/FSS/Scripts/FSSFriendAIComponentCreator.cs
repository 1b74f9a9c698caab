/*
 * Sets up a friendly AI craft on start: it finds a child weapon launcher, spawns the friend model
 * as a child, then gives that launcher the primary weapon's sound and projectile prefab.
 */
using UnityEngine;

namespace FSS
{
public class FSSFriendAIComponentCreator : MonoBehaviour 
{
	private WeaponLauncher _miniGun;

	void Start() 
	{
		// This lookup must come before both Assign calls, which dereference the field; with no
		// launcher in the children it stays null.
		_miniGun = transform.GetComponentInChildren<WeaponLauncher>();
		InstantiateFriendChar(FSSPrefabManager.Instance.FriendCharacter);
		AssignPrimaryWeaponSound();
		AssignPrimaryWeaponPrefab();

	}
	
	void InstantiateFriendChar (GameObject eChar)
	{
		GameObject instance = (GameObject)Instantiate(eChar, transform.position, eChar.transform.rotation);
		instance.transform.parent = this.transform;
	}

	void AssignPrimaryWeaponSound()
	{
		// Only slot 0 is replaced, so the launcher's SoundGun array needs at least one element.
		_miniGun.SoundGun[0] = FSSPrefabManager.Instance.PrimaryWeaponSound;
	}

	void AssignPrimaryWeaponPrefab()
	{
		_miniGun.Missile = FSSPrefabManager.Instance.PrimaryWeaponBullet;
	}
}
}
