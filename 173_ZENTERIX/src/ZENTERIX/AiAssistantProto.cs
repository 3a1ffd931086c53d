/*
 * Carries AI assistant data for a frame of known width and height and moves it through the Jce
 * tagged binary format. WriteTo emits each field under a fixed numeric tag, ReadFrom restores the
 * fields by the same tags, and Display prints them by name for logs. Contours travel at tag 4 as a
 * list of nested Contour structs. Each Contour serializes itself through the same three methods,
 * so one WriteTo call on this object walks the whole tree.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;
namespace ZENTERIX{
/// <summary>
/// proto
/// </summary>
public sealed class AiAssistantProto : JceStruct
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
    /// Unlike the scalar fields, contrs and time have no initializer, so both stay null until they
    /// are assigned or read.
    /// </summary>
    public List<Contour> contrs { get; set; }
    public long seidts
    {
        get { return _seidts;}
        set { _seidts = value;}
    }
    private long _seidts = 0;
    public GameTime time { get; set; }
    public string ext
    {
        get { return _ext;}
        set { _ext = value;}
    }
    private string _ext = "";
    /// <summary>
    /// Tags 0 to 7 are the wire contract: they must match ReadFrom and the peer's definition, and a
    /// new field should take the next unused tag, 8, rather than renumber an existing one.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.ver_no, 0);
        _os.Write(this.pts, 1);
        _os.Write(this.frame_width, 2);
        _os.Write(this.frame_height, 3);
        _os.Write(this.contrs, 4);
        _os.Write(this.seidts, 5);
        _os.Write(this.time, 6);
        _os.Write(this.ext, 7);
    } 

    /// <summary>
    /// Each read passes the current value and false for required, so a tag missing from the stream
    /// does not fail the decode; on a fresh object the scalars then keep 0 and ext keeps an empty
    /// string.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        this.ver_no =  _is.Read(this.ver_no, 0, false);
        this.pts =  _is.Read(this.pts, 1, false);
        this.frame_width =  _is.Read(this.frame_width, 2, false);
        this.frame_height =  _is.Read(this.frame_height, 3, false);
        this.contrs =  _is.Read<List<Contour>>(this.contrs, 4, false);
        this.seidts =  _is.Read(this.seidts, 5, false);
        this.time =  _is.Read<GameTime>(this.time, 6, false);
        this.ext =  _is.Read(this.ext, 7, false);
    }

		
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer d = new JceDisplayer(_os, _level);
        d.Display(this.ver_no, "ver_no");
        d.Display(this.pts, "pts");
        d.Display(this.frame_width, "frame_width");
        d.Display(this.frame_height, "frame_height");
        d.Display(this.contrs, "contrs");
        d.Display(this.seidts, "seidts");
        d.Display(this.time, "time");
        d.Display(this.ext, "ext");
    }
		
}
}
