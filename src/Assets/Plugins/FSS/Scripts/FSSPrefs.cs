/*
 * Holds the PlayerPrefs key under which the high score is stored.
 */
using UnityEngine;

namespace FSS
{
public static class FSSPrefs
{
	public const string HighScore = "dolphinsvssharks.HighScore";
}
}
