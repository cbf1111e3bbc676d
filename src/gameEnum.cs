/*
 * PlayerPrefs key strings, each equal to its constant's name: the score, level unlocking, and
 * three unlock flags each for aircraft tiers 3, 4 and 5.
 */
using UnityEngine;

// PlayerPrefs keys
public class gameEnum {
	public const string Score = "Score";
	public const string LevelsUnlocked = "LevelsUnlocked";
	
	public const string flight31unlocked = "flight31unlocked";
	public const string flight32unlocked = "flight32unlocked";
	public const string flight33unlocked = "flight33unlocked";
	
	public const string flight41unlocked = "flight41unlocked";
	public const string flight42unlocked = "flight42unlocked";
	public const string flight43unlocked = "flight43unlocked";
	
	public const string flight51unlocked = "flight51unlocked";
	public const string flight52unlocked = "flight52unlocked";
	public const string flight53unlocked = "flight53unlocked";
}
