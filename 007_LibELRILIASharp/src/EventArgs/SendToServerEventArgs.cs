/*
 * Carries a request id and base64 text; unlike the other args classes, it does not derive from
 * EventArgs.
 */
namespace LibELRILIASharp.EventArgs;

public class SendToServerEventArgs(ulong requestId, string base64Data)
{
   public ulong RequestId { get; } = requestId;

   public string Base64Data { get; } = base64Data;
}
