/*
 * Carries a uid, a numeric type and a tip text for a kick-off notice, all read-only after
 * construction.
 */
namespace LibELRILIASharp.EventArgs;

public class KickOffEventArgs(ulong uid, int type, string offTip) : System.EventArgs
{
   public ulong Uid { get; } = uid;

   public int Type { get; } = type;

   public string OffTip { get; } = offTip;
}
