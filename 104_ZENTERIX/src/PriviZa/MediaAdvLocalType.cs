/*
 * Media ad jump modes numbered from 1, so a default 0 value matches no member.
 */
namespace PriviZa
{
    public enum MediaAdvLocalType
    {
        Normal = 1, //默认跳转，navigate
        QR_Scan = 2, //二维码扫码跳转，一进入直播间就跳转微微卡
        QR_ClickScan = 3, //二维码扫码跳转，先点击后跳转微微卡
    }
}
