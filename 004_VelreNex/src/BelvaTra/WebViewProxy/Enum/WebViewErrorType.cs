/*
 * Integer codes naming kinds of web view failure, with zero reserved for Unknown.
 */
using System;

namespace BelvaTra.WebViewProxy.Enum
{
    public enum WebViewErrorType
    {
        Unknown = 0,
        LaunchProcessFailure = 1,
        CreateWindowFailure = 2,
        ProcessCrashed = 3,
        GuiFailure = 4
    }
}
