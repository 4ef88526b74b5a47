/*
 * init loads the coin and star counts and the music, sounds and addFree settings from PlayerPrefs,
 * where each flag is stored as 1 or 0. Missing keys give 0 for the counts, music and sounds on,
 * and addFree off. saveCoin and setAddFree write their value and save at once; stars, music and
 * sounds are only read here.
 */
using UnityEngine;

/// <summary>
/// The saved coins, stars and settings, kept in PlayerPrefs.
/// </summary>
public class FileData {
	public static int coinCount;
	public static int starCount;
	public static bool music = true;
	public static bool sounds = true;
	public static bool isAddFree;

	public static void init () {
		coinCount = PlayerPrefs.GetInt ("coinCount", 0);
		starCount = PlayerPrefs.GetInt ("starCount", 0);
		music = PlayerPrefs.GetInt ("music", 1) == 1;
		sounds = PlayerPrefs.GetInt ("sounds", 1) == 1;
		isAddFree = PlayerPrefs.GetInt ("addFree", 0) == 1;
	}

	public static void saveCoin () {
		PlayerPrefs.SetInt ("coinCount", coinCount);
		PlayerPrefs.Save ();
	}

	public static void setAddFree () {
		isAddFree = true;
		PlayerPrefs.SetInt ("addFree", 1);
		PlayerPrefs.Save ();
	}
}
