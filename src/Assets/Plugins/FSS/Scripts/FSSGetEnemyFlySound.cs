/*
 * On start, swaps this object's audio clip for the shared flight sound and restarts playback.
 */
using UnityEngine;

namespace FSS
{
	public class FSSGetEnemyFlySound : MonoBehaviour 
	{
		void Start () 
		{
			audio.Stop();
			audio.clip = FSSPrefabManager.Instance.PlayerFlySFX;
			audio.Play();
		}
		
	}
}
