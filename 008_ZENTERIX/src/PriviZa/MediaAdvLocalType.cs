/*
 * Values start at 1, so a default-initialized field holds an unnamed 0.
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
