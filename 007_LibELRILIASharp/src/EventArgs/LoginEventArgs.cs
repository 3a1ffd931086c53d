/*
 * Read-only login outcome: logged-in flag, login type, uid, native error code and description, set
 * by the primary constructor.
 */
namespace LibELRILIASharp.EventArgs;

public class LoginEventArgs(bool isLogin, string loginType, ulong uid, int errorCode, string description)
   : System.EventArgs
{
   public bool IsLogin { get; } = isLogin;

   public string LoginType { get; } = loginType;

   public ulong Uid { get; } = uid;

   public int ErrorCode { get; } = errorCode;

   public string Description { get; } = description;
}
