/*
 * Declares constant strings: an executable file name, a mutex name, a pipe name and a set of
 * message-type names. Each message constant's value equals its own identifier, so any string
 * compared against them reads the same as the code.
 */
namespace Zenterix.GameAcceleratorProxy.Ipc;

internal class IpcProtocol
{
    public const string ExeName = "Zenterix.GameAccelerator.exe";
    /// <summary>
    /// Both names end in fixed GUID suffixes. Every process that opens this mutex or pipe must use
    /// these exact strings to reach the same object.
    /// </summary>
    public const string MutexName = "GameAccelerator_Mutex_26173094-56f1-4dbe-8b2a-9bd175c454c6";
    public const string PipeName  = "GameAccelerator_Pipe_1f322b25-6ebf-4ef0-ab66-c59ec33b246e";
    
    //ProcessCommunicateType
    public const string ToLogin = "ToLogin"; //和挂proxy的进程通信proxy打开登录页

    public const string NotifyLogin  = "NotifyLogin"; //和挂proxy的进程通信proxy进入登录状态
    public const string NotifyLogout = "NotifyLogout"; //和挂proxy的进程通信proxy进入登出状态
    public const string NotifyShow   = "NotifyShow"; //和挂proxy的进程通信proxy显示加速窗口
    public const string NotifyUnderBelowDaldeVio = "NotifyUnderBelowDaldeVio"; //和挂proxy的进程通信proxy判断挂的进程是否是daldeVio入库

    public const string ForwardTelmeTo = "ForwardTelmeTo"; //和挂proxy的进程发来daldeVio命令

    public const string GetWebViewUrl          = "GetWebViewUrl"; //挂proxy的进程通知查看代理是否获取到了code
    public const string GetWebViewUrlResult    = "GetWebViewUrlResult";

    //通知是否有进程正在加速
    public const string NotifyIsAccelerating = "NotifyIsAccelerating";

    // daldeVio 前置加速窗口
    public const string ForegroundAccelerateWindow = "ForegroundAccelerateWindow";

    public const string RestartAccelerate = "RestartAccelerate";

    //打开实名认证页面 
    public const string OpenGetRealNameUrl = "OpenGetRealNameUrl";
    
    //打开实名认证页面返回结果
    public const string OpenGetRealNameUrlResult = "OpenGetRealNameUrlResult";
}
