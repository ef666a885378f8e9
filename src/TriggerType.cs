/// <summary>
/// Enum with two trigger sides: Front and Back.
/// </summary>
public enum TriggerType
{
	Front, Back
};
