/*
 * Pairs a long id and a name string with a list of PresenterItem values. All three move through
 * Jce tags 0 to 2, and Display prints them in the same order.
 */
using System.Collections.Generic;
using System.Text;

using Wup.Jce;

namespace ZENTERIX
{
public sealed class StarProps : JceStruct
{
    public StarProps()
    {
    }
    private long _lPropsId;
    public long lPropsId
    {
        get
        {
            return _lPropsId;
        }
        set
        {
            _lPropsId = value;
        }
    }
    private string _sPropsName = "";
    public string sPropsName
    {
        get
        {
            return _sPropsName;
        }
        set
        {
            _sPropsName = value;
        }
    }
    /// <summary>
    /// Auto-property with no initializer, so the list is null until it is assigned or read.
    /// </summary>
    public List<PresenterItem> vTopNPresenterItem { get; set; }
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.lPropsId, 0);
        _os.Write(this.sPropsName, 1, true);
        _os.Write(this.vTopNPresenterItem, 2);
    }
    public override void ReadFrom(JceInputStream _is)
    {
        this.lPropsId = _is.Read(this.lPropsId, 0, false);
        this.sPropsName = _is.Read(this.sPropsName, 1, false);
        // Read returns an object, which is cast back to the list type. The current list is passed
        // in, and it is what comes back if tag 2 is absent.
        this.vTopNPresenterItem = (List<PresenterItem>)_is.Read(this.vTopNPresenterItem, 2, false);
    }
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level); 
        _ds.Display(this.lPropsId, "lPropsId");
        _ds.Display(this.sPropsName, "sPropsName");
        _ds.Display(this.vTopNPresenterItem, "vTopNPresenterItem");
    }
}
}
