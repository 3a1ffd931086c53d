using System;
using System.Runtime.CompilerServices;
using System.Runtime;
using System.Security.Permissions;
using System.Windows.Forms;

namespace SignalWrapper
{
    /// <summary>	Event mars log message. </summary>
    /// <param name="msg">	The message. </param>
    public delegate void EventMarsLogMsg(System.String msg);
}
