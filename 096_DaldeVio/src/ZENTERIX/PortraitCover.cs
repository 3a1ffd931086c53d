/*
 * Describes one portrait cover image by sequence number, width, height, URL and a group string,
 * encoded under tags 0 to 4. WriteTo and ReadFrom share that tag order, and Display prints the
 * same five fields.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX;
/// <summary>
/// Struct: PortraitCover
/// </summary>
public sealed class PortraitCover : JceStruct {
    /// <summary>
    /// Stored as given; nothing enforces order or uniqueness across covers.
    /// </summary>
    private int _seq = 0;

    public int seq {
        get {
            return _seq;
        }
        set {
            _seq = value;
        }
    }

    /// <summary>
    /// Width and height default to 0 and are never checked, so a reader must allow for a zero size,
    /// for example when tags 1 and 2 are missing.
    /// </summary>
    private int _width = 0;

    public int width {
        get {
            return _width;
        }
        set {
            _width = value;
        }
    }

    private int _height = 0;

    public int height {
        get {
            return _height;
        }
        set {
            _height = value;
        }
    }

    private string _url = "";

    public string url {
        get {
            return _url;
        }
        set {
            _url = value;
        }
    }

    /// <summary>
    /// A plain string that is empty by default and compared nowhere in this class.
    /// </summary>
    private string _similarGroup = "";

    public string similarGroup {
        get {
            return _similarGroup;
        }
        set {
            _similarGroup = value;
        }
    }

    public override void WriteTo(JceOutputStream _os) {
        _os.Write(seq, 0);
        _os.Write(width, 1);
        _os.Write(height, 2);
        _os.Write(url, 3, true);
        _os.Write(similarGroup, 4, true);
    }

    public override void ReadFrom(JceInputStream _is) {
        seq = _is.Read(seq, 0, false);
        width = _is.Read(width, 1, false);
        height = _is.Read(height, 2, false);
        url = _is.Read(url, 3, false);
        similarGroup = _is.Read(similarGroup, 4, false);
    }

    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(seq, "seq");
        _ds.Display(width, "width");
        _ds.Display(height, "height");
        _ds.Display(url, "url");
        _ds.Display(similarGroup, "similarGroup");
    }
}
