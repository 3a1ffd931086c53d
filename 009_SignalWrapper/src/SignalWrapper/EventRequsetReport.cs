using System;
using System.Runtime.CompilerServices;
using System.Runtime;
using System.Security.Permissions;
using System.Windows.Forms;

namespace SignalWrapper
{
    /// <summary>	Event report request. </summary>
    /// <param name="requestId">	The request identifier. </param>
    /// <param name="result"> The result. </param>
    /// <param name="resultLength">	Length of the result. </param>
    /// <param name="callbackType">	Type of the callback. </param>
    public delegate void EventRequsetReport(
        int requestId,
        byte[] result,
        int resultLength,
        int callbackType);
}
