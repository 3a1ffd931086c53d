/*
 * Error code and description for a failed SMS step, read-only after construction.
 */
namespace LibELRILIASharp.EventArgs;

public class SmsFailEventArgs(int errorCode, string description) : System.EventArgs
{
   public int ErrorCode { get; } = errorCode;

   public string Description { get; } = description;
}
