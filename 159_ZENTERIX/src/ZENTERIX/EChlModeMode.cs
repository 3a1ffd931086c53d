/*
 * Three mode values numbered 0 to 2, with EZiYouMode as the zero default.
 */
namespace ZENTERIX
{
	public enum EChlModeMode
	{
		EZiYouMode,
		EZhuXiMode,
		EMaiXuMode
	}
}
