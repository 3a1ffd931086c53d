/*
 * Three show modes numbered 0 to 2, with kMessageShowModeDefault as the zero value.
 */
namespace ZENTERIX
{
	public enum EMessageShowMode
	{
		kMessageShowModeDefault,
		kMessageShowModePubScreenOnly,
		kMessageShowModeBulletScreenOnly
	}
}
