namespace LibELRILIASharp.EventArgs;

/// <summary>
/// Holds the outcome of exchanging a third-party auth result for a login buffer.
/// </summary>
public class ExchangeThirdAuthLoginBufferEventArgs(bool success, int errorCode, string description, string loginBuffer,
   string context) : System.EventArgs
{
   public bool Success { get; } = success;

   public int ErrorCode { get; } = errorCode;

   public string Description { get; } = description;

   public string LoginBuffer { get; } = loginBuffer;

   public string Context { get; } = context;
}
