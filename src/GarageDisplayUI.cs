/*
 * Holds the garage screen's link back to the main UI.
 */
using UnityEngine;

public class GarageDisplayUI : MonoBehaviour {
	public MainUI mainUI;
}
