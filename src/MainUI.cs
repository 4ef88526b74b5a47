/*
 * Holds the main menu's audio and which of its five states it is in.
 */
using UnityEngine;

public class MainUI : MonoBehaviour {
	public enum STATE { main, bounds, setting, exit, tips }

	public Audio myAudio;
	public STATE state = STATE.main;
}
