/*
 * Carries an enter flag, opaque bytes and a 64-bit id as Jce tags 0 to 2. These are the same three
 * values as CrossWatch, but under different tag numbers.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.SolvoVo;

public class EnterWatchEx : JceStruct
{
    public bool bEnter { get; set; }

    public List<byte> vData { get; set; }

    public long lPid { get; set; }

    public override void ReadFrom(JceInputStream _is)
    {
        bEnter = _is.Read(bEnter, 0, false);
        vData = (List<byte>) _is.Read(vData, 1, false);
        lPid = _is.Read(lPid, 2, false);
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(bEnter, 0);
        _os.Write(vData, 1);
        _os.Write(lPid, 2);
    }
}
