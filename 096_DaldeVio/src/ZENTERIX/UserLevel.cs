/*
 * Defines a set of tagged binary messages in the Jce format: a result with an integer code and a
 * text message, an experience privilege, and the records that make up a user-level task. Every
 * class derives from JceStruct and implements the same three methods. WriteTo emits each field
 * under a fixed numeric tag, ReadFrom reads those tags back as optional values, and Display
 * appends a named text dump. UserLevelTaskInfo is the composite record. It nests lists of
 * UserLevelTaskPrize and UserLevelTaskAttachment, a string-to-string map, and one
 * UserLevelTaskLink and one UserLevelTaskTips, so serializing it recurses into those types. No
 * class shares state with another; each holds only its own fields.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Wup.Jce;
#nullable disable
namespace ZENTERIX;

/// <summary>
/// Carries an integer code at tag 0 and a message string at tag 1.
/// </summary>
public sealed class UpdateUserLevelTaskProgressRsp : JceStruct
{
    private int _iSuccess;
    private string _sMessage = "";

    public int iSuccess
    {
        get => _iSuccess;
        set => _iSuccess = value;
    }

    public string sMessage
    {
        get => _sMessage;
        set => _sMessage = value;
    }

    /// <summary>
    /// A reader matches fields by these tag numbers, not by name. If a number changes here, it must
    /// change in ReadFrom too, and any peer that still uses the current numbering will then read
    /// the wrong fields.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(iSuccess, 0);
        _os.Write(sMessage, 1, true);
    }

    /// <summary>
    /// Each Read takes the current value as its fallback and marks the tag as not required. If tag
    /// 1 is absent from the stream, sMessage keeps its prior value, which on a new instance is the
    /// empty string it was initialised with.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        iSuccess = _is.Read(iSuccess, 0, false);
        sMessage = _is.Read(sMessage, 1, false);
    }

    /// <summary>
    /// Appends each value under its name at indent level _level, in the same order as the tags.
    /// </summary>
    public override void Display(StringBuilder _os, int _level)
    {
        var jceDisplayer = new JceDisplayer(_os, _level);
        jceDisplayer.Display(iSuccess, "iSuccess");
        jceDisplayer.Display(sMessage, "sMessage");
    }
}

/// <summary>
/// Holds an int flag at tag 0, two long values at tags 1 and 2, and a string at tag 3.
/// </summary>
public sealed class UserLevelExpPrivilege : JceStruct
{
    /// <summary>
    /// Stored as an int rather than a bool, and nothing here limits its range, so any integer
    /// passes through WriteTo and ReadFrom unchanged.
    /// </summary>
    private int _iIsEnabled;
    private long _lExpireTime;
    private long _lRemainTime;
    private string _sEnableUrl = "";

    public int iIsEnabled
    {
        get => _iIsEnabled;
        set => _iIsEnabled = value;
    }

    public long lExpireTime
    {
        get => _lExpireTime;
        set => _lExpireTime = value;
    }

    public long lRemainTime
    {
        get => _lRemainTime;
        set => _lRemainTime = value;
    }

    public string sEnableUrl
    {
        get => _sEnableUrl;
        set => _sEnableUrl = value;
    }

    /// <summary>
    /// Tags go out in ascending order, 0 to 3, the same order ReadFrom reads them back.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(iIsEnabled, 0);
        _os.Write(lExpireTime, 1);
        _os.Write(lRemainTime, 2);
        _os.Write(sEnableUrl, 3, true);
    }

    /// <summary>
    /// A field missing from the stream keeps whatever value the instance already held, because each
    /// call passes that value in as its fallback.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        iIsEnabled = _is.Read(iIsEnabled, 0, false);
        lExpireTime = _is.Read(lExpireTime, 1, false);
        lRemainTime = _is.Read(lRemainTime, 2, false);
        sEnableUrl = _is.Read(sEnableUrl, 3, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        var jceDisplayer = new JceDisplayer(_os, _level);
        jceDisplayer.Display(iIsEnabled, "iIsEnabled");
        jceDisplayer.Display(lExpireTime, "lExpireTime");
        jceDisplayer.Display(lRemainTime, "lRemainTime");
        jceDisplayer.Display(sEnableUrl, "sEnableUrl");
    }
}

/// <summary>
/// Pairs an int at tag 0 with a raw byte list at tag 1. Nothing in this class interprets the bytes
/// by their type.
/// </summary>
public sealed class UserLevelTaskAttachment : JceStruct
{
    private int _iType;

    public int iType
    {
        get => _iType;
        set => _iType = value;
    }

    /// <summary>
    /// This auto-property has no initializer, so vData is null on a new instance. The string fields
    /// in this file differ: they start as empty strings.
    /// </summary>
    public List<byte> vData { get; set; }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(iType, 0);
        _os.Write(vData, 1);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        iType = _is.Read(iType, 0, false);
        // The generic Read returns object, so its result is cast back to List<byte>. The current
        // vData is passed in as the fallback for when tag 1 is absent.
        vData = (List<byte>)_is.Read<List<byte>>(vData, 1, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        var jceDisplayer = new JceDisplayer(_os, _level);
        jceDisplayer.Display(iType, "iType");
        // The generic overload takes the element type, byte, to print the list.
        jceDisplayer.Display<byte>(vData, "vData");
    }
}

/// <summary>
/// Task record carrying 27 tagged fields, from tag 0 (iId) to tag 26 (sBackImage). It nests prizes,
/// a rule map, a link, attachments and tips.
/// </summary>
public sealed class UserLevelTaskInfo : JceStruct
{
    /// <summary>
    /// Backing fields are grouped by type, not by tag. The order in which properties are written on
    /// the wire is fixed only by the sequence of calls in WriteTo and ReadFrom.
    /// </summary>
    private int _iHasADTask;
    private int _iId;
    private int _iProgress;
    private int _iReceivePrize;
    private int _iRuleId;
    private int _iTarget;
    private int _iTaskCategory;
    private int _iType;
    private int _iWeight;
    private long _lValidBegin;
    private long _lValidTime;
    private string _sBackImage = "";
    private string _sBizId = "";
    private string _sDesc = "";
    private string _sIcon = "";
    private string _sPrizeAction = "";
    private string _sPrizeText = "";
    private string _sTagIcon = "";

    private string _sTaskAction = "";
    private string _sTaskTemplate = "";
    private string _sTaskText = "";

    private string _sTitle = "";

    public int iId
    {
        get => _iId;
        set => _iId = value;
    }

    public int iTarget
    {
        get => _iTarget;
        set => _iTarget = value;
    }

    public int iProgress
    {
        get => _iProgress;
        set => _iProgress = value;
    }

    public int iReceivePrize
    {
        get => _iReceivePrize;
        set => _iReceivePrize = value;
    }

    public int iType
    {
        get => _iType;
        set => _iType = value;
    }

    public string sTitle
    {
        get => _sTitle;
        set => _sTitle = value;
    }

    public string sDesc
    {
        get => _sDesc;
        set => _sDesc = value;
    }

    public string sIcon
    {
        get => _sIcon;
        set => _sIcon = value;
    }

    public long lValidBegin
    {
        get => _lValidBegin;
        set => _lValidBegin = value;
    }

    public long lValidTime
    {
        get => _lValidTime;
        set => _lValidTime = value;
    }

    /// <summary>
    /// vPrize, mpRuleContent, tOutsideLink, vAttachment and tTips are auto-properties with no
    /// initializer. Each stays null until a caller assigns it or ReadFrom fills it.
    /// </summary>
    public List<UserLevelTaskPrize> vPrize { get; set; }

    public int iRuleId
    {
        get => _iRuleId;
        set => _iRuleId = value;
    }

    public Dictionary<string, string> mpRuleContent { get; set; }

    public string sBizId
    {
        get => _sBizId;
        set => _sBizId = value;
    }

    public string sTaskAction
    {
        get => _sTaskAction;
        set => _sTaskAction = value;
    }

    public string sTaskText
    {
        get => _sTaskText;
        set => _sTaskText = value;
    }

    public string sPrizeAction
    {
        get => _sPrizeAction;
        set => _sPrizeAction = value;
    }

    public string sPrizeText
    {
        get => _sPrizeText;
        set => _sPrizeText = value;
    }

    public int iHasADTask
    {
        get => _iHasADTask;
        set => _iHasADTask = value;
    }

    public int iTaskCategory
    {
        get => _iTaskCategory;
        set => _iTaskCategory = value;
    }

    public UserLevelTaskLink tOutsideLink { get; set; }

    public string sTaskTemplate
    {
        get => _sTaskTemplate;
        set => _sTaskTemplate = value;
    }

    public List<UserLevelTaskAttachment> vAttachment { get; set; }

    public UserLevelTaskTips tTips { get; set; }

    public string sTagIcon
    {
        get => _sTagIcon;
        set => _sTagIcon = value;
    }

    public int iWeight
    {
        get => _iWeight;
        set => _iWeight = value;
    }

    public string sBackImage
    {
        get => _sBackImage;
        set => _sBackImage = value;
    }

    /// <summary>
    /// Writes tags 0 through 26 in ascending order. A new field should take the next unused tag,
    /// 27, and be added to WriteTo, ReadFrom and Display together. Reusing or shifting an existing
    /// number would misread data from any peer using the current numbering.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(iId, 0);
        _os.Write(iTarget, 1);
        _os.Write(iProgress, 2);
        _os.Write(iReceivePrize, 3);
        _os.Write(iType, 4);
        // Each string property is written with the extra true argument; in this file the int,
        // long, list, map and struct writes never pass it.
        _os.Write(sTitle, 5, true);
        _os.Write(sDesc, 6, true);
        _os.Write(sIcon, 7, true);
        _os.Write(lValidBegin, 8);
        _os.Write(lValidTime, 9);
        // These casts choose which Write overload runs. The two lists go as object, the map as
        // IDictionary, and tOutsideLink and tTips as JceStruct, so each nested struct is
        // serialized through its own WriteTo.
        _os.Write((object)vPrize, 10);
        _os.Write(iRuleId, 11);
        _os.Write((IDictionary)mpRuleContent, 12);
        _os.Write(sBizId, 13, true);
        _os.Write(sTaskAction, 14, true);
        _os.Write(sTaskText, 15, true);
        _os.Write(sPrizeAction, 16, true);
        _os.Write(sPrizeText, 17, true);
        _os.Write(iHasADTask, 18);
        _os.Write(iTaskCategory, 19);
        _os.Write((JceStruct)tOutsideLink, 20);
        _os.Write(sTaskTemplate, 21, true);
        _os.Write((object)vAttachment, 22);
        _os.Write((JceStruct)tTips, 23);
        _os.Write(sTagIcon, 24, true);
        _os.Write(iWeight, 25);
        _os.Write(sBackImage, 26, true);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        // Reads follow the same ascending tag order as WriteTo. Every tag is optional, so a field
        // missing from the stream keeps its current value.
        iId = _is.Read(iId, 0, false);
        iTarget = _is.Read(iTarget, 1, false);
        iProgress = _is.Read(iProgress, 2, false);
        iReceivePrize = _is.Read(iReceivePrize, 3, false);
        iType = _is.Read(iType, 4, false);
        sTitle = _is.Read(sTitle, 5, false);
        sDesc = _is.Read(sDesc, 6, false);
        sIcon = _is.Read(sIcon, 7, false);
        lValidBegin = _is.Read(lValidBegin, 8, false);
        lValidTime = _is.Read(lValidTime, 9, false);
        // For list, map and struct tags, the existing property value is passed in as both template
        // and fallback, and the object result is cast back to the property's declared type.
        vPrize = (List<UserLevelTaskPrize>)_is.Read<List<UserLevelTaskPrize>>(vPrize, 10, false);
        iRuleId = _is.Read(iRuleId, 11, false);
        mpRuleContent = (Dictionary<string, string>)_is.Read<Dictionary<string, string>>(mpRuleContent, 12, false);
        sBizId = _is.Read(sBizId, 13, false);
        sTaskAction = _is.Read(sTaskAction, 14, false);
        sTaskText = _is.Read(sTaskText, 15, false);
        sPrizeAction = _is.Read(sPrizeAction, 16, false);
        sPrizeText = _is.Read(sPrizeText, 17, false);
        iHasADTask = _is.Read(iHasADTask, 18, false);
        iTaskCategory = _is.Read(iTaskCategory, 19, false);
        // If tag 20 is absent, tOutsideLink keeps its prior value, which is null on an instance
        // where it was never set.
        tOutsideLink = (UserLevelTaskLink)_is.Read<UserLevelTaskLink>(tOutsideLink, 20, false);
        sTaskTemplate = _is.Read(sTaskTemplate, 21, false);
        vAttachment = (List<UserLevelTaskAttachment>)_is.Read<List<UserLevelTaskAttachment>>(vAttachment, 22, false);
        tTips = (UserLevelTaskTips)_is.Read<UserLevelTaskTips>(tTips, 23, false);
        sTagIcon = _is.Read(sTagIcon, 24, false);
        iWeight = _is.Read(iWeight, 25, false);
        sBackImage = _is.Read(sBackImage, 26, false);
    }

    /// <summary>
    /// Uses the generic Display overloads for the lists, the map and the nested structs. The scalar
    /// and string fields go through the plain overloads.
    /// </summary>
    public override void Display(StringBuilder _os, int _level)
    {
        var jceDisplayer = new JceDisplayer(_os, _level);
        jceDisplayer.Display(iId, "iId");
        jceDisplayer.Display(iTarget, "iTarget");
        jceDisplayer.Display(iProgress, "iProgress");
        jceDisplayer.Display(iReceivePrize, "iReceivePrize");
        jceDisplayer.Display(iType, "iType");
        jceDisplayer.Display(sTitle, "sTitle");
        jceDisplayer.Display(sDesc, "sDesc");
        jceDisplayer.Display(sIcon, "sIcon");
        jceDisplayer.Display(lValidBegin, "lValidBegin");
        jceDisplayer.Display(lValidTime, "lValidTime");
        jceDisplayer.Display<UserLevelTaskPrize>(vPrize, "vPrize");
        jceDisplayer.Display(iRuleId, "iRuleId");
        jceDisplayer.Display<string, string>(mpRuleContent, "mpRuleContent");
        jceDisplayer.Display(sBizId, "sBizId");
        jceDisplayer.Display(sTaskAction, "sTaskAction");
        jceDisplayer.Display(sTaskText, "sTaskText");
        jceDisplayer.Display(sPrizeAction, "sPrizeAction");
        jceDisplayer.Display(sPrizeText, "sPrizeText");
        jceDisplayer.Display(iHasADTask, "iHasADTask");
        jceDisplayer.Display(iTaskCategory, "iTaskCategory");
        jceDisplayer.Display<UserLevelTaskLink>(tOutsideLink, "tOutsideLink");
        jceDisplayer.Display(sTaskTemplate, "sTaskTemplate");
        jceDisplayer.Display<UserLevelTaskAttachment>(vAttachment, "vAttachment");
        jceDisplayer.Display<UserLevelTaskTips>(tTips, "tTips");
        jceDisplayer.Display(sTagIcon, "sTagIcon");
        jceDisplayer.Display(iWeight, "iWeight");
        jceDisplayer.Display(sBackImage, "sBackImage");
    }
}

/// <summary>
/// Two strings: sLaunchUrl at tag 0 and sDownloadUrl at tag 1. Tags follow the order of the
/// properties, not the order in which the backing fields are declared.
/// </summary>
public sealed class UserLevelTaskLink : JceStruct
{
    private string _sDownloadUrl = "";
    private string _sLaunchUrl = "";

    public string sLaunchUrl
    {
        get => _sLaunchUrl;
        set => _sLaunchUrl = value;
    }

    public string sDownloadUrl
    {
        get => _sDownloadUrl;
        set => _sDownloadUrl = value;
    }

    public override void WriteTo(JceOutputStream _os)
    {
        // Both strings are written with the extra true argument, as every string write in this
        // file is.
        _os.Write(sLaunchUrl, 0, true);
        _os.Write(sDownloadUrl, 1, true);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        sLaunchUrl = _is.Read(sLaunchUrl, 0, false);
        sDownloadUrl = _is.Read(sDownloadUrl, 1, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        var jceDisplayer = new JceDisplayer(_os, _level);
        jceDisplayer.Display(sLaunchUrl, "sLaunchUrl");
        jceDisplayer.Display(sDownloadUrl, "sDownloadUrl");
    }
}

/// <summary>
/// Prize entry nested in UserLevelTaskInfo.vPrize. It holds an int type at tag 0, a string id at
/// tag 1, a long count at tag 2, and a name and an icon string at tags 3 and 4.
/// </summary>
public sealed class UserLevelTaskPrize : JceStruct
{
    private int _iPrizeType;
    /// <summary>
    /// Declared as long, so counts beyond the int range are representable. The same long type has
    /// to be used when it is read back.
    /// </summary>
    private long _lPrizeNum;
    private string _sPrizeIcon = "";
    private string _sPrizeId = "";

    private string _sPrizeName = "";

    public int iPrizeType
    {
        get => _iPrizeType;
        set => _iPrizeType = value;
    }

    public string sPrizeId
    {
        get => _sPrizeId;
        set => _sPrizeId = value;
    }

    public long lPrizeNum
    {
        get => _lPrizeNum;
        set => _lPrizeNum = value;
    }

    public string sPrizeName
    {
        get => _sPrizeName;
        set => _sPrizeName = value;
    }

    public string sPrizeIcon
    {
        get => _sPrizeIcon;
        set => _sPrizeIcon = value;
    }

    /// <summary>
    /// The order is int, string, long, string, string under tags 0 to 4. ReadFrom reads them in
    /// that same order.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(iPrizeType, 0);
        _os.Write(sPrizeId, 1, true);
        _os.Write(lPrizeNum, 2);
        _os.Write(sPrizeName, 3, true);
        _os.Write(sPrizeIcon, 4, true);
    }

    /// <summary>
    /// The field types here must match WriteTo tag for tag, or the values land in the wrong
    /// properties.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        iPrizeType = _is.Read(iPrizeType, 0, false);
        sPrizeId = _is.Read(sPrizeId, 1, false);
        lPrizeNum = _is.Read(lPrizeNum, 2, false);
        sPrizeName = _is.Read(sPrizeName, 3, false);
        sPrizeIcon = _is.Read(sPrizeIcon, 4, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        var jceDisplayer = new JceDisplayer(_os, _level);
        jceDisplayer.Display(iPrizeType, "iPrizeType");
        jceDisplayer.Display(sPrizeId, "sPrizeId");
        jceDisplayer.Display(lPrizeNum, "lPrizeNum");
        jceDisplayer.Display(sPrizeName, "sPrizeName");
        jceDisplayer.Display(sPrizeIcon, "sPrizeIcon");
    }
}

/// <summary>
/// Nested in UserLevelTaskInfo.tTips. The backing fields are declared as sBody, sTitle, iIsEnabled,
/// but the tags run the other way: iIsEnabled at 0, sTitle at 1, sBody at 2.
/// </summary>
public sealed class UserLevelTaskTips : JceStruct
{
    private string _sBody = "";
    private string _sTitle = "";

    /// <summary>
    /// This int flag is not range-checked, so any value passes through WriteTo and ReadFrom
    /// unchanged.
    /// </summary>
    private int _iIsEnabled;

    public int iIsEnabled
    {
        get => _iIsEnabled;
        set => _iIsEnabled = value;
    }

    public string sTitle
    {
        get => _sTitle;
        set => _sTitle = value;
    }

    public string sBody
    {
        get => _sBody;
        set => _sBody = value;
    }

    /// <summary>
    /// The tag sequence 0, 1, 2 here has to stay in step with ReadFrom and with any peer that
    /// decodes this struct.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(iIsEnabled, 0);
        _os.Write(sTitle, 1, true);
        _os.Write(sBody, 2, true);
    }

    /// <summary>
    /// Each read falls back to the current value, so a stream carrying only tag 0 leaves sTitle and
    /// sBody as the empty strings they were initialised with.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        iIsEnabled = _is.Read(iIsEnabled, 0, false);
        sTitle = _is.Read(sTitle, 1, false);
        sBody = _is.Read(sBody, 2, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        var jceDisplayer = new JceDisplayer(_os, _level);
        jceDisplayer.Display(iIsEnabled, "iIsEnabled");
        jceDisplayer.Display(sTitle, "sTitle");
        jceDisplayer.Display(sBody, "sBody");
    }
}
