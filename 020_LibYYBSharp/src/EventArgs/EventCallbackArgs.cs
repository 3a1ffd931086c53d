/*
 * Event payloads that carry either the JSON text from a native callback or a caught exception
 * tagged with the name of the member that reported it.
 */
using System.Runtime.CompilerServices;

namespace LibYYBSharp.EventArgs;

public class EventCallbackArgs : System.EventArgs
{
    public EventCallbackArgs(string jsonData)
    {
        JsonData = jsonData;
    }

    public string JsonData { get; }
}

public class ExceptionArgs : System.EventArgs
{
    /// <summary>
    /// If funcName is left out, CallerMemberName fills it with the calling member's name, so
    /// callers pass only the exception.
    /// </summary>
    public ExceptionArgs(Exception exception, [CallerMemberName] string funcName = null!)
    {
        FuncName     = funcName;
        YYBException = exception;
    }

    public Exception YYBException { get; }

    public string FuncName { get; }
}
