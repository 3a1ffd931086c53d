/*
 * Defines JCE-serializable data records: a message tag, mobile display ranges, a large props item,
 * and several motorcade records. Each class derives from JceStruct and handles its properties
 * through three overrides. WriteTo puts every field on a JceOutputStream under a fixed numeric
 * tag, and ReadFrom pulls the same tags back from a JceInputStream with every field marked not
 * required. Display prints each field with its name through a JceDisplayer at a given nesting
 * level. Some structs embed others as properties: MobilePropsItem holds a MobileDisplayInfo,
 * MotorcadeBaseInfo and MotorcadeGatherDetail hold a MotorcadeFlag, and MotorcadeGatherBeginNotice
 * holds a MotorcadeGatherDetail, each passed to the same stream calls as scalar fields. The tag
 * numbers are the shared layout, so a field's tag in WriteTo must match its tag in ReadFrom and
 * must not change while peers still encode the old numbering.
 */
namespace ZENTERIX;

using System.Collections.Generic;

using System.Text;
using Wup.Jce;

/// <summary>
/// Pairs an int with a string under tags 0 and 1. Unlike MobileDisplayInfo and MobilePropsItem, its
/// numbering starts at 0 rather than 1.
/// </summary>
public sealed class MessageTagInfo : JceStruct
{
    /// <summary>
    /// Backing fields start at 0 and the empty string, so a new instance written before any
    /// assignment carries those values rather than nulls.
    /// </summary>
    private int _iAppId = 0;
    private string _sTag = "";
    public MessageTagInfo()
    {
    }

    public int iAppId
    {
        get
        {
            return this._iAppId;
        }

        set
        {
            this._iAppId = value;
        }
    }

    public string sTag
    {
        get
        {
            return this._sTag;
        }

        set
        {
            this._sTag = value;
        }
    }

    /// <summary>
    /// Fields are written in ascending tag order. The string goes through the overload with an
    /// extra true argument, as every string field in this file does, while numeric fields use the
    /// two-argument form.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.iAppId, 0);
        _os.Write(this.sTag, 1, true);
    }

    /// <summary>
    /// Each Read receives the field's current value, its tag, and false to mark the tag as not
    /// required. Its result is assigned straight back to the property, so the tag numbers here must
    /// stay identical to those in WriteTo.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        this.iAppId = _is.Read(this.iAppId, 0, false);
        this.sTag = _is.Read(this.sTag, 1, false);
    }

    /// <summary>
    /// Builds one JceDisplayer over the caller's builder and level, then prints each field with a
    /// label equal to its property name, in tag order.
    /// </summary>
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.iAppId, "iAppId");
        _ds.Display(this.sTag, "sTag");
    }
}

/// <summary>
/// Holds two int scope values under tags 1 and 2 and four int lists under tags 3 to 6. Tag 0 is not
/// used, so numbering here starts at 1.
/// </summary>
public sealed class MobileDisplayInfo : JceStruct
{
    /// <summary>
    /// Only the two int values have backing fields. The four lists are auto-properties further down
    /// with no initializer.
    /// </summary>
    private int _iMarqueeScopeMin = 0;
    private int _iMarqueeScopeMax = 0;
    public MobileDisplayInfo()
    {
    }

    public int iMarqueeScopeMin
    {
        get
        {
            return this._iMarqueeScopeMin;
        }

        set
        {
            this._iMarqueeScopeMin = value;
        }
    }

    public int iMarqueeScopeMax
    {
        get
        {
            return this._iMarqueeScopeMax;
        }

        set
        {
            this._iMarqueeScopeMax = value;
        }
    }

    /// <summary>
    /// None of the four list properties has an initializer, so on a new instance each is null until
    /// it is assigned or filled by ReadFrom. The int fields, by contrast, start at 0.
    /// </summary>
    public List<int> vCurrentVideoMin
    {
        get; set;
    }

    public List<int> vCurrentVideoMax
    {
        get; set;
    }

    public List<int> vAllVideoMin
    {
        get; set;
    }

    public List<int> vAllVideoMax
    {
        get; set;
    }

