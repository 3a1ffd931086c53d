/*
 * Packs seven start-up values as Jce tags 0 to 6 in declaration order: an int id, two flags, an
 * int, two strings and a 64-bit handle. ReadFrom and WriteTo walk the same tags.
 */
using Wup.Jce;

namespace SelmeNia.CrossMsg;

public class CrossStartArgs : JceStruct
{
    public int iProcessId { get; set; }

    public bool bDevEnv { get; set; }

    public bool bUseSoftwareRenderMode { get; set; }

    public int iSkinType { get; set; }

    /// <summary>
    /// sChannel and sGuid start as empty strings. A new instance reading a message without tag 4 or
    /// 5 therefore keeps them empty rather than null.
    /// </summary>
    public string sChannel { get; set; } = "";

    public string sGuid { get; set; } = "";

    public long lMainHandle { get; set; }

    public override void ReadFrom(JceInputStream _is)
    {
        iProcessId = _is.Read(iProcessId, 0, false);
        bDevEnv = _is.Read(bDevEnv, 1, false);
        bUseSoftwareRenderMode = _is.Read(bUseSoftwareRenderMode, 2, false);
        iSkinType = _is.Read(iSkinType, 3, false);
        sChannel = _is.Read(sChannel, 4, false);
        sGuid = _is.Read(sGuid, 5, false);
        lMainHandle = _is.Read(lMainHandle, 6, false);
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(iProcessId, 0);
        _os.Write(bDevEnv, 1);
        _os.Write(bUseSoftwareRenderMode, 2);
        _os.Write(iSkinType, 3);
        _os.Write(sChannel, 4, true);
        _os.Write(sGuid, 5, true);
        _os.Write(lMainHandle, 6);
    }
}
