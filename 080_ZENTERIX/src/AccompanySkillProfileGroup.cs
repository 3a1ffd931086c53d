/*
 * Groups skill profiles as a JCE struct: a list of AccompanySkillProfile entries at tag 0, then a
 * group name, group type and category id at tags 1 to 3. WriteTo, ReadFrom and Display handle the
 * fields in that order; the list starts null and the name empty.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX;

public sealed class AccompanySkillProfileGroup : JceStruct
{
    public AccompanySkillProfileGroup()
    {
    }

    private string _sGroupName = "";
    private int _iGroupType;
    private int _iCategoryId;


    /// <summary>
    /// The list is written through the (object) overload and cast back to
    /// List&lt;AccompanySkillProfile&gt; on read.
    /// </summary>
    public List<AccompanySkillProfile> vSkillProfile { get; set; }

    public string sGroupName {
        get => _sGroupName;
        set => this._sGroupName = value;
    }

    public int iGroupType {
        get => _iGroupType;
        set => this._iGroupType = value;
    }

    public int iCategoryId {
        get => _iCategoryId;
        set => this._iCategoryId = value;
    }


    /// <summary>
    /// The list comes first at tag 0, ahead of the scalar fields.
    /// </summary>
    public override void WriteTo(JceOutputStream _os) {
        _os.Write((object)vSkillProfile, 0);
        _os.Write(sGroupName, 1, true);
        _os.Write(iGroupType, 2);
        _os.Write(iCategoryId, 3);
    }

    /// <summary>
    /// Reads are not required, so a group missing tag 1 keeps its current sGroupName, empty on a
    /// new instance.
    /// </summary>
    public override void ReadFrom(JceInputStream _is) {
        this.vSkillProfile = (List<AccompanySkillProfile>)_is.Read(this.vSkillProfile, 0, false);
        this.sGroupName = _is.Read(this.sGroupName, 1, false);
        this.iGroupType = _is.Read(this.iGroupType, 2, false);
        this.iCategoryId = _is.Read(this.iCategoryId, 3, false);
    }

    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.vSkillProfile, "vSkillProfile");
        _ds.Display(this.sGroupName, "sGroupName");
        _ds.Display(this.iGroupType, "iGroupType");
        _ds.Display(this.iCategoryId, "iCategoryId");
    }
}
