/*
 * Carries one complaint record as a JCE struct: a string id, two nested ACUserComplainInfo parts,
 * an int status and a history map from long keys to ACComplainOptRecord entries. WriteTo puts
 * these on a JCE stream under tags 0 to 4, ReadFrom reads the same tags back in the same ascending
 * order, and Display prints them under their property names.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX;

public sealed class ACComplainInfo : JceStruct
{
    public ACComplainInfo()
    {
    }

    /// <summary>
    /// Only the string and int fields have backing fields; the nested structs and the map are
    /// auto-properties that start null.
    /// </summary>
    private string _sId = "";
    private int _iStatus;

    public string sId {
        get => _sId;
        set => this._sId = value;
    }

    public ACUserComplainInfo tCustomerCInfo { get; set; }

    public ACUserComplainInfo tMasterCInfo { get; set; }

    public int iStatus {
        get => _iStatus;
        set => this._iStatus = value;
    }

    /// <summary>
    /// The map is written through the IDictionary overload at tag 4, and ReadFrom casts the result
    /// back to the concrete dictionary type.
    /// </summary>
    public Dictionary<long, ACComplainOptRecord> mHistory { get; set; }


    public override void WriteTo(JceOutputStream _os) {
        _os.Write(sId, 0, true);
        _os.Write((JceStruct)tCustomerCInfo, 1);
        _os.Write((JceStruct)tMasterCInfo, 2);
        _os.Write(iStatus, 3);
        _os.Write((IDictionary)mHistory, 4);
    }

    /// <summary>
    /// Each Read passes the current value and false for required, so a tag absent from the stream
    /// leaves that field unchanged.
    /// </summary>
    public override void ReadFrom(JceInputStream _is) {
        this.sId = _is.Read(this.sId, 0, false);
        this.tCustomerCInfo = (ACUserComplainInfo)_is.Read(this.tCustomerCInfo, 1, false);
        this.tMasterCInfo = (ACUserComplainInfo)_is.Read(this.tMasterCInfo, 2, false);
        this.iStatus = _is.Read(this.iStatus, 3, false);
        this.mHistory = (Dictionary<long, ACComplainOptRecord>)_is.Read(this.mHistory, 4, false);
    }

    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.sId, "sId");
        _ds.Display(this.tCustomerCInfo, "tCustomerCInfo");
        _ds.Display(this.tMasterCInfo, "tMasterCInfo");
        _ds.Display(this.iStatus, "iStatus");
        _ds.Display(this.mHistory, "mHistory");
    }
}
