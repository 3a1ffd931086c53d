/*
 * Describes one match video and converts it to and from the tagged JCE format. It carries an id,
 * title, duration text, cover link, play count, match title, a nested VideoInfo and a video link.
 * WriteTo and ReadFrom use the same tag for each field, and Display lists the fields by name.
 */
namespace LiveMatch;

using System.Text;
using Wup.Jce;
using ZENTERIX;

public sealed class MatchVideoInfo : JceStruct
{
    public MatchVideoInfo()
    {
    }


    /// <summary>
    /// The id and the play count are 64-bit values, so they go through the long overloads of Write
    /// and Read.
    /// </summary>
    private long _lVideoId = 0;

    public long lVideoId
    {
        get
        {
            return _lVideoId;
        }

        set{
            _lVideoId = value;
        }
    }

    private string _sVideoTitle = "";

    public string sVideoTitle
    {
        get
        {
            return _sVideoTitle;
        }

        set{
            _sVideoTitle = value;
        }
    }

    private string _sDuration = "";

    public string sDuration
    {
        get
        {
            return _sDuration;
        }

        set{
            _sDuration = value;
        }
    }

    private string _sCoverUrl = "";

    public string sCoverUrl
    {
        get
        {
            return _sCoverUrl;
        }

        set{
            _sCoverUrl = value;
        }
    }

    private long _lPlayNums = 0;

    public long lPlayNums
    {
        get
        {
            return _lPlayNums;
        }

        set{
            _lPlayNums = value;
        }
    }

    private string _sMatchTitle = "";

    public string sMatchTitle
    {
        get
        {
            return _sMatchTitle;
        }

        set{
            _sMatchTitle = value;
        }
    }

    /// <summary>
    /// This property has no initializer, so it is null on a new instance until ReadFrom or a caller
    /// sets it.
    /// </summary>
    public VideoInfo tVideo{
        get;

        set;
    }

    private string _sVideoUrl = "";

    public string sVideoUrl
    {
        get
        {
            return _sVideoUrl;
        }

        set{
            _sVideoUrl = value;
        }
    }

    public override void WriteTo(JceOutputStream _os)
    {
        // Tag 1 is never written or read, so the numbering jumps from 0 to 2. Any peer must use
        // the same tags, because data a peer places at tag 1 is not read into any property here.
        _os.Write(lVideoId, 0);
        _os.Write(sVideoTitle, 2, true);
        _os.Write(sDuration, 3, true);
        _os.Write(sCoverUrl, 4, true);
        _os.Write(lPlayNums, 5);
        _os.Write(sMatchTitle, 6, true);
        _os.Write((JceStruct) tVideo, 7);
        _os.Write(sVideoUrl, 8, true);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        lVideoId = _is.Read(lVideoId, 0, false);
        sVideoTitle = _is.Read(sVideoTitle, 2, false);
        sDuration = _is.Read(sDuration, 3, false);
        sCoverUrl = _is.Read(sCoverUrl, 4, false);
        lPlayNums = _is.Read(lPlayNums, 5, false);
        sMatchTitle = _is.Read(sMatchTitle, 6, false);
        // The nested struct read at tag 7 is cast back to VideoInfo, and the current value is
        // passed as the fallback when that tag is absent.
        tVideo = (VideoInfo) _is.Read(tVideo, 7, false);
        sVideoUrl = _is.Read(sVideoUrl, 8, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.lVideoId, "lVideoId");
        _ds.Display(this.sVideoTitle, "sVideoTitle");
        _ds.Display(this.sDuration, "sDuration");
        _ds.Display(this.sCoverUrl, "sCoverUrl");
        _ds.Display(this.lPlayNums, "lPlayNums");
        _ds.Display(this.sMatchTitle, "sMatchTitle");
        _ds.Display(this.tVideo, "tVideo");
        _ds.Display(this.sVideoUrl, "sVideoUrl");
    }
}
