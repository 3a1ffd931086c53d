/*
 * Three view types numbered 0 to 2, with kDecorationViewTypeCustomized as the zero default.
 */
namespace ZENTERIX
{
	public enum EDecorationViewType
	{
		kDecorationViewTypeCustomized,
		kDecorationViewTypeText,
		kDecorationViewTypeIcon
	}
}