    /// <summary>
    /// Writes the two ints and then the four lists, each under its own tag from 1 to 6. The lists
    /// go through the same Write method name as the ints.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.iMarqueeScopeMin, 1);
        _os.Write(this.iMarqueeScopeMax, 2);
        _os.Write(this.vCurrentVideoMin, 3);
        _os.Write(this.vCurrentVideoMax, 4);
        _os.Write(this.vAllVideoMin, 5);
        _os.Write(this.vAllVideoMax, 6);
    }

    /// <summary>
    /// List reads use a Read overload whose result must be cast back to List&lt;int&gt;. Each call
    /// passes in the property's current value, so the property serves as both the argument and the
    /// assignment target.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        this.iMarqueeScopeMin = _is.Read(this.iMarqueeScopeMin, 1, false);
        this.iMarqueeScopeMax = _is.Read(this.iMarqueeScopeMax, 2, false);
        this.vCurrentVideoMin = (List<int>)_is.Read(this.vCurrentVideoMin, 3, false);
        this.vCurrentVideoMax = (List<int>)_is.Read(this.vCurrentVideoMax, 4, false);
        this.vAllVideoMin = (List<int>)_is.Read(this.vAllVideoMin, 5, false);
        this.vAllVideoMax = (List<int>)_is.Read(this.vAllVideoMax, 6, false);
    }

    /// <summary>
    /// Prints the two scope ints first, then the four lists, in the same order as the tags.
    /// </summary>
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.iMarqueeScopeMin, "iMarqueeScopeMin");
        _ds.Display(this.iMarqueeScopeMax, "iMarqueeScopeMax");
        _ds.Display(this.vCurrentVideoMin, "vCurrentVideoMin");
        _ds.Display(this.vCurrentVideoMax, "vCurrentVideoMax");
        _ds.Display(this.vAllVideoMin, "vAllVideoMin");
        _ds.Display(this.vAllVideoMax, "vAllVideoMax");
    }
}

/// <summary>
/// Carries 36 fields under tags 1 to 37, with tag 29 unused. It mixes ints, shorts, floats,
/// strings, lists of strings, longs, ints and structs, and the nested structs AppIdentity,
/// MobileDisplayInfo, SpecialInfo and EffectInfo.
/// </summary>
public sealed class MobilePropsItem : JceStruct
{
    private int _iPropsId = 0;
    private string _sPropsName = "";
    /// <summary>
    /// The three float fields start at 0 and travel under tags 3, 4 and 5. They are the only
    /// floating-point fields in this file.
    /// </summary>
    private float _fPropsYb = 0;
    private float _fPropsGreenBean = 0;
    private float _fPropsWhiteBean = 0;
    private int _iPropsMaxNum = 0;
    private int _iPropsWeights = 0;
    private int _iTemplateType = 0;
    /// <summary>
    /// iBanned, iFaceUSwitch, iDisplayCd and iCount are shorts, so their properties only hold
    /// -32768 to 32767. Their Read calls take and return short without a cast.
    /// </summary>
    private short _iBanned = 0;
    private int _iPropsGrade = 0;
    private int _iPropsGroupNum = 0;
    private int _iShelfStatus = 0;
    private string _sPropFaceu = "";
    private short _iFaceUSwitch = 0;
    private string _sPropsToolTip = "";
    private short _iDisplayCd = 0;
    private short _iCount = 0;
    private int _iVbCount = 0;
    private int _iPropsType = 0;
    private int _iPropsTypeLevel = 0;
    private int _iPropsPermission = 0;
    private int _iTabId = 0;
    private int _iButtonView = 0;
    private int _iPropsUseType = 0;
    /// <summary>
    /// Has no initializer, but as an int field it still starts at 0, like the explicitly
    /// initialized fields above it.
    /// </summary>
    private int _iPropsUpgradeType;
    public MobilePropsItem()
    {
    }

    public int iPropsId
    {
        get
        {
            return this._iPropsId;
        }

        set
        {
            this._iPropsId = value;
        }
    }

