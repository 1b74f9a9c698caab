/*
 * On start, shows the configured armour sprite in this object's UI Image.
 */
using UnityEngine;
using UnityEngine.UI;

namespace FSS
{
public class FSSHUDSetArmourImage : MonoBehaviour 
{
	void Start () 
	{
		Image img = GetComponent<Image>();
		img.sprite = FSSPrefabManager.Instance.HUDArmourSprite;
	}
}
}
