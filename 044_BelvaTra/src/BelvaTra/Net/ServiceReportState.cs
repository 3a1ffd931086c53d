/*
 * Declares nine report states, each pinned to an explicit integer from zero to eight.
 */
namespace BelvaTra.Net
{
    enum ServiceReportState
    {
        kStartUp = 0,
        kConnectSuccess = 1,
        kConnectTimeOut = 2,
        kPipeConnectOk = 3,
        kPipeConnectTimeOut = 4,
        kPipeError = 5,
        kSendTime = 6,
        kSendResult = 7,
        kWsRecvPack = 8
    }
}
