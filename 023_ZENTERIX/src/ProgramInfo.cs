/*
 * Wraps a nested GameLiveInfo at JCE tag 0 together with iNewFans at tag 1 and iCanEndLive at tag
 * 2, and moves them through a JCE stream.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX;

public sealed class ProgramInfo : JceStruct
{
    /// <summary>
    /// iNewFans is stored and written as a long despite its i prefix.
    /// </summary>
    private long _iNewFans;

    private int _iCanEndLive;

    public GameLiveInfo tGameLiveInfo
    {
        get;
        set;
    }

    public long iNewFans
    {
        get
        {
            return _iNewFans;
        }
        set
        {
            _iNewFans = value;
        }
    }

    public int iCanEndLive
    {
        get
        {
            return _iCanEndLive;
        }
        set
        {
            _iCanEndLive = value;
        }
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(tGameLiveInfo, 0);
        _os.Write(iNewFans, 1);
        _os.Write(iCanEndLive, 2);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        // tGameLiveInfo has no initializer, so it is null on a new instance until ReadFrom assigns
        // the cast result.
        tGameLiveInfo = (GameLiveInfo)_is.Read(tGameLiveInfo, 0, false);
        iNewFans = _is.Read(iNewFans, 1, false);
        iCanEndLive = _is.Read(iCanEndLive, 2, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
        jceDisplayer.Display(tGameLiveInfo, "tGameLiveInfo");
        jceDisplayer.Display(iNewFans, "iNewFans");
        jceDisplayer.Display(iCanEndLive, "iCanEndLive");
    }
}
