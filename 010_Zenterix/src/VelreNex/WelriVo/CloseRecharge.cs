/*
 * Holds one int under Jce tag 1 in both directions. Tag 0 is neither written nor read.
 */
using Wup.Jce;

namespace VelreNex.WelriVo;

public class CloseRecharge : JceStruct
{
    public int iCloseFrom { get; set; }

    public override void ReadFrom(JceInputStream _is)
    {
        iCloseFrom = _is.Read(iCloseFrom, 1, false);
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(iCloseFrom, 1);
    }
}
