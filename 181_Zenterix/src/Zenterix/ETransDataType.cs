/*
 * Transfer data type ids: 1000109 to 1000114 are consecutive presenter kinds, then
 * kSecGameSendDataType jumps to 1000120.
 */
namespace ZENTERIX
{
    public enum ETransDataType
    {
        kSecPresenterTurnBackGroundType = 1000109,
        kSecPresenterTurnForeGroundType = 1000110,
        kSecPresenterLOLRealTimeDataType = 1000111,
        kSecPresenterSongRealTimeDataType = 1000112,
        kSecPresenterProcessRealTimeDataType = 1000113,
        kSecPresenterVirtualIdolDataType = 1000114,
        kSecGameSendDataType = 1000120,
    }
}
