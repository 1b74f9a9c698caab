/*
 * Each frame, writes the player's remaining armour into this object's Text, showing 0 when no
 * player is found.
 */
using UnityEngine;
using UnityEngine.UI;

namespace FSS
{
public class FSSUpdateArmourText : MonoBehaviour 
{	
	void Start () 
	{
	
	}
	
	void Update () 
	{
		GetComponent<Text>().text = FSSPrefabManager.Instance.ArmourRemaining.ToString();
	}
	
}
}
