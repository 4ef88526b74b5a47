/// <summary>
/// A BrakeTrigger whose hint is "titl" rather than "brake".
/// </summary>
public class TitlTrigger : BrakeTrigger {
	public TitlTrigger () {
		hint = "titl";
	}
}
