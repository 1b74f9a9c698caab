/*
 * On start, spawns the configured enemy model as a child at this object's position and loads the
 * shared death clip into its audio source, without playing it.
 */
using UnityEngine;

namespace FSS
{
public class FSSDeadEnemyComponentCreator : MonoBehaviour 
{
	void Start() 
	{
		InstantiateDeadEnemyChar(FSSPrefabManager.Instance.EnemyCharacter);
		SetDeathAudioClip(FSSPrefabManager.Instance.DieSFX);
	}

	void InstantiateDeadEnemyChar(GameObject eChar)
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
