/*
 * Read-only result of an anonymous login: success flag, login type text, uid, native error code
 * and description, all set by the primary constructor.
 */
namespace LibELRILIASharp.EventArgs;

public class AnonymousEventArgs(bool success, string loginType, ulong uid, int errorCode, string description)
   : System.EventArgs
{
   public bool Success { get; } = success;

   public string LoginType { get; } = loginType;

   public ulong Uid { get; } = uid;

   public int ErrorCode { get; } = errorCode;

   public string Description { get; } = description;
}
