/*
 * Bundles a list of TreasureBoxNoticeElem entries at Jce tag 0 with a URL string at tag 1.
 * WriteTo, ReadFrom and Display cover the two in that order.
 */
using System.Collections.Generic;
using System.Text;

using Wup.Jce;

namespace ZENTERIX
{
public sealed class TreasureBoxBigAwardNotice : JceStruct
{
    public TreasureBoxBigAwardNotice()
    {
    }
    public List<TreasureBoxNoticeElem> vElem { get; set; }
    private string _sBGUrl = "";
    public string sBGUrl
    {
        get
        {
            return _sBGUrl;
        }
        set
        {
            _sBGUrl = value;
        }
    }
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.vElem, 0);
        _os.Write(this.sBGUrl, 1, true);
    }
    public override void ReadFrom(JceInputStream _is)
    {
        // The list read is cast back from object. If tag 0 is absent, vElem keeps its current
        // value, which is null on a new instance.
        this.vElem = (List<TreasureBoxNoticeElem>)_is.Read(this.vElem, 0, false);
        this.sBGUrl = _is.Read(this.sBGUrl, 1, false);
    }
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level); 
        _ds.Display(this.vElem, "vElem");
        _ds.Display(this.sBGUrl, "sBGUrl");
    }
}
}
