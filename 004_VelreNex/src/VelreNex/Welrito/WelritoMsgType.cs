namespace VelreNex.Welrito
{
/// <summary>
/// WelritoMsgType
/// </summary>
public enum WelritoMsgType :int 
{
    /// <summary>
    /// Unknown = 0
    /// 未知
    /// </summary>
    Unknown = 0, 
    /// <summary>
    /// WelritoEvent = 1
    /// 新建窗口通知
    /// </summary>
    WelritoEvent = 1, 
    /// <summary>
    /// WelritoEventWithParam = 2
    /// eg.新建窗口通知 创建窗口
    /// </summary>
    WelritoEventWithParam = 2, 
}


}
