namespace VelreNex.Applet
{
/// <summary>
/// NetSignalMsgType
/// </summary>
public enum NetSignalMsgType :int 
{
    /// <summary>
    /// Unknown = 0
    /// </summary>
    Unknown = 0, 
    /// <summary>
    /// RegisterSignal = 1
    /// </summary>
    RegisterSignal = 1, 
    /// <summary>
    /// UnRegisterSignal = 2
    /// </summary>
    UnRegisterSignal = 2, 
    /// <summary>
    /// WSGlobalRegister = 3
    /// </summary>
    WSGlobalRegister = 3, 
    /// <summary>
    /// OnSignalled = 4
    /// </summary>
    OnSignalled = 4, 
}


}
