/*
 * Proof kinds numbered 1 to 4: picture, video, audio and text.
 */
namespace ZENTERIX
{
	public enum AuditProofTypeEnum
	{
		APTE_PIC = 1,
		APTE_VIDEO,
		APTE_AUDIO,
		APTE_TEXT
	}
}
