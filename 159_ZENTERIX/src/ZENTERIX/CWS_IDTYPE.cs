/*
 * Identifier kinds numbered 0 to 3, so IDT_TCID is the default.
 */
namespace ZENTERIX
{
	public enum CWS_IDTYPE
	{
		IDT_TCID,
		IDT_SCID,
		IDT_UID,
		IDT_BJGH
	}
}
