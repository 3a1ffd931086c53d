using System;
using System.Runtime.CompilerServices;
using System.Runtime;
using System.Security.Permissions;
using System.Windows.Forms;
using vc.cppcli.attributes;
using Microsoft.VisualC;

namespace SignalWrapper
{
    /// <summary>	Event guid. </summary>
    /// <param name="guid">	The unique identifier. </param>
    public delegate void EventGuid(System.String guid);
}
