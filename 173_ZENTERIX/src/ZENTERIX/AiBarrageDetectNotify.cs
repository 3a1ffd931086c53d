/*
 * Carries a background mask for a stream, identified by lPid and sStreamName, with a pts value and
 * an integer mask type, and converts it to and from the Jce tagged format. WriteTo and ReadFrom
 * share tags 0 to 4 in the same order, and Display prints the same fields under their names.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;
namespace ZENTERIX{
/// <summary>
/// proto
/// </summary>
public sealed class AiBarrageDetectNotify : JceStruct
{
    public long lPts
    {
        get { return _lPts;}
        set { _lPts = value;}
    }
    private long _lPts = 0;
    /// <summary>
    /// A list of byte lists with no initializer, so it is null on a new object; it is the only
    /// field here without a default value.
    /// </summary>
    public List<List<byte>> sBackgroundMask { get; set; }
    public long lPid
    {
        get { return _lPid;}
        set { _lPid = value;}
    }
    private long _lPid = 0;
    public string sStreamName
    {
        get { return _sStreamName;}
        set { _sStreamName = value;}
    }
    private string _sStreamName = "";
    public int iMaskType
    {
        get { return _iMaskType;}
        set { _iMaskType = value;}
    }
    private int _iMaskType = 0;

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.lPts, 0);
        _os.Write(this.sBackgroundMask, 1);
        _os.Write(this.lPid, 2);
        _os.Write(this.sStreamName, 3);
        _os.Write(this.iMaskType, 4);
    } 

    /// <summary>
    /// Reads run in ascending tag order like the writes, because the input stream searches forward
    /// for each tag; reordering them could skip past fields that are present.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        this.lPts =  _is.Read(this.lPts, 0, false);
        // The type argument fixes the nested shape the decoder rebuilds at tag 1, a list whose
        // elements are themselves byte lists.
        this.sBackgroundMask =  _is.Read<List<List<byte>>>(this.sBackgroundMask, 1, false);
        this.lPid =  _is.Read(this.lPid, 2, false);
        this.sStreamName =  _is.Read(this.sStreamName, 3, false);
        this.iMaskType =  _is.Read(this.iMaskType, 4, false);
    }

		
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer d = new JceDisplayer(_os, _level);
        d.Display(this.lPts, "lPts");
        d.Display(this.sBackgroundMask, "sBackgroundMask");
        d.Display(this.lPid, "lPid");
        d.Display(this.sStreamName, "sStreamName");
        d.Display(this.iMaskType, "iMaskType");
    }
		
}
}
