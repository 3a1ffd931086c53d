/*
 * Message codes for the chat room: a shared-message kind on a UInt32 base, and secondary pack
 * types for user id, common data, logout, download info and a verify URL.
 */
using System;
using VelreNex.NORRORIA;
using VelreNex.WelriVo;
using VelreNex.Welrito;

/*
  * 如需更新dll包,打开VelreNex项目,修改MsgType.cs代码,不要改变消息类型顺序并生成模块打包dll,将新的dll拷贝到 HYPIPE目录下的bin目录中,
  * 同时也需要更新C#、CEF的协议解析代码
*/

namespace VelreNex.AudioRoom
{
    /// <summary>
    /// 聊天室通讯消息类型
    /// </summary>
    public enum SharedMessage : UInt32
    {
        kSharedMessage_ApplyMic = 0, //申请上下麦消息
    }

    public enum SecPackType
    {
        kSecPackTypeUpdateUserId          = 0,
        kSecPackTypeAppCommonData         = 1,
        kSecPackTypeLogOut                = 2, //登出

        kSecDownloadRsp                   = 3, //渠道包静默下载信息
        kSecPresenterVerifyUrl            = 4, //生成hedgehod校验fail_url
    }
}
