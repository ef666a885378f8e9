/// <summary>
/// Enum with three item kinds: Ring, Mirror and Spoiler.
/// </summary>
public enum ItemType
{
	Ring, Mirror, Spoiler
};
