/// <summary>
/// Holds a static flag, on by default, saying particle systems are present.
/// </summary>
public class DebugGame {
	public static bool isParticleSystemHave = true;
}
