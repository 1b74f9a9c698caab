/*
 * Each frame, shows the current kill count in this Text, assigning it only when the string has
 * changed.
 */
using UnityEngine;
using UnityEngine.UI;

namespace FSS
{
public class FSSUpdateHighScoreText : MonoBehaviour 
{
	void Update () 
	{
		string currentVal 	= FSSPrefabManager.Instance.NumKills.ToString();
		Text t 				= GetComponent<Text>();

		if(t.text != currentVal)
		{
			t.text = currentVal;
		}
	}

}
}
