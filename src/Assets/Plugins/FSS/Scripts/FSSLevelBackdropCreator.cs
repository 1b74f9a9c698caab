/*
 * On start, spawns the configured level backdrop at this object's position with the prefab's
 * rotation, parented under this object.
 */
using UnityEngine;

namespace FSS
{
	public class FSSLevelBackdropCreator : MonoBehaviour 
	{
		void Start () 
		{
			InstantiateLevelBackdrop(FSSPrefabManager.Instance.LevelBackdrop);
		}
		
		public void InstantiateLevelBackdrop (GameObject levBackdrop)
		{
			GameObject instance = (GameObject)Instantiate(levBackdrop, transform.position, levBackdrop.transform.rotation);
			instance.transform.parent = this.transform;
		}
	}
}