    public string sPropsName
    {
        get
        {
            return this._sPropsName;
        }

        set
        {
            this._sPropsName = value;
        }
    }

    public float fPropsYb
    {
        get
        {
            return this._fPropsYb;
        }

        set
        {
            this._fPropsYb = value;
        }
    }

    public float fPropsGreenBean
    {
        get
        {
            return this._fPropsGreenBean;
        }

        set
        {
            this._fPropsGreenBean = value;
        }
    }

    public float fPropsWhiteBean
    {
        get
        {
            return this._fPropsWhiteBean;
        }

        set
        {
            this._fPropsWhiteBean = value;
        }
    }

    /// <summary>
    /// vPropsNum is a list of strings. Like every list and nested-struct property in this class, it
    /// is an auto-property that is null on a new instance.
    /// </summary>
    public List<string> vPropsNum
    {
        get; set;
    }

    public int iPropsMaxNum
    {
        get
        {
            return this._iPropsMaxNum;
        }

        set
        {
            this._iPropsMaxNum = value;
        }
    }

    public int iPropsWeights
    {
        get
        {
            return this._iPropsWeights;
        }

        set
        {
            this._iPropsWeights = value;
        }
    }

    /// <summary>
    /// vPropsChannel, vPresenterUid and vPropsPersonUid are lists of long, read back with a cast to
    /// List&lt;long&gt; under tags 9, 17 and 35.
    /// </summary>
    public List<long> vPropsChannel
    {
        get; set;
    }

    /// <summary>
    /// tAppIdentity holds a single AppIdentity under tag 10. vAppIdentity further down holds a list
    /// of them under tag 19, and the two are encoded independently.
    /// </summary>
    public AppIdentity tAppIdentity
    {
        get; set;
    }

    /// <summary>
    /// Embeds the MobileDisplayInfo defined above, so that struct's six tags travel inside this
    /// struct's tag 11.
    /// </summary>
    public MobileDisplayInfo tDisplayInfo
    {
        get; set;
    }

    public int iTemplateType
    {
        get
        {
            return this._iTemplateType;
        }

        set
        {
            this._iTemplateType = value;
        }
    }

    public short iBanned
    {
        get
        {
            return this._iBanned;
        }

        set
        {
            this._iBanned = value;
        }
    }

    public int iPropsGrade
    {
        get
        {
            return this._iPropsGrade;
        }

        set
        {
            this._iPropsGrade = value;
        }
    }

    public int iPropsGroupNum
    {
        get
        {
            return this._iPropsGroupNum;
        }

        set
        {
            this._iPropsGroupNum = value;
        }
    }

    public int iShelfStatus
    {
        get
        {
            return this._iShelfStatus;
        }

        set
        {
            this._iShelfStatus = value;
        }
    }

    public List<long> vPresenterUid
    {
        get; set;
    }

    public string sPropFaceu
    {
        get
        {
            return this._sPropFaceu;
        }

        set
        {
            this._sPropFaceu = value;
        }
    }

    public List<AppIdentity> vAppIdentity
    {
        get; set;
    }

    /// <summary>
    /// A list of PropView structs under tag 20, cast back to List&lt;PropView&gt; when read.
    /// </summary>
    public List<PropView> vPropView
    {
        get; set;
    }

    public string sPropsToolTip
    {
        get
        {
            return this._sPropsToolTip;
        }

        set
        {
            this._sPropsToolTip = value;
        }
    }

    /// <summary>
    /// SpecialInfo sits under tag 22 and EffectInfo under tag 30, and both are cast back to their
    /// own types in ReadFrom.
    /// </summary>
    public SpecialInfo tSpecialInfo
    {
        get; set;
    }

    public short iFaceUSwitch
    {
        get
        {
            return this._iFaceUSwitch;
        }

        set
        {
            this._iFaceUSwitch = value;
        }
    }

    public short iDisplayCd
    {
        get
        {
            return this._iDisplayCd;
        }

        set
        {
            this._iDisplayCd = value;
        }
    }

    public short iCount
    {
        get
        {
            return this._iCount;
        }

        set
        {
            this._iCount = value;
        }
    }

