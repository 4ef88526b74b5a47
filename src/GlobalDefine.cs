using UnityEngine;

public class GlobalDefine {
	/// <summary>Splits the parameters in an object's name, as in "a|4|1".</summary>
	public const char Separator_Para_Array = '|';
	public const float DESIGN_WIDTH = 800;
	public const float DESIGN_HEIGHT = 480;
	public static Vector2 screenScale = new Vector2 (1, 1);

	/// <summary>The GUI was drawn for one screen size; screenScale is the screen over it.</summary>
	public static void init () {
		screenScale = new Vector2 (Screen.width / DESIGN_WIDTH, Screen.height / DESIGN_HEIGHT);
		GameData.isSmallScreen = Screen.width < DESIGN_WIDTH || Screen.height < DESIGN_HEIGHT;
	}
}
