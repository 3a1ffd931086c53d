/*
 * Packet types agreed with the server, numbered from zero in order. SharedMessage is a uint ID set
 * whose only member is zero.
 */
namespace VelreNex.AudioRoom;

public enum SecPackType              //发包类型，和服务器商定
{
	kSecPackTypeUpdateUserId = 0,       //用户登录成功状态
    kSecPackTypeAppCommonData,          //AppCommonData
    kSecPackTypeLogOut,                 //退出
    kSecDownloadRsp ,               //下载插件dll返回
    kSecPresenterVerifyUrl,         //验证端实名认证信息
}

public enum SharedMessage : uint            // 自定义消息ID
{ 
	kSharedMessage_ApplyMic		= 0x0000
};
