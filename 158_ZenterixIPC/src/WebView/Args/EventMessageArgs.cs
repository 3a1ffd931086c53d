/*
 * Common Jce-serializable base for the payloads of event messages.
 */
using Wup.Jce;

namespace Zenterix.IPC.WebView.Args
{
    public abstract class EventMessageArgs : JceStruct
    {
    }
}
