using System;
using System.Runtime.CompilerServices;
using System.Runtime;
using System.Security.Permissions;
using System.Windows.Forms;
using vc.cppcli.attributes;
using Microsoft.VisualC;

namespace SignalWrapper
{
    /// <summary>	Event mars log message. </summary>
    /// <param name="msg">	The message. </param>
    public delegate void EventMarsLogMsg(System.String msg);
}