    public int iVbCount
    {
        get
        {
            return this._iVbCount;
        }

        set
        {
            this._iVbCount = value;
        }
    }

    public int iPropsType
    {
        get
        {
            return this._iPropsType;
        }

        set
        {
            this._iPropsType = value;
        }
    }

    public int iPropsTypeLevel
    {
        get
        {
            return this._iPropsTypeLevel;
        }

        set
        {
            this._iPropsTypeLevel = value;
        }
    }

    public EffectInfo tEffectInfo
    {
        get; set;
    }

    public int iPropsPermission
    {
        get
        {
            return this._iPropsPermission;
        }

        set
        {
            this._iPropsPermission = value;
        }
    }

    public int iTabId
    {
        get
        {
            return this._iTabId;
        }

        set
        {
            this._iTabId = value;
        }
    }

    /// <summary>
    /// vExpandId is the only int list in this class and uses tag 33.
    /// </summary>
    public List<int> vExpandId
    {
        get; set;
    }

    public int iButtonView
    {
        get
        {
            return this._iButtonView;
        }

        set
        {
            this._iButtonView = value;
        }
    }

    public List<long> vPropsPersonUid
    {
        get; set;
    }

    public int iPropsUseType
    {
        get
        {
            return this._iPropsUseType;
        }

        set
        {
            this._iPropsUseType = value;
        }
    }

    public int iPropsUpgradeType
    {
        get
        {
            return this._iPropsUpgradeType;
        }

        set
        {
            this._iPropsUpgradeType = value;
        }
    }

