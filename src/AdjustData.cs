public class AdjustData {
	// Seconds added to the clock on each resume from a checkpoint.
	public static float retryExtraTime = 5;
}
