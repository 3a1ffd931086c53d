/*
 * Carries an int code and two 64-bit handles as Jce tags 0 to 2. ReadFrom treats each tag as
 * optional, so an absent tag keeps the property's current value, which is zero on a new instance.
 */
using Wup.Jce;

namespace SelmeNia.CrossMsg;

internal class CrossReady : JceStruct
{
    public int iCode { get; set; }

    public long lHandle { get; set; }

    public long lTopHandle { get; set; }

    public override void ReadFrom(JceInputStream _is)
    {
        iCode = _is.Read(iCode, 0, false);
        lHandle = _is.Read(lHandle, 1, false);
        lTopHandle = _is.Read(lTopHandle, 2, false);
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(iCode, 0);
        _os.Write(lHandle, 1);
        _os.Write(lTopHandle, 2);
    }
}
