/// <summary>
/// A BrakeTrigger whose constructor changes the hint to "handle".
/// </summary>
public class HandleTrigger : BrakeTrigger {
	public HandleTrigger () {
		hint = "handle";
	}
}
