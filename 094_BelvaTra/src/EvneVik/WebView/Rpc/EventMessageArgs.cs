using Wup.Jce;

namespace EvneVik.WebView.Rpc;

/// <summary>
/// Base of the payloads that event messages carry.
/// </summary>
public abstract class EventMessageArgs : JceStruct
{
}
