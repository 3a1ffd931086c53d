/*
 * Multi-PK status values numbered implicitly, from E_MultiPK_NONE = 0 to E_MultiPK_3R2W_FINISH =
 * 5.
 */
namespace ZENTERIX {
	public enum EMultiPKStatus
	{
		E_MultiPK_NONE,
		E_MultiPK_MODE,
		E_MultiPK_READY,
		E_MultiPK_ROUND_GOING,
		E_MultiPK_ROUND_FINISH,
		E_MultiPK_3R2W_FINISH
	}
}
