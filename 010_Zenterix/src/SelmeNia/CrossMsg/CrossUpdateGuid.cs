/*
 * Carries one string under Jce tag 0. sGuid has no initializer, so a new instance holds null until
 * it is set or read.
 */
using Wup.Jce;

namespace SelmeNia.CrossMsg;

internal class CrossUpdateGuid : JceStruct
{
    public string sGuid { get; set; }

    public override void ReadFrom(JceInputStream _is)
    {
        sGuid = _is.Read(sGuid, 0, false);
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(sGuid, 0, true);
    }
}
