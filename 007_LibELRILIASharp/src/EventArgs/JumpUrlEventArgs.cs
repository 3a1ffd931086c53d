/*
 * Read-only pair of a login type and a URL, both fixed at construction.
 */
namespace LibELRILIASharp.EventArgs;

public class JumpUrlEventArgs(string loginType, string url) : System.EventArgs
{
   public string LoginType { get; } = loginType;

   public string Url { get; } = url;
}
