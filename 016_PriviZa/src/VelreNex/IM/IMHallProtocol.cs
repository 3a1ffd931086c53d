/*
 * Commands sent to the web side and messages back; both enums start at 1, so 0 names no member.
 */
namespace VelreNex.IM {
    public enum IMToWeb2CommandType
    {
        // 命令定义
        kShowKeFuGroup = 1, // 展示客服群聊页面头bar
        kActiveKeFuGroup, // 激活客服群聊页面，用于IM主动跳转客服群聊tab时
        kCloseKeFuGroup, // 关闭客服群聊页面tab
        kOpenRecharge, //打开充值弹窗
    }

    public enum Web2ToIMMsgType
    {
        kKeFuGroupGoBack = 1, // 在客服群聊页面头bar点击返回按钮弹消息
        kKeFuGroupClose, // 在客服群聊页面头bar点击关闭按钮弹消息
    }
}
