/*
 * Three values: EMULDT_NONE is 0, EMULDT_BYUIDS is 1 and EMULDT_BYSID is 2.
 */
namespace ZENTERIX
{
	public enum EMUploadLogDeliverType
	{
		EMULDT_NONE,
		EMULDT_BYUIDS,
		EMULDT_BYSID
	}
}