    /// <summary>
    /// Writes tags 1 through 28 and then 30 through 37, with 29 unused. An added field needs a tag
    /// no field here already uses, and the same number must go into both WriteTo and ReadFrom.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.iPropsId, 1);
        // sPropsName, sPropFaceu and sPropsToolTip are the three string fields. Each is written
        // with the extra true argument, under tags 2, 18 and 21.
        _os.Write(this.sPropsName, 2, true);
        _os.Write(this.fPropsYb, 3);
        _os.Write(this.fPropsGreenBean, 4);
        _os.Write(this.fPropsWhiteBean, 5);
        _os.Write(this.vPropsNum, 6);
        _os.Write(this.iPropsMaxNum, 7);
        _os.Write(this.iPropsWeights, 8);
        _os.Write(this.vPropsChannel, 9);
        _os.Write(this.tAppIdentity, 10);
        _os.Write(this.tDisplayInfo, 11);
        _os.Write(this.iTemplateType, 12);
        _os.Write(this.iBanned, 13);
        _os.Write(this.iPropsGrade, 14);
        _os.Write(this.iPropsGroupNum, 15);
        _os.Write(this.iShelfStatus, 16);
        _os.Write(this.vPresenterUid, 17);
        _os.Write(this.sPropFaceu, 18, true);
        _os.Write(this.vAppIdentity, 19);
        _os.Write(this.vPropView, 20);
        _os.Write(this.sPropsToolTip, 21, true);
        _os.Write(this.tSpecialInfo, 22);
        _os.Write(this.iFaceUSwitch, 23);
        _os.Write(this.iDisplayCd, 24);
        _os.Write(this.iCount, 25);
        _os.Write(this.iVbCount, 26);
        _os.Write(this.iPropsType, 27);
        _os.Write(this.iPropsTypeLevel, 28);
        // The numbering jumps from 28 to 30 here. EffectInfo takes tag 30 and the later fields
        // follow in sequence up to 37.
        _os.Write(this.tEffectInfo, 30);
        _os.Write(this.iPropsPermission, 31);
        _os.Write(this.iTabId, 32);
        _os.Write(this.vExpandId, 33);
        _os.Write(this.iButtonView, 34);
        _os.Write(this.vPropsPersonUid, 35);
        _os.Write(this.iPropsUseType, 36);
        _os.Write(this.iPropsUpgradeType, 37);
    }

    /// <summary>
    /// Reads the same 36 tags that WriteTo writes, each marked not required. Lists and nested
    /// structs come back through an overload whose result is cast to the property's declared type,
    /// so a cast here must change whenever a property's type changes.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        this.iPropsId = _is.Read(this.iPropsId, 1, false);
        this.sPropsName = _is.Read(this.sPropsName, 2, false);
        this.fPropsYb = _is.Read(this.fPropsYb, 3, false);
        this.fPropsGreenBean = _is.Read(this.fPropsGreenBean, 4, false);
        this.fPropsWhiteBean = _is.Read(this.fPropsWhiteBean, 5, false);
        this.vPropsNum = (List<string>)_is.Read(this.vPropsNum, 6, false);
        this.iPropsMaxNum = _is.Read(this.iPropsMaxNum, 7, false);
        this.iPropsWeights = _is.Read(this.iPropsWeights, 8, false);
        this.vPropsChannel = (List<long>)_is.Read(this.vPropsChannel, 9, false);
        // The cast to AppIdentity, and the one to MobileDisplayInfo after it, assume the stream
        // yields those types for tags 10 and 11.
        this.tAppIdentity = (AppIdentity)_is.Read(this.tAppIdentity, 10, false);
        this.tDisplayInfo = (MobileDisplayInfo)_is.Read(this.tDisplayInfo, 11, false);
        this.iTemplateType = _is.Read(this.iTemplateType, 12, false);
        // Short fields read through the short overload and need no cast, the same as iFaceUSwitch,
        // iDisplayCd and iCount below.
        this.iBanned = _is.Read(this.iBanned, 13, false);
        this.iPropsGrade = _is.Read(this.iPropsGrade, 14, false);
        this.iPropsGroupNum = _is.Read(this.iPropsGroupNum, 15, false);
        this.iShelfStatus = _is.Read(this.iShelfStatus, 16, false);
        this.vPresenterUid = (List<long>)_is.Read(this.vPresenterUid, 17, false);
        this.sPropFaceu = _is.Read(this.sPropFaceu, 18, false);
        this.vAppIdentity = (List<AppIdentity>)_is.Read(this.vAppIdentity, 19, false);
        this.vPropView = (List<PropView>)_is.Read(this.vPropView, 20, false);
        this.sPropsToolTip = _is.Read(this.sPropsToolTip, 21, false);
        this.tSpecialInfo = (SpecialInfo)_is.Read(this.tSpecialInfo, 22, false);
        this.iFaceUSwitch = _is.Read(this.iFaceUSwitch, 23, false);
        this.iDisplayCd = _is.Read(this.iDisplayCd, 24, false);
        this.iCount = _is.Read(this.iCount, 25, false);
        this.iVbCount = _is.Read(this.iVbCount, 26, false);
        this.iPropsType = _is.Read(this.iPropsType, 27, false);
        this.iPropsTypeLevel = _is.Read(this.iPropsTypeLevel, 28, false);
        this.tEffectInfo = (EffectInfo)_is.Read(this.tEffectInfo, 30, false);
        this.iPropsPermission = _is.Read(this.iPropsPermission, 31, false);
        this.iTabId = _is.Read(this.iTabId, 32, false);
        this.vExpandId = (List<int>)_is.Read(this.vExpandId, 33, false);
        this.iButtonView = _is.Read(this.iButtonView, 34, false);
        this.vPropsPersonUid = (List<long>)_is.Read(this.vPropsPersonUid, 35, false);
        this.iPropsUseType = _is.Read(this.iPropsUseType, 36, false);
        this.iPropsUpgradeType = _is.Read(this.iPropsUpgradeType, 37, false);
    }

    /// <summary>
    /// Prints all 36 fields in tag order, each labelled with its property name, including the
    /// nested structs and lists.
    /// </summary>
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.iPropsId, "iPropsId");
        _ds.Display(this.sPropsName, "sPropsName");
        _ds.Display(this.fPropsYb, "fPropsYb");
        _ds.Display(this.fPropsGreenBean, "fPropsGreenBean");
        _ds.Display(this.fPropsWhiteBean, "fPropsWhiteBean");
        _ds.Display(this.vPropsNum, "vPropsNum");
        _ds.Display(this.iPropsMaxNum, "iPropsMaxNum");
        _ds.Display(this.iPropsWeights, "iPropsWeights");
        _ds.Display(this.vPropsChannel, "vPropsChannel");
        _ds.Display(this.tAppIdentity, "tAppIdentity");
        _ds.Display(this.tDisplayInfo, "tDisplayInfo");
        _ds.Display(this.iTemplateType, "iTemplateType");
        _ds.Display(this.iBanned, "iBanned");
        _ds.Display(this.iPropsGrade, "iPropsGrade");
        _ds.Display(this.iPropsGroupNum, "iPropsGroupNum");
        _ds.Display(this.iShelfStatus, "iShelfStatus");
        _ds.Display(this.vPresenterUid, "vPresenterUid");
        _ds.Display(this.sPropFaceu, "sPropFaceu");
        _ds.Display(this.vAppIdentity, "vAppIdentity");
        _ds.Display(this.vPropView, "vPropView");
        _ds.Display(this.sPropsToolTip, "sPropsToolTip");
        _ds.Display(this.tSpecialInfo, "tSpecialInfo");
        _ds.Display(this.iFaceUSwitch, "iFaceUSwitch");
        _ds.Display(this.iDisplayCd, "iDisplayCd");
        _ds.Display(this.iCount, "iCount");
        _ds.Display(this.iVbCount, "iVbCount");
        _ds.Display(this.iPropsType, "iPropsType");
        _ds.Display(this.iPropsTypeLevel, "iPropsTypeLevel");
        _ds.Display(this.tEffectInfo, "tEffectInfo");
        _ds.Display(this.iPropsPermission, "iPropsPermission");
        _ds.Display(this.iTabId, "iTabId");
        _ds.Display(this.vExpandId, "vExpandId");
        _ds.Display(this.iButtonView, "iButtonView");
        _ds.Display(this.vPropsPersonUid, "vPropsPersonUid");
        _ds.Display(this.iPropsUseType, "iPropsUseType");
        _ds.Display(this.iPropsUpgradeType, "iPropsUpgradeType");
    }
}

