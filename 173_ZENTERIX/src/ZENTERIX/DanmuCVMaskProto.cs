/*
 * Carries a versioned mask message with frame dimensions, a pts value, a nested DanmuMask, a
 * nested FigContours, an ext string and a seidts value. It moves these through the Jce tagged
 * format. The first four tags match AiAssistantProto, but the trailing fields differ: here ext is
 * tag 6 and seidts is tag 7. WriteTo, ReadFrom and Display all follow that layout in tag order.
 */
using System.Text;
using Wup.Jce;
namespace ZENTERIX{
/// <summary>
/// proto
/// </summary>
public sealed class DanmuCVMaskProto : JceStruct
{
    public long ver_no
    {
        get { return _ver_no;}
        set { _ver_no = value;}
    }
    private long _ver_no = 0;
    public long pts
    {
        get { return _pts;}
        set { _pts = value;}
    }
    private long _pts = 0;
    public long frame_width
    {
        get { return _frame_width;}
        set { _frame_width = value;}
    }
    private long _frame_width = 0;
    public long frame_height
    {
        get { return _frame_height;}
        set { _frame_height = value;}
    }
    private long _frame_height = 0;
    /// <summary>
    /// mask has no initializer, and neither does figs below, so both stay null until they are
    /// assigned or read.
    /// </summary>
    public DanmuMask mask { get; set; }
    /// <summary>
    /// 图片传1这个
    /// </summary>
    public FigContours figs { get; set; }
    public string ext
    {
        get { return _ext;}
        set { _ext = value;}
    }
    private string _ext = "";
    /// <summary>
    /// tmp
    /// </summary>
    public long seidts
    {
        get { return _seidts;}
        set { _seidts = value;}
    }
    private long _seidts = 0;

    /// <summary>
    /// Tags 0 to 7 in order. Unlike AiAssistantProto, where seidts is tag 5 and ext is tag 7, ext
    /// sits at 6 and seidts at 7 here, so the two layouts agree only through tag 3.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.ver_no, 0);
        _os.Write(this.pts, 1);
        _os.Write(this.frame_width, 2);
        _os.Write(this.frame_height, 3);
        _os.Write(this.mask, 4);
        _os.Write(this.figs, 5);
        _os.Write(this.ext, 6);
        _os.Write(this.seidts, 7);
    } 

    /// <summary>
    /// Reads follow the same ascending order; with required set to false, a stream that omits tag 6
    /// leaves ext as an empty string and one that omits tag 7 leaves seidts at 0.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        this.ver_no =  _is.Read(this.ver_no, 0, false);
        this.pts =  _is.Read(this.pts, 1, false);
        this.frame_width =  _is.Read(this.frame_width, 2, false);
        this.frame_height =  _is.Read(this.frame_height, 3, false);
        this.mask =  _is.Read<DanmuMask>(this.mask, 4, false);
        this.figs =  _is.Read<FigContours>(this.figs, 5, false);
        this.ext =  _is.Read(this.ext, 6, false);
        this.seidts =  _is.Read(this.seidts, 7, false);
    }

		
    /// <summary>
    /// Labels are literal strings in tag order, matching WriteTo; the nested mask and figs are
    /// printed under their labels.
    /// </summary>
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer d = new JceDisplayer(_os, _level);
        d.Display(this.ver_no, "ver_no");
        d.Display(this.pts, "pts");
        d.Display(this.frame_width, "frame_width");
        d.Display(this.frame_height, "frame_height");
        d.Display(this.mask, "mask");
        d.Display(this.figs, "figs");
        d.Display(this.ext, "ext");
        d.Display(this.seidts, "seidts");
    }		
}
}
