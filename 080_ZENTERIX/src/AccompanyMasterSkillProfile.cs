/*
 * Describes one master's offering for a skill as a JCE struct: ids, level, order and customer
 * counts, price, a voice intro with its length, a license string, a star value, an introduction,
 * two tag lists and a discount struct, on tags 0 to 13. WriteTo and ReadFrom handle the tags in
 * the same ascending order, and Display prints each under its property name. Strings start empty
 * and numbers at 0, while the two AccompanyTag lists and the discount struct start null until set
 * or read.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX;

public sealed class AccompanyMasterSkillProfile : JceStruct
{
    public AccompanyMasterSkillProfile()
    {
    }

    private long _lMasterUid;
    private int _iSkillId;
    /// <summary>
    /// The five string fields start as empty strings rather than null.
    /// </summary>
    private string _sLevel = "";
    private int _iOrderCount;
    private int _iPrice;
    private string _sVoiceIntro = "";
    private int _iVoiceLength;
    private string _sSkillLicense = "";
    private int _iStar;
    private string _sIntroduce = "";
    private int _iCustomerCount;

    public long lMasterUid {
        get => _lMasterUid;
        set => this._lMasterUid = value;
    }

    public int iSkillId {
        get => _iSkillId;
        set => this._iSkillId = value;
    }

    public string sLevel {
        get => _sLevel;
        set => this._sLevel = value;
    }

    public int iOrderCount {
        get => _iOrderCount;
        set => this._iOrderCount = value;
    }

    public int iPrice {
        get => _iPrice;
        set => this._iPrice = value;
    }

    public string sVoiceIntro {
        get => _sVoiceIntro;
        set => this._sVoiceIntro = value;
    }

    /// <summary>
    /// vTags and vExtTag both hold AccompanyTag entries but travel at different tags, 6 and 12, so
    /// they stay separate on the wire.
    /// </summary>
    public List<AccompanyTag> vTags { get; set; }

    public int iVoiceLength {
        get => _iVoiceLength;
        set => this._iVoiceLength = value;
    }

    public string sSkillLicense {
        get => _sSkillLicense;
        set => this._sSkillLicense = value;
    }

    public int iStar {
        get => _iStar;
        set => this._iStar = value;
    }

    public string sIntroduce {
        get => _sIntroduce;
        set => this._sIntroduce = value;
    }

    public ACDiscountsPriceInfo tDiscountsInfo { get; set; }

    public List<AccompanyTag> vExtTag { get; set; }

    public int iCustomerCount {
        get => _iCustomerCount;
        set => this._iCustomerCount = value;
    }


    /// <summary>
    /// Strings are written with an extra true argument and nested values go through cast overloads;
    /// every tag here must match the one ReadFrom uses for the same field.
    /// </summary>
    public override void WriteTo(JceOutputStream _os) {
        _os.Write(lMasterUid, 0);
        _os.Write(iSkillId, 1);
        _os.Write(sLevel, 2, true);
        _os.Write(iOrderCount, 3);
        _os.Write(iPrice, 4);
        _os.Write(sVoiceIntro, 5, true);
        // The (object) cast binds the list to the general Write overload; ReadFrom casts the
        // result back to List<AccompanyTag>.
        _os.Write((object)vTags, 6);
        _os.Write(iVoiceLength, 7);
        _os.Write(sSkillLicense, 8, true);
        _os.Write(iStar, 9);
        _os.Write(sIntroduce, 10, true);
        // tDiscountsInfo uses the same ACDiscountsPriceInfo type as the discount field in the
        // order-creation request.
        _os.Write((JceStruct)tDiscountsInfo, 11);
        _os.Write((object)vExtTag, 12);
        _os.Write(iCustomerCount, 13);
    }

    /// <summary>
    /// Reads run forward in ascending tag order and none is required, so a missing tag keeps the
    /// field's current value, such as 0 for iStar on a new instance.
    /// </summary>
    public override void ReadFrom(JceInputStream _is) {
        this.lMasterUid = _is.Read(this.lMasterUid, 0, false);
        this.iSkillId = _is.Read(this.iSkillId, 1, false);
        this.sLevel = _is.Read(this.sLevel, 2, false);
        this.iOrderCount = _is.Read(this.iOrderCount, 3, false);
        this.iPrice = _is.Read(this.iPrice, 4, false);
        this.sVoiceIntro = _is.Read(this.sVoiceIntro, 5, false);
        this.vTags = (List<AccompanyTag>)_is.Read(this.vTags, 6, false);
        this.iVoiceLength = _is.Read(this.iVoiceLength, 7, false);
        this.sSkillLicense = _is.Read(this.sSkillLicense, 8, false);
        this.iStar = _is.Read(this.iStar, 9, false);
        this.sIntroduce = _is.Read(this.sIntroduce, 10, false);
        this.tDiscountsInfo = (ACDiscountsPriceInfo)_is.Read(this.tDiscountsInfo, 11, false);
        // The cast from the stream's result matches the List<AccompanyTag> type that WriteTo sent
        // at tag 12.
        this.vExtTag = (List<AccompanyTag>)_is.Read(this.vExtTag, 12, false);
        this.iCustomerCount = _is.Read(this.iCustomerCount, 13, false);
    }

    /// <summary>
    /// Display follows the tag order, so fields print in wire order.
    /// </summary>
    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.lMasterUid, "lMasterUid");
        _ds.Display(this.iSkillId, "iSkillId");
        _ds.Display(this.sLevel, "sLevel");
        _ds.Display(this.iOrderCount, "iOrderCount");
        _ds.Display(this.iPrice, "iPrice");
        _ds.Display(this.sVoiceIntro, "sVoiceIntro");
        _ds.Display(this.vTags, "vTags");
        _ds.Display(this.iVoiceLength, "iVoiceLength");
        _ds.Display(this.sSkillLicense, "sSkillLicense");
        _ds.Display(this.iStar, "iStar");
        _ds.Display(this.sIntroduce, "sIntroduce");
        _ds.Display(this.tDiscountsInfo, "tDiscountsInfo");
        _ds.Display(this.vExtTag, "vExtTag");
        _ds.Display(this.iCustomerCount, "iCustomerCount");
    }
}
