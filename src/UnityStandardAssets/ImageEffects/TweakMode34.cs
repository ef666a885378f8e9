/*
 * Image-effects enum with two modes: Basic and Complex.
 */
namespace UnityStandardAssets.ImageEffects
{
	public enum TweakMode34
	{
		Basic,
		Complex
	}
}
