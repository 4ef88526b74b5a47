/// <summary>
/// A BaseButton that also carries an integer sign field.
/// </summary>
public class ClickButton : BaseButton {
	public int sign;
}
