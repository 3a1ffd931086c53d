using Wup;

namespace VelreNex.AudioRoom
{

    ///---------------------------------------
    /// 所有通知分类
    ///
    public enum SecPackType : int
    {
        // 应用Audio 向主程序 发送APP id 获取虎牙账号【应用UID || 游客UID】
        kSecPackTypeUpdateUserId,		// uid to common body

        // 应用Audio 向主程序 发送 SDK运行必带参数（HyPayClient 基本字段）
        kSecPackTypeAppCommonData,		// common body

        // 退出登录回调
        kSecPackTypeLogOut,		// common body

        //主进程向Audio转发Download req
        kSecDownloadRsp,

        //audiotoolx校验请求
        kSecPresenterVerifyUrl,
    };


    /// komtoolx sdk -> 主程序 共享数据
    public enum SharedMessage : uint
    {
        ///---------------------------------------kSharedMessage_ApplyMic
        /// Attribute: [KEY] void *
        ///          [VALUE] Wup::JceStruct
        ///          ComMsg::Message
        /// 主程序/应用 -> SDK
        // 申请连麦信息
        kSharedMessage_ApplyMic = 0x00
    };
}
