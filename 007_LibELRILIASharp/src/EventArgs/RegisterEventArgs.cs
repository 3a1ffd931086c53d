/*
 * Read-only registration outcome with success flag, uid, error code and description; unlike the
 * login args, it has no login type.
 */
namespace LibELRILIASharp.EventArgs;

public class RegisterEventArgs(bool success, ulong uid, int errorCode, string description) : System.EventArgs
{
   public bool Success { get; } = success;

   public ulong Uid { get; } = uid;

   public int ErrorCode { get; } = errorCode;

   public string Description { get; } = description;
}
