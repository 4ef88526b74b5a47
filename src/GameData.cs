public class GameData {
	public static bool isInSea;
	public static bool isFail;
	public static bool isOver;
	public static bool isSmallScreen;
	public static bool isAllScreen;
	public static int bigMapIndex;
	public static int smallMapIndex;
	public static int motorIndex;
	public static bool isGravity;
	// 0: no checkpoint; otherwise the 1-based checkpoint a resume starts from.
	public static int checkPointIndex;
	// How many rolling barrels, lifts and fans sound at once; their shared sound stops at 0.
	public static int rollCount;
	public static int liftCount;
	public static int fanCount;
}
