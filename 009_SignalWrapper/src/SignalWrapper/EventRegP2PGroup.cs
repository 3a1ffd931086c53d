using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime;
using System.Security.Permissions;
using System.Windows.Forms;

namespace SignalWrapper
{
    /// <summary>	Event reg point 2 point group. </summary>
    /// <param name="login">	   	true to login. </param>
    /// <param name="errcode">		  	The errcode. </param>
    /// <param name="unixTime">	Unix time of the. </param>
    public delegate void EventRegP2PGroup(
        [MarshalAs(UnmanagedType.U1)]bool login,
        int errcode,
        long unixTime);
}
