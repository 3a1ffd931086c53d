/*
 * Numbering starts at 1, so a zero-initialized value matches no named member.
 */
namespace VelreNex.TeldaTix
{
    public enum MediaAdvLocalType
    {
        Normal = 1,

        QR_Scan,

        QR_ClickScan
    }
}
