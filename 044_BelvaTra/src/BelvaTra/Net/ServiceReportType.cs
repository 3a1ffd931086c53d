/*
 * Internal service event codes with fixed explicit numbers from 0 to 8, usable only within this
 * assembly.
 */
namespace BelvaTra.Net
{
    enum ServiceReportType
    {
        kStartUp = 0,
        kConnectSuccess = 1,
        kConnectTimeOut = 2,
        kPipeConnectOk = 3,
        kPipeConnectTimeOut = 4,
        kPipeError = 5,
        kSendTime = 6,
        kSendResult = 7,
        kWsRecvPack = 8,
    }
}
