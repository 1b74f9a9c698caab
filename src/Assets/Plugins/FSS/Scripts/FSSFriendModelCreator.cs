/*
 * On start, spawns the configured friend model at this object's position, keeping the prefab's own
 * rotation, and parents it here.
 */
using UnityEngine;

namespace FSS
{
public class FSSFriendModelCreator : MonoBehaviour 
{
	void Start() 
	{
		InstantiateFriendChar(FSSPrefabManager.Instance.FriendCharacter);
	}
	
	public void InstantiateFriendChar (GameObject eChar)
	{
			GameObject instance = (GameObject)Instantiate(eChar, transform.position, eChar.transform.rotation);
			instance.transform.parent = this.transform;
	}
}
}
