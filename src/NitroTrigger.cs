/// <summary>
/// A BrakeTrigger that shows the "nitro" hint instead of "brake".
/// </summary>
public class NitroTrigger : BrakeTrigger {
	public NitroTrigger () {
		hint = "nitro";
	}
}
