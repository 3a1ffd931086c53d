/*
 * Integer codes for real-time signal messages; keep existing numbers unchanged when adding new
 * kinds.
 */
namespace VelreNex.Applet
{
    /// <summary>
    /// 实时消息类型
    /// </summary>
    public enum NetSignalMsgType
    {
        Unknown                 = 0,
        RegisterSignal          = 1,
        UnRegisterSignal        = 2,
        WSGlobalRegister        = 3,
        WSGlobalGroupsRegister  = 4,
        OnSignalled             = 5,
    }
}
