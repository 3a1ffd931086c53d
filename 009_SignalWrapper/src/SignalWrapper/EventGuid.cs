using System;
using System.Runtime.CompilerServices;
using System.Runtime;
using System.Security.Permissions;
using System.Windows.Forms;

namespace SignalWrapper
{
    /// <summary>	Event guid. </summary>
    /// <param name="guid">	The unique identifier. </param>
    public delegate void EventGuid(System.String guid);
}
