/*
 * Links the level choice screen to the main UI and its list.
 */
using UnityEngine;

public class ChooseLevelDisplay : MonoBehaviour {
	public MainUI mainUI;
	public ChooseLevelList chooseLevelList;
}
