/*
 * Three protocol types numbered 0 to 2, with YY_PROTOCOL as the zero default.
 */
namespace ZENTERIX
{
	public enum DeliverProtocolType
	{
		YY_PROTOCOL,
		TAF_PROTOCOL,
		JSON_PROTOCOL
	}
}
