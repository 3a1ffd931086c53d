/*
 * Report item codes numbered explicitly from 0 to 13, so each keeps its number even if members are
 * reordered or inserted.
 */
namespace BelvaTra.Report
{
    public enum ReportItemFunction
    {
        kGiftSendTime = 0,
        kGiftSendResult = 1,
        kGetLivingInfoTime = 2,
        kGetLivingInfoResult = 3,
        kUpdateResult = 4,
        kClientStartUp = 5,
        kClientException = 6,
        kClientLogin = 7,
        kFeedBack = 8,
        kModuleExcptionBroken = 9,
        kAnchorUpdateResult = 10,
        kEntryRoomToViewVideo = 11,
        kHomePageViewVideo = 12,
        kPCDNDownloadResult = 13,
    }
}
