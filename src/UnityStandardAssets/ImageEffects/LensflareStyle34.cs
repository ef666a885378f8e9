/*
 * Image-effects enum with three styles: Ghosting, Anamorphic and Combined.
 */
namespace UnityStandardAssets.ImageEffects
{
	public enum LensflareStyle34
	{
		Ghosting,
		Anamorphic,
		Combined
	}
}
