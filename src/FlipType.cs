/// <summary>
/// Flip kinds a flip mission can require; the Game scene uses One.
/// </summary>
public enum FlipType
{
	One,
	Two,
	Three
}
