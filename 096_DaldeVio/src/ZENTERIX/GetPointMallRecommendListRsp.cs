/*
 * Defines a response whose single field, a list of UserPointExchangeItem, is written, read and
 * displayed at Jce tag 0. It is declared in a file-scoped namespace.
 */
using System.Collections.Generic;
using System.Text;

namespace ZENTERIX;

public sealed class GetPointMallRecommendListRsp : Wup.Jce.JceStruct
{
    public List<UserPointExchangeItem> vItemList { get; set; }


    public override void WriteTo(Wup.Jce.JceOutputStream _os)
    {
        _os.Write(this.vItemList, 0);
    }

    public override void ReadFrom(Wup.Jce.JceInputStream _is)
    {
        this.vItemList = _is.Read<List<UserPointExchangeItem>>(this.vItemList, 0, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
        _ds.Display(this.vItemList, "vItemList");
    }
}
