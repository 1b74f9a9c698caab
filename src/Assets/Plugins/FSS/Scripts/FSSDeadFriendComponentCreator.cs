/*
 * On start, spawns the configured friend model as a child at this object's position and loads the
 * shared death clip into its audio source, without playing it.
 */
using UnityEngine;

namespace FSS
{
public class FSSDeadFriendComponentCreator : MonoBehaviour 
{
	void Start() 
	{
		InstantiateDeadFriendChar	(FSSPrefabManager.Instance.FriendCharacter);
		SetDeathAudioClip			(FSSPrefabManager.Instance.DieSFX);
	}
	
	void InstantiateDeadFriendChar(GameObject eChar)
	{
		GameObject instance = (GameObject)Instantiate(eChar, transform.position, eChar.transform.rotation);
		instance.transform.parent = this.transform;
	}
	
	void SetDeathAudioClip(AudioClip deathSound)
	{
		audio.clip = deathSound;
	}
}
}
