/*
 * Stores one visited entry for local history as a Jce struct, with user id, nickname, game, avatar
 * URL and live description at tags 0 to 4. WriteTo and ReadFrom use matching tags, and sLiveDesc
 * strips line breaks, so text read back from storage is cleaned the same way.
 */
using Wup.Jce;

namespace DaldeVio.Module.History.Model;

public class LocalHistoryItem : JceStruct
{
    public long lUid { get; set; }
    public string sNick { get; set; } = "";
    public string sGame { get; set; } = "";
    public string sAvatar { get; set; } = "";
    public string sLiveDesc
    {
        get => _sLiveDesc;
        set
        {
            string newStr = value.Replace("\r", "");
            newStr = newStr.Replace("\n", "");
            _sLiveDesc = newStr;
        }
    }
    private string _sLiveDesc = "";

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(lUid, 0);
        _os.Write(sNick, 1);
        _os.Write(sGame, 2);
        _os.Write(sAvatar, 3);
        _os.Write(sLiveDesc, 4);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        lUid = _is.Read(lUid, 0, false);
        sNick = _is.Read(sNick, 1, false);
        sGame = _is.Read(sGame, 2, false);
        sAvatar = _is.Read(sAvatar, 3, false);
        sLiveDesc = _is.Read(sLiveDesc, 4, false);
    }
}
