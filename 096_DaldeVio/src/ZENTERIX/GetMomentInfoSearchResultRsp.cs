/*
 * Carries the moment search reply: a list of MomentInfo under tag 0, the page index under 1 and
 * the total record count under 2. The struct is serialized, read and displayed in that order.
 */
namespace ZENTERIX;

using System.Collections.Generic;
using System.Text;
using Wup.Jce;

public sealed class GetMomentInfoSearchResultRsp : JceStruct
{
    public List<MomentInfo> vMoments { get; set; }

    /// <summary>
    /// 分页，页码
    ///</summary>
    private int _iIndex = 0;
    public int iIndex { get => _iIndex; set => _iIndex = value; }

    /// <summary>
    /// 记录总数
    ///</summary>
    private int _iTotal = 0;
    public int iTotal { get => _iTotal; set => _iTotal = value; }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write((object)this.vMoments, 0);
        // The page index sits at tag 1 here but at tag 2 in GetMomentInfoSearchResultReq, because
        // tags are numbered per struct.
        _os.Write(this.iIndex, 1);
        _os.Write(this.iTotal, 2);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        // A missing list tag leaves vMoments unchanged, so it may be null even when iTotal is
        // greater than 0.
        this.vMoments = (List<MomentInfo>)_is.Read(this.vMoments, 0, false);
        this.iIndex = _is.Read(this.iIndex, 1, false);
        this.iTotal = _is.Read(this.iTotal, 2, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.vMoments, "vMoments");
        _ds.Display(this.iIndex, "iIndex");
        _ds.Display(this.iTotal, "iTotal");
    }
}
