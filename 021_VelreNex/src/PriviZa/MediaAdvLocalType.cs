/*
 * Codes Normal as 1, QR_Scan as 2 and QR_ClickScan as 3.
 */
namespace PriviZa
{
    public enum MediaAdvLocalType
    {
        Normal = 1,

        QR_Scan = 2,

        QR_ClickScan = 3,
    }
}
