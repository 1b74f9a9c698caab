/*
 * On start, loads the shared death clip into this object's audio source without playing it.
 */
using UnityEngine;

namespace FSS
{
public class FSSExplosionComponentCreator : MonoBehaviour 
{
	void Start() 
	{
		SetDeathAudioClip(FSSPrefabManager.Instance.DieSFX);
	}

	void SetDeathAudioClip(AudioClip deathSound)
	{
		audio.clip = deathSound;
	}
}
}
