/*
 * String constants for applet launch states, plus the exception raised when a native API entry
 * point is unavailable.
 */
using System.Text.Json.Serialization;

namespace LibYYBSharp.Models;

public class AppletLaunchStatusStr
{
    public const string BeginLaunch    = "BeginLaunch";
    public const string CompleteLaunch = "CompleteLaunch";
    public const string LaunchError    = "LaunchError";
}

public class LoadApiFailException : System.Exception
{
    /// <summary>
    /// For example, funcName "LaunchApp" gives the message "Api LaunchApp load failed".
    /// </summary>
    public LoadApiFailException(string funcName) : base("Api " + funcName + " load failed")
    {
    }
}
