/// <summary>
/// Enum with two flare kinds: Negative and Positive.
/// </summary>
public enum FlareType
{
	Negative, Positive
};
