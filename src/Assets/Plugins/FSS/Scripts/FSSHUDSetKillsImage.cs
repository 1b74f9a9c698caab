/*
 * On start, shows the configured kills sprite in this object's UI Image.
 */
using UnityEngine;
using UnityEngine.UI;

namespace FSS
{
public class FSSHUDSetKillsImage : MonoBehaviour 
{
	void Start () 
	{
		Image img = GetComponent<Image>();
		img.sprite = FSSPrefabManager.Instance.HUDKillsSprite;
	}
}
}
