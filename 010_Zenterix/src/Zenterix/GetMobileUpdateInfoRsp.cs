/*
 * Serializes a twelve-field reply of ints, strings and a string list under contiguous Jce tags 0
 * to 11. WriteTo, ReadFrom and Display all walk the fields in tag order, so adding a field means
 * adding a new tag in all three. Every scalar sits in a private backing field with a plain
 * property over it.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX;

public sealed class GetMobileUpdateInfoRsp : JceStruct
{
    private int _iIsUpdate;

    public int iIsUpdate
    {
        get => _iIsUpdate;
        set => _iIsUpdate = value;
    }

    private int _iIsUpdateType;

    public int iIsUpdateType
    {
        get => _iIsUpdateType;
        set => _iIsUpdateType = value;
    }

    /// <summary>
    /// Each string backing field starts empty. A new instance reading a reply that omits tag 2, 3,
    /// 4, 6 or 9 leaves the matching string empty rather than null.
    /// </summary>
    private string _sInfo = "";

    public string sInfo
    {
        get => _sInfo;
        set => _sInfo = value;
    }

    /// <summary>
    /// sNewVersion is a string here, while UpdateInfo.NewVersion is a Version, so any copy between
    /// them needs parsing.
    /// </summary>
    private string _sNewVersion = "";

    public string sNewVersion
    {
        get => _sNewVersion;
        set => _sNewVersion = value;
    }

    private string _sAppUrl = "";

    public string sAppUrl
    {
        get => _sAppUrl;
        set => _sAppUrl = value;
    }

    private int _iTipType;

    public int iTipType
    {
        get => _iTipType;
        set => _iTipType = value;
    }

    private string _sMd5 = "";

    public string sMd5
    {
        get => _sMd5;
        set => _sMd5 = value;
    }

    private int _iRuleId;

    public int iRuleId
    {
        get => _iRuleId;
        set => _iRuleId = value;
    }

    private int _iVersionCode;

    public int iVersionCode
    {
        get => _iVersionCode;
        set => _iVersionCode = value;
    }

    private string _sFileMd5 = "";

    public string sFileMd5
    {
        get => _sFileMd5;
        set => _sFileMd5 = value;
    }

    private int _iIsSilenceDown;

    public int iIsSilenceDown
    {
        get => _iIsSilenceDown;
        set => _iIsSilenceDown = value;
    }

    /// <summary>
    /// The only member without a backing field or initializer. It stays null on a new instance
    /// until set or read with tag 11 present.
    /// </summary>
    public List<string> vYunDownLoadLink { get; set; }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(iIsUpdate, 0);
        _os.Write(iIsUpdateType, 1);
        _os.Write(sInfo, 2, true);
        _os.Write(sNewVersion, 3, true);
        _os.Write(sAppUrl, 4, true);
        _os.Write(iTipType, 5);
        _os.Write(sMd5, 6, true);
        _os.Write(iRuleId, 7);
        _os.Write(iVersionCode, 8);
        _os.Write(sFileMd5, 9, true);
        _os.Write(iIsSilenceDown, 10);
        _os.Write(vYunDownLoadLink, 11);
    }

    /// <summary>
    /// Every tag is optional, so a reply missing a tag leaves that property at its current value.
    /// On a new instance that is 0 for ints and empty for strings.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        iIsUpdate = _is.Read(iIsUpdate, 0, false);
        iIsUpdateType = _is.Read(iIsUpdateType, 1, false);
        sInfo = _is.Read(sInfo, 2, false);
        sNewVersion = _is.Read(sNewVersion, 3, false);
        sAppUrl = _is.Read(sAppUrl, 4, false);
        iTipType = _is.Read(iTipType, 5, false);
        sMd5 = _is.Read(sMd5, 6, false);
        iRuleId = _is.Read(iRuleId, 7, false);
        iVersionCode = _is.Read(iVersionCode, 8, false);
        sFileMd5 = _is.Read(sFileMd5, 9, false);
        iIsSilenceDown = _is.Read(iIsSilenceDown, 10, false);
        vYunDownLoadLink = (List<string>) _is.Read(vYunDownLoadLink, 11, false);
    }

    /// <summary>
    /// JceDisplayer writes each field under its property name at indentation _level.
    /// </summary>
    public override void Display(StringBuilder _os, int _level)
    {
        var jceDisplayer = new JceDisplayer(_os, _level);
        jceDisplayer.Display(iIsUpdate, "iIsUpdate");
        jceDisplayer.Display(iIsUpdateType, "iIsUpdateType");
        jceDisplayer.Display(sInfo, "sInfo");
        jceDisplayer.Display(sNewVersion, "sNewVersion");
        jceDisplayer.Display(sAppUrl, "sAppUrl");
        jceDisplayer.Display(iTipType, "iTipType");
        jceDisplayer.Display(sMd5, "sMd5");
        jceDisplayer.Display(iRuleId, "iRuleId");
        jceDisplayer.Display(iVersionCode, "iVersionCode");
        jceDisplayer.Display(sFileMd5, "sFileMd5");
        jceDisplayer.Display(iIsSilenceDown, "iIsSilenceDown");
        jceDisplayer.Display(vYunDownLoadLink, "vYunDownLoadLink");
    }
}
