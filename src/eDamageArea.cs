/// <summary>
/// Damage positions run LeftEnd through RightEnd (1 to 5), followed by Max (6) and then Random (7).
/// </summary>
public enum eDamageArea
{
	None,
	LeftEnd,
	Left,
	Center,
	Right,
	RightEnd,
	Max,
	Random
}
