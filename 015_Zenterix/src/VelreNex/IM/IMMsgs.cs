/*
 * Codes for the IM link in two directions, Web2 to IM and IM to Web2, each starting at 1 with no
 * zero member.
 */
using VelreNex.NORRORIA;

namespace VelreNex.IM
{
    public enum Web2ToIMMsgType
    {
        kKeFuGroupGoBack = 1,   //发送：客服群返回消息
        kKeFuGroupClose = 2,    //发送：客服群关闭消息
    }

    public enum IMToWeb2CommandType
    {
        kShowKeFuGroup = 1,     //接收：打开客户群消息
        kActiveKeFuGroup = 2,   //接收：激活或不激活消息
        kCloseKeFuGroup = 3,    //接收：关闭客户群消息
        kOpenRecharge = 4,       //接收：打开直播余额充值弹窗
    }
}
