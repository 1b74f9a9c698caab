/*
 * On start, spawns the configured enemy model at this object's position, keeping the prefab's own
 * rotation, and parents it here.
 */
using UnityEngine;

namespace FSS
{
public class FSSEnemyModelCreator : MonoBehaviour 
{
	void Start() 
	{
		InstantiateEnemyChar(FSSPrefabManager.Instance.EnemyCharacter);
	}
	
	public void InstantiateEnemyChar (GameObject eChar)
	{
			GameObject instance = (GameObject)Instantiate(eChar, transform.position, eChar.transform.rotation);
			instance.transform.parent = this.transform;
	}
}
}
