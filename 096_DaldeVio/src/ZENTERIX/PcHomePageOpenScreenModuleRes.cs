/*
 * Describes an open-screen item: image, video and jump URLs, three integer display settings, an
 * activity name, a start and end time, an id and a first-frame cover URL. All eleven fields are
 * encoded under tags 0 to 10, and WriteTo, ReadFrom and Display visit them in the same order.
 * Nothing in this class checks the values, such as whether lStartTime comes before lEndTime or
 * whether the integers are positive.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX;
/// <summary>
/// Struct: PcHomePageOpenScreenModuleRes
/// </summary>
public sealed class PcHomePageOpenScreenModuleRes : JceStruct {
    private string _sOpenScreenImageUrl = "";

    public string sOpenScreenImageUrl {
        get {
            return _sOpenScreenImageUrl;
        }
        set {
            _sOpenScreenImageUrl = value;
        }
    }

    private string _sOpenScreenVideoUrl = "";

    public string sOpenScreenVideoUrl {
        get {
            return _sOpenScreenVideoUrl;
        }
        set {
            _sOpenScreenVideoUrl = value;
        }
    }

    private string _sOpenScreenJumpUrl = "";

    public string sOpenScreenJumpUrl {
        get {
            return _sOpenScreenJumpUrl;
        }
        set {
            _sOpenScreenJumpUrl = value;
        }
    }

    /// <summary>
    /// The three display integers default to 0. This class never reads them except to serialize and
    /// display them.
    /// </summary>
    private int _iDisplayFrequency = 0;

    public int iDisplayFrequency {
        get {
            return _iDisplayFrequency;
        }
        set {
            _iDisplayFrequency = value;
        }
    }

    private int _iDisplayTime = 0;

    public int iDisplayTime {
        get {
            return _iDisplayTime;
        }
        set {
            _iDisplayTime = value;
        }
    }

    private int _iTimeInterval = 0;

    public int iTimeInterval {
        get {
            return _iTimeInterval;
        }
        set {
            _iTimeInterval = value;
        }
    }

    private string _sActivateName = "";

    public string sActivateName {
        get {
            return _sActivateName;
        }
        set {
            _sActivateName = value;
        }
    }

    /// <summary>
    /// The two times are 64-bit, start at 0 and go under tags 7 and 8, with no check between them.
    /// </summary>
    private long _lStartTime = 0L;

    public long lStartTime {
        get {
            return _lStartTime;
        }
        set {
            _lStartTime = value;
        }
    }

    private long _lEndTime = 0L;

    public long lEndTime {
        get {
            return _lEndTime;
        }
        set {
            _lEndTime = value;
        }
    }

    /// <summary>
    /// A 64-bit id under tag 9 that defaults to 0.
    /// </summary>
    private long _lId = 0L;

    public long lId {
        get {
            return _lId;
        }
        set {
            _lId = value;
        }
    }

    /// <summary>
    /// This field sits at tag 10, the highest tag. Because every read here is optional, input that
    /// stops before tag 10 leaves it at its empty-string default.
    /// </summary>
    private string _sFirstFrameCover = "";

    public string sFirstFrameCover {
        get {
            return _sFirstFrameCover;
        }
        set {
            _sFirstFrameCover = value;
        }
    }

    public override void WriteTo(JceOutputStream _os) {
        _os.Write(sOpenScreenImageUrl, 0, true);
        _os.Write(sOpenScreenVideoUrl, 1, true);
        _os.Write(sOpenScreenJumpUrl, 2, true);
        _os.Write(iDisplayFrequency, 3);
        _os.Write(iDisplayTime, 4);
        _os.Write(iTimeInterval, 5);
        _os.Write(sActivateName, 6, true);
        _os.Write(lStartTime, 7);
        _os.Write(lEndTime, 8);
        _os.Write(lId, 9);
        _os.Write(sFirstFrameCover, 10, true);
    }

    /// <summary>
    /// Reads in ascending tag order, the same order WriteTo writes. Each field falls back to its
    /// current value when its tag is missing.
    /// </summary>
    public override void ReadFrom(JceInputStream _is) {
        sOpenScreenImageUrl = _is.Read(sOpenScreenImageUrl, 0, false);
        sOpenScreenVideoUrl = _is.Read(sOpenScreenVideoUrl, 1, false);
        sOpenScreenJumpUrl = _is.Read(sOpenScreenJumpUrl, 2, false);
        iDisplayFrequency = _is.Read(iDisplayFrequency, 3, false);
        iDisplayTime = _is.Read(iDisplayTime, 4, false);
        iTimeInterval = _is.Read(iTimeInterval, 5, false);
        sActivateName = _is.Read(sActivateName, 6, false);
        lStartTime = _is.Read(lStartTime, 7, false);
        lEndTime = _is.Read(lEndTime, 8, false);
        lId = _is.Read(lId, 9, false);
        sFirstFrameCover = _is.Read(sFirstFrameCover, 10, false);
    }

    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(sOpenScreenImageUrl, "sOpenScreenImageUrl");
        _ds.Display(sOpenScreenVideoUrl, "sOpenScreenVideoUrl");
        _ds.Display(sOpenScreenJumpUrl, "sOpenScreenJumpUrl");
        _ds.Display(iDisplayFrequency, "iDisplayFrequency");
        _ds.Display(iDisplayTime, "iDisplayTime");
        _ds.Display(iTimeInterval, "iTimeInterval");
        _ds.Display(sActivateName, "sActivateName");
        _ds.Display(lStartTime, "lStartTime");
        _ds.Display(lEndTime, "lEndTime");
        _ds.Display(lId, "lId");
        _ds.Display(sFirstFrameCover, "sFirstFrameCover");
    }
}
