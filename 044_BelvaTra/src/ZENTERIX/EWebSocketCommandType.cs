namespace ZENTERIX
{
    /// <summary>
    /// The iCmdType of a WebSocketCommand that NetService sends or reads. The code names no numbers
    /// for these commands; these are this client's own.
    /// </summary>
    public enum EWebSocketCommandType
    {
        EWSCmdC2S_WSLaunchReq = 1,
        EWSCmdC2S_RegisterGroupReq = 2,
        EWSCmdC2S_UnRegisterGroupReq = 3,
        EWSCmdS2C_MsgPushReq = 4,
        EWSCmdC2S_VerifyZenterixTokenReq = 5,
        // The pushes 100's horse race registers as signals, under the URIs 181's banner takes them by.
        EWSCmdS_VipEnterBanner_Notice = 6110,
        EWSCmdS_NewNobleNotice_Notice = 1001,
        EWSCmdS_ActPresenterInfo_notice = 1020001,
        EWSCmdS_TreasureResultBroadcast_Notify = 6602,
        EWSCmdS_SendItemNotify_Notify = 6507,
        EWSCmdS_NewsTicker_Notice = 6290,
        EWSCmdS_NewNobleLevelNotice_Notice = 1006
    }
}
