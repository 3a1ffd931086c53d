using System.Collections;
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX;

/// <summary>
/// Requirements for an order: a skill, levels, a price range, a gender, zones, tags, quick prices
/// and extra key/value options.
/// </summary>
public sealed class AccompanyOrderRequirement : JceStruct
{
    public AccompanyOrderRequirement()
    {
    }

    private int _iSkillId;
    private int _iMinPrice;
    private int _iMaxPrice;
    private int _iGender;
    private string _sRemark = "";
    private string _sSkillName = "";
    private string _sMasterRemark = "";

    public int iSkillId {
        get => _iSkillId;
        set => this._iSkillId = value;
    }

    public List<string> vSkillLevel { get; set; }

    public int iMinPrice {
        get => _iMinPrice;
        set => this._iMinPrice = value;
    }

    public int iMaxPrice {
        get => _iMaxPrice;
        set => this._iMaxPrice = value;
    }

    public int iGender {
        get => _iGender;
        set => this._iGender = value;
    }

    public string sRemark {
        get => _sRemark;
        set => this._sRemark = value;
    }

    public string sSkillName {
        get => _sSkillName;
        set => this._sSkillName = value;
    }

    public List<string> vGameZone { get; set; }

    public List<int> vPrice { get; set; }

    public List<string> vRemarkTags { get; set; }

    public List<QuickOrderPrice> vOrderPrice { get; set; }

    public Dictionary<string, string> mExtraOption { get; set; }

    public string sMasterRemark {
        get => _sMasterRemark;
        set => this._sMasterRemark = value;
    }


    /// <summary>
    /// Tags run from 0 to 12 with no gaps, and ReadFrom uses the same numbers.
    /// </summary>
    public override void WriteTo(JceOutputStream _os) {
        _os.Write(iSkillId, 0);
        _os.Write((object)vSkillLevel, 1);
        _os.Write(iMinPrice, 2);
        _os.Write(iMaxPrice, 3);
        _os.Write(iGender, 4);
        _os.Write(sRemark, 5, true);
        _os.Write(sSkillName, 6, true);
        _os.Write((object)vGameZone, 7);
        _os.Write((object)vPrice, 8);
        _os.Write((object)vRemarkTags, 9);
        _os.Write((object)vOrderPrice, 10);
        // The map is cast to IDictionary so the map overload of Write is chosen. A list cast here
        // would pick the wrong one.
        _os.Write((IDictionary)mExtraOption, 11);
        _os.Write(sMasterRemark, 12, true);
    }

    public override void ReadFrom(JceInputStream _is) {
        this.iSkillId = _is.Read(this.iSkillId, 0, false);
        this.vSkillLevel = (List<string>)_is.Read(this.vSkillLevel, 1, false);
        this.iMinPrice = _is.Read(this.iMinPrice, 2, false);
        this.iMaxPrice = _is.Read(this.iMaxPrice, 3, false);
        this.iGender = _is.Read(this.iGender, 4, false);
        this.sRemark = _is.Read(this.sRemark, 5, false);
        this.sSkillName = _is.Read(this.sSkillName, 6, false);
        this.vGameZone = (List<string>)_is.Read(this.vGameZone, 7, false);
        // Prices go on the wire as an int list under tag 8, separate from the QuickOrderPrice list
        // under tag 10.
        this.vPrice = (List<int>)_is.Read(this.vPrice, 8, false);
        this.vRemarkTags = (List<string>)_is.Read(this.vRemarkTags, 9, false);
        this.vOrderPrice = (List<QuickOrderPrice>)_is.Read(this.vOrderPrice, 10, false);
        // The cast must be Dictionary<string, string> to match mExtraOption. If the decoded map
        // uses other key or value types, the cast throws.
        this.mExtraOption = (Dictionary<string, string>)_is.Read(this.mExtraOption, 11, false);
        this.sMasterRemark = _is.Read(this.sMasterRemark, 12, false);
    }

    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.iSkillId, "iSkillId");
        _ds.Display(this.vSkillLevel, "vSkillLevel");
        _ds.Display(this.iMinPrice, "iMinPrice");
        _ds.Display(this.iMaxPrice, "iMaxPrice");
        _ds.Display(this.iGender, "iGender");
        _ds.Display(this.sRemark, "sRemark");
        _ds.Display(this.sSkillName, "sSkillName");
        _ds.Display(this.vGameZone, "vGameZone");
        _ds.Display(this.vPrice, "vPrice");
        _ds.Display(this.vRemarkTags, "vRemarkTags");
        _ds.Display(this.vOrderPrice, "vOrderPrice");
        _ds.Display(this.mExtraOption, "mExtraOption");
        _ds.Display(this.sMasterRemark, "sMasterRemark");
    }
}
