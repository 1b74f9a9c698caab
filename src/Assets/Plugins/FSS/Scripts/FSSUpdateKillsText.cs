/*
 * Each frame, writes the current kill count into this object's Text.
 */
using UnityEngine;
using UnityEngine.UI;

namespace FSS
{
public class FSSUpdateKillsText : MonoBehaviour 
{
	void Update () 
	{
		GetComponent<Text>().text = FSSPrefabManager.Instance.NumKills.ToString();
	}

}
}