/// <summary>
/// Holds a 64-bit id at tag 0, a nested MotorcadeFlag at tag 1, and two strings at tags 2 and 3.
/// </summary>
public sealed class MotorcadeBaseInfo : JceStruct
{
    private long _lMotorcadeId = 0;
    private string _sName = "";
    private string _sNotice = "";
    public MotorcadeBaseInfo()
    {
    }

    public long lMotorcadeId
    {
        get
        {
            return this._lMotorcadeId;
        }

        set
        {
            this._lMotorcadeId = value;
        }
    }

    /// <summary>
    /// tFlag is an auto-property and is null on a new instance. The string fields, by contrast,
    /// start as empty strings.
    /// </summary>
    public MotorcadeFlag tFlag
    {
        get; set;
    }

    public string sName
    {
        get
        {
            return this._sName;
        }

        set
        {
            this._sName = value;
        }
    }

    public string sNotice
    {
        get
        {
            return this._sNotice;
        }

        set
        {
            this._sNotice = value;
        }
    }

    /// <summary>
    /// Writes the long id first, then the nested flag struct, then the two strings with the extra
    /// true argument.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.lMotorcadeId, 0);
        _os.Write(this.tFlag, 1);
        _os.Write(this.sName, 2, true);
        _os.Write(this.sNotice, 3, true);
    }

    /// <summary>
    /// Reads tags 0 to 3 back, each marked not required. The nested flag is cast back to
    /// MotorcadeFlag.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        this.lMotorcadeId = _is.Read(this.lMotorcadeId, 0, false);
        this.tFlag = (MotorcadeFlag)_is.Read(this.tFlag, 1, false);
        this.sName = _is.Read(this.sName, 2, false);
        this.sNotice = _is.Read(this.sNotice, 3, false);
    }

    /// <summary>
    /// Prints the id, flag, name and notice in tag order under the caller's level.
    /// </summary>
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.lMotorcadeId, "lMotorcadeId");
        _ds.Display(this.tFlag, "tFlag");
        _ds.Display(this.sName, "sName");
        _ds.Display(this.sNotice, "sNotice");
    }
}

