/*
 * Kinds of local media advertisement; numbering starts at 1, so the default value 0 matches no
 * member.
 */
namespace Zenterix.ChatView.ViewModel {
    public enum MediaAdvLocalType {
        Normal = 1,     //本地滚动广告
        QR_Scan = 2,    //二维码广告（自动轮询）
        QR_ClickScan = 3, //二维码广告（点击显示）
    }
}
