/*
 * Holds one string under Jce tag 0, initialised empty. It stays empty, not null, when a new
 * instance reads a message without the tag.
 */
using Wup.Jce;

namespace VelreNex.SolvoVo;

public class EnterClass : JceStruct
{
    public string sClassName { get; set; } = "";

    public override void ReadFrom(JceInputStream _is)
    {
        sClassName = _is.Read(sClassName, 0, false);
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(sClassName, 0, true);
    }
}
