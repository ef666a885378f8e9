/// <summary>
/// Enum with two input kinds: Keyboard and Mobile.
/// </summary>
public enum InputType
{
	Keyboard, Mobile
};