/// <summary>
/// Holds two strings under tags 0 and 1. It is embedded by both MotorcadeBaseInfo and
/// MotorcadeGatherDetail, so a change to its tags changes how both encode.
/// </summary>
public sealed class MotorcadeFlag : JceStruct
{
    private string _sName = "";
    private string _sUrl = "";
    public MotorcadeFlag()
    {
    }

    public string sName
    {
        get
        {
            return this._sName;
        }

        set
        {
            this._sName = value;
        }
    }

    public string sUrl
    {
        get
        {
            return this._sUrl;
        }

        set
        {
            this._sUrl = value;
        }
    }

    /// <summary>
    /// Both strings are written with the extra true argument, in tag order 0 then 1.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.sName, 0, true);
        _os.Write(this.sUrl, 1, true);
    }

    /// <summary>
    /// Reads the two strings back, marked not required, assigning each result to its property.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        this.sName = _is.Read(this.sName, 0, false);
        this.sUrl = _is.Read(this.sUrl, 1, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.sName, "sName");
        _ds.Display(this.sUrl, "sUrl");
    }
}

/// <summary>
/// Wraps a 64-bit value at tag 0 around a full MotorcadeGatherDetail at tag 1, whose own twelve
/// tags are nested inside.
/// </summary>
public sealed class MotorcadeGatherBeginNotice : JceStruct
{
    private long _lPid = 0;
    public MotorcadeGatherBeginNotice()
    {
    }

    public long lPid
    {
        get
        {
            return this._lPid;
        }

        set
        {
            this._lPid = value;
        }
    }

    /// <summary>
    /// tDetailInfo is null on a new instance until it is assigned or read.
    /// </summary>
    public MotorcadeGatherDetail tDetailInfo
    {
        get; set;
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.lPid, 0);
        _os.Write(this.tDetailInfo, 1);
    }

    /// <summary>
    /// Reads the long and then the nested detail struct, casting the latter back to
    /// MotorcadeGatherDetail.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        this.lPid = _is.Read(this.lPid, 0, false);
        this.tDetailInfo = (MotorcadeGatherDetail)_is.Read(this.tDetailInfo, 1, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.lPid, "lPid");
        _ds.Display(this.tDetailInfo, "tDetailInfo");
    }
}

/// <summary>
/// Eleven backing fields plus a nested MotorcadeFlag make up twelve fields under tags 0 through 11,
/// with no gaps.
/// </summary>
public sealed class MotorcadeGatherDetail : JceStruct
{
    /// <summary>
    /// Four long fields (the ids, lGatherUid and lEndTime) use 64-bit storage, while the counters,
    /// status and role are ints.
    /// </summary>
    private long _lMotorcadeId = 0;
    private long _lGatherId = 0;
    private long _lGatherUid = 0;
    private long _lEndTime = 0;
    private int _iCountdown = 0;
    private int _iResponseCount = 0;
    /// <summary>
    /// Three string fields hold text values under tags 7, 8 and 9. All start empty and are written
    /// with the extra true argument.
    /// </summary>
    private string _sAppIcon = "";
    private string _sWebPCIcon = "";
    private string _sMotorcadeName = "";
    private int _iStatus = 0;
    private int _iUserRole = 0;
    public MotorcadeGatherDetail()
    {
    }

    public long lMotorcadeId
    {
        get
        {
            return this._lMotorcadeId;
        }

        set
        {
            this._lMotorcadeId = value;
        }
    }

    public long lGatherId
    {
        get
        {
            return this._lGatherId;
        }

        set
        {
            this._lGatherId = value;
        }
    }

    public long lGatherUid
    {
        get
        {
            return this._lGatherUid;
        }

        set
        {
            this._lGatherUid = value;
        }
    }

