/*
 * Declares an enum whose members are distinct powers of two, so they can be combined bitwise.
 */
namespace ZENTERIX
{
    using System.Xml.Serialization;
	using Zenterix;

	public enum SendItemPayPloy
	{
		PAYPLOY_FLAG = 1,
		PAYPLOY_FREEITEM = 2,
		PAYPLOY_WHITEBEAN = 4,
		PAYPLOY_GREENBEAN = 8,
		PAYPLOY_GOLDTICKET = 16,
		PAYPLOY_MIBI = 32,
		PAYPLOY_VBI = 64
	}
}
