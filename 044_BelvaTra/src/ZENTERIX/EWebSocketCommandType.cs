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
        EWSCmdS2C_MsgPushReq = 4
    }
}