    /// <summary>
    /// Shares the MotorcadeFlag type with MotorcadeBaseInfo. Here it sits at tag 3, between
    /// lGatherUid and lEndTime, rather than at tag 1.
    /// </summary>
    public MotorcadeFlag tFlag
    {
        get; set;
    }

    public long lEndTime
    {
        get
        {
            return this._lEndTime;
        }

        set
        {
            this._lEndTime = value;
        }
    }

    public int iCountdown
    {
        get
        {
            return this._iCountdown;
        }

        set
        {
            this._iCountdown = value;
        }
    }

    public int iResponseCount
    {
        get
        {
            return this._iResponseCount;
        }

        set
        {
            this._iResponseCount = value;
        }
    }

    public string sAppIcon
    {
        get
        {
            return this._sAppIcon;
        }

        set
        {
            this._sAppIcon = value;
        }
    }

    public string sWebPCIcon
    {
        get
        {
            return this._sWebPCIcon;
        }

        set
        {
            this._sWebPCIcon = value;
        }
    }

    public string sMotorcadeName
    {
        get
        {
            return this._sMotorcadeName;
        }

        set
        {
            this._sMotorcadeName = value;
        }
    }

    public int iStatus
    {
        get
        {
            return this._iStatus;
        }

        set
        {
            this._iStatus = value;
        }
    }

    public int iUserRole
    {
        get
        {
            return this._iUserRole;
        }

        set
        {
            this._iUserRole = value;
        }
    }

    /// <summary>
    /// Writes tags 0 to 11 in ascending order. The nested flag at tag 3 is written in place among
    /// the scalar fields.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.lMotorcadeId, 0);
        _os.Write(this.lGatherId, 1);
        _os.Write(this.lGatherUid, 2);
        _os.Write(this.tFlag, 3);
        _os.Write(this.lEndTime, 4);
        _os.Write(this.iCountdown, 5);
        _os.Write(this.iResponseCount, 6);
        _os.Write(this.sAppIcon, 7, true);
        _os.Write(this.sWebPCIcon, 8, true);
        _os.Write(this.sMotorcadeName, 9, true);
        _os.Write(this.iStatus, 10);
        _os.Write(this.iUserRole, 11);
    }

    /// <summary>
    /// Reads the same twelve tags back, each marked not required. Only tFlag needs a cast.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        this.lMotorcadeId = _is.Read(this.lMotorcadeId, 0, false);
        this.lGatherId = _is.Read(this.lGatherId, 1, false);
        this.lGatherUid = _is.Read(this.lGatherUid, 2, false);
        this.tFlag = (MotorcadeFlag)_is.Read(this.tFlag, 3, false);
        this.lEndTime = _is.Read(this.lEndTime, 4, false);
        this.iCountdown = _is.Read(this.iCountdown, 5, false);
        this.iResponseCount = _is.Read(this.iResponseCount, 6, false);
        this.sAppIcon = _is.Read(this.sAppIcon, 7, false);
        this.sWebPCIcon = _is.Read(this.sWebPCIcon, 8, false);
        this.sMotorcadeName = _is.Read(this.sMotorcadeName, 9, false);
        this.iStatus = _is.Read(this.iStatus, 10, false);
        this.iUserRole = _is.Read(this.iUserRole, 11, false);
    }

    /// <summary>
    /// Prints all twelve fields in tag order, labelled by property name, under the caller's level.
    /// </summary>
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.lMotorcadeId, "lMotorcadeId");
        _ds.Display(this.lGatherId, "lGatherId");
        _ds.Display(this.lGatherUid, "lGatherUid");
        _ds.Display(this.tFlag, "tFlag");
        _ds.Display(this.lEndTime, "lEndTime");
        _ds.Display(this.iCountdown, "iCountdown");
        _ds.Display(this.iResponseCount, "iResponseCount");
        _ds.Display(this.sAppIcon, "sAppIcon");
        _ds.Display(this.sWebPCIcon, "sWebPCIcon");
        _ds.Display(this.sMotorcadeName, "sMotorcadeName");
        _ds.Display(this.iStatus, "iStatus");
        _ds.Display(this.iUserRole, "iUserRole");
    }
}
