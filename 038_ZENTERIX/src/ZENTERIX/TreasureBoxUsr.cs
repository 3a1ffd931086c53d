/*
 * Holds a long id, a nickname and an avatar URL, serialized as Jce tags 0, 1 and 2. TreasureBox
 * holds two of these as tSender and tReceiver.
 */
using System.Text;

using Wup.Jce;

namespace ZENTERIX
{
public sealed class TreasureBoxUsr : JceStruct
{
    public TreasureBoxUsr()
    {
    }
    private long _lUid;
    public long lUid
    {
        get
        {
            return _lUid;
        }
        set
        {
            _lUid = value;
        }
    }
    private string _sNick = "";
    public string sNick
    {
        get
        {
            return _sNick;
        }
        set
        {
            _sNick = value;
        }
    }
    private string _sAvatarUrl = "";
    public string sAvatarUrl
    {
        get
        {
            return _sAvatarUrl;
        }
        set
        {
            _sAvatarUrl = value;
        }
    }
    /// <summary>
    /// Fields and tags must match ReadFrom: both methods list lUid, sNick and sAvatarUrl at tags 0,
    /// 1 and 2.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.lUid, 0);
        _os.Write(this.sNick, 1, true);
        _os.Write(this.sAvatarUrl, 2, true);
    }
    /// <summary>
    /// With every tag optional, a stream holding only tag 0 sets lUid and leaves both strings empty
    /// on a new instance.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        this.lUid = _is.Read(this.lUid, 0, false);
        this.sNick = _is.Read(this.sNick, 1, false);
        this.sAvatarUrl = _is.Read(this.sAvatarUrl, 2, false);
    }
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level); 
        _ds.Display(this.lUid, "lUid");
        _ds.Display(this.sNick, "sNick");
        _ds.Display(this.sAvatarUrl, "sAvatarUrl");
    }
}
}
