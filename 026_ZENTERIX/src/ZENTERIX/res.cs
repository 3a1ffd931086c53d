/*
 * Defines serializable message structs for an on-TV feature: a directly dispatched award entry,
 * display customization (barrage, flag, panel), a session's counters with per-type barrage counts,
 * an end notice, and packaged items. Each struct writes its fields to a JceOutputStream under
 * fixed numeric tags in WriteTo and restores them from a JceInputStream under the same tags in
 * ReadFrom. Display appends named values to a StringBuilder through JceDisplayer. OnTVGameInfo
 * nests OnTVSettingInfo and OnTVData, OnTVData holds a list of OnTVItemBarrageCount, and
 * OnTVCfgDiy nests three customization structs, so serialization recurses through these members.
 * Tag numbers, not field names, link writer and reader.
 */
namespace ZENTERIX {
using System.Collections.Generic;
using System.Text;
using Wup.Jce;
/// <summary>
/// 直接派奖项目
/// </summary>
public sealed class onTvBigAwardItem : JceStruct {
public onTvBigAwardItem() {
}
/// <summary>
/// Writes the seven fields under tags 0 to 6. The reader matches fields only by these numbers, so
/// changing a tag here without the same change in ReadFrom and on the peer puts values in the wrong
/// field or drops them.
/// </summary>
public override void WriteTo(JceOutputStream _os) {
_os.Write(this.lPid, 0);
_os.Write(this.sNickName, 1, true);
_os.Write(this.sAvatarUrl, 2, true);
_os.Write(this.iRoomId, 3);
_os.Write(this.sAwardName, 4, true);
_os.Write(this.iCountDown, 5);
_os.Write(this.iStatus, 6);
}
/// <summary>
/// Every Read passes the current property value and false as the required flag. An absent tag is
/// therefore not an error, and the field keeps what it held before, which is 0 or "" for a freshly
/// constructed instance.
/// </summary>
public override void ReadFrom(JceInputStream _is) {
this.lPid = _is.Read(this.lPid, 0, false);
this.sNickName = _is.Read(this.sNickName, 1, false);
this.sAvatarUrl = _is.Read(this.sAvatarUrl, 2, false);
this.iRoomId = _is.Read(this.iRoomId, 3, false);
this.sAwardName = _is.Read(this.sAwardName, 4, false);
this.iCountDown = _is.Read(this.iCountDown, 5, false);
this.iStatus = _is.Read(this.iStatus, 6, false);
}
/// <summary>
/// Appends each field with its name at the given indentation level. Display only builds text and is
/// not involved in WriteTo or ReadFrom.
/// </summary>
public override void Display(StringBuilder _os, int _level) {
JceDisplayer _ds = new JceDisplayer(_os, _level);
_ds.Display(this.lPid, "lPid");
_ds.Display(this.sNickName, "sNickName");
_ds.Display(this.sAvatarUrl, "sAvatarUrl");
_ds.Display(this.iRoomId, "iRoomId");
_ds.Display(this.sAwardName, "sAwardName");
_ds.Display(this.iCountDown, "iCountDown");
_ds.Display(this.iStatus, "iStatus");
}
private long _lPid;
public long lPid {
get {
return _lPid;
}
set {
_lPid = value;
}
}
/// <summary>
/// String fields start as "" rather than null, so a new instance never exposes a null string unless
/// a caller assigns one.
/// </summary>
private string _sNickName = "";
/// <summary>
/// 用户昵称
/// </summary>
public string sNickName {
get {
return _sNickName;
}
set {
_sNickName = value;
}
}
private string _sAvatarUrl = "";
/// <summary>
/// 用户头像
/// </summary>
public string sAvatarUrl {
get {
return _sAvatarUrl;
}
set {
_sAvatarUrl = value;
}
}
private int _iRoomId;
/// <summary>
/// 主播房间
/// </summary>
public int iRoomId {
get {
return _iRoomId;
}
set {
_iRoomId = value;
}
}
private string _sAwardName = "";
/// <summary>
/// 奖品名称
/// </summary>
public string sAwardName {
get {
return _sAwardName;
}
set {
_sAwardName = value;
}
}
private int _iCountDown;
/// <summary>
/// 倒计时
/// </summary>
public int iCountDown {
get {
return _iCountDown;
}
set {
_iCountDown = value;
}
}
/// <summary>
/// The setter stores any int without checking it, so values outside the documented states still
/// round-trip unchanged.
/// </summary>
private int _iStatus;
/// <summary>
/// 0等待开始，1已开始，2已暂停，3已删除
/// </summary>
public int iStatus {
get {
return _iStatus;
}
set {
_iStatus = value;
}
}
}; // end of struct onTvBigAwardItem

public sealed class OnTVCfgDiy : JceStruct {
public OnTVCfgDiy() {
}
/// <summary>
/// Writes the three nested structs under tags 0 to 2. Each nested value is serialized through its
/// own WriteTo when the stream reaches it.
/// </summary>
public override void WriteTo(JceOutputStream _os) {
_os.Write(this.tBarrage, 0);
_os.Write(this.tFlag, 1);
_os.Write(this.tPanel, 2);
}
/// <summary>
/// The value read for each struct tag comes back as a base type and is cast to the concrete nested
/// type before assignment.
/// </summary>
public override void ReadFrom(JceInputStream _is) {
this.tBarrage = (ZENTERIX.OnTVCfgDiyBarrage)_is.Read(this.tBarrage, 0, false);
this.tFlag = (ZENTERIX.OnTVCfgDiyFlag)_is.Read(this.tFlag, 1, false);
this.tPanel = (ZENTERIX.OnTVCfgDiyPanel)_is.Read(this.tPanel, 2, false);
}
public override void Display(StringBuilder _os, int _level) {
JceDisplayer _ds = new JceDisplayer(_os, _level);
_ds.Display(this.tBarrage, "tBarrage");
_ds.Display(this.tFlag, "tFlag");
_ds.Display(this.tPanel, "tPanel");
}
/// <summary>
/// Nested struct fields have no initializer and stay null until they are assigned or read.
/// </summary>
private ZENTERIX.OnTVCfgDiyBarrage _tBarrage;
public ZENTERIX.OnTVCfgDiyBarrage tBarrage {
get {
return _tBarrage;
}
set {
_tBarrage = value;
}
}
private ZENTERIX.OnTVCfgDiyFlag _tFlag;
public ZENTERIX.OnTVCfgDiyFlag tFlag {
get {
return _tFlag;
}
set {
_tFlag = value;
}
}
private ZENTERIX.OnTVCfgDiyPanel _tPanel;
public ZENTERIX.OnTVCfgDiyPanel tPanel {
get {
return _tPanel;
}
set {
_tPanel = value;
}
}
}; // end of struct OnTVCfgDiy

public sealed class OnTVCfgDiyFlag : JceStruct {
public OnTVCfgDiyFlag() {
}
public override void WriteTo(JceOutputStream _os) {
_os.Write(this.sName, 0, true);
_os.Write(this.sPic, 1, true);
}
public override void ReadFrom(JceInputStream _is) {
this.sName = _is.Read(this.sName, 0, false);
this.sPic = _is.Read(this.sPic, 1, false);
}
public override void Display(StringBuilder _os, int _level) {
JceDisplayer _ds = new JceDisplayer(_os, _level);
_ds.Display(this.sName, "sName");
_ds.Display(this.sPic, "sPic");
}
/// <summary>
/// sName has a non-empty default, so a read where tag 0 is absent leaves this label in place rather
/// than an empty string.
/// </summary>
private string _sName = "上电视";
public string sName {
get {
return _sName;
}
set {
_sName = value;
}
}
/// <summary>
/// sPic also has a non-empty default, which likewise survives a read that lacks tag 1.
/// </summary>
private string _sPic = "http://cdn.example/ontv_<ua>.png";
public string sPic {
get {
return _sPic;
}
set {
_sPic = value;
}
}
}; // end of struct OnTVCfgDiyFlag

public sealed class OnTVCfgDiyPanel : JceStruct {
public OnTVCfgDiyPanel() {
}
/// <summary>
/// All six fields are strings written under tags 0 to 5, in the same order that ReadFrom reads them
/// back.
/// </summary>
public override void WriteTo(JceOutputStream _os) {
_os.Write(this.sLogo, 0, true);
_os.Write(this.sButtonIcon, 1, true);
_os.Write(this.sAD, 2, true);
_os.Write(this.sName, 3, true);
_os.Write(this.sADJump, 4, true);
_os.Write(this.sUIJson, 5, true);
}
public override void ReadFrom(JceInputStream _is) {
this.sLogo = _is.Read(this.sLogo, 0, false);
this.sButtonIcon = _is.Read(this.sButtonIcon, 1, false);
this.sAD = _is.Read(this.sAD, 2, false);
this.sName = _is.Read(this.sName, 3, false);
this.sADJump = _is.Read(this.sADJump, 4, false);
this.sUIJson = _is.Read(this.sUIJson, 5, false);
}
public override void Display(StringBuilder _os, int _level) {
JceDisplayer _ds = new JceDisplayer(_os, _level);
_ds.Display(this.sLogo, "sLogo");
_ds.Display(this.sButtonIcon, "sButtonIcon");
_ds.Display(this.sAD, "sAD");
_ds.Display(this.sName, "sName");
_ds.Display(this.sADJump, "sADJump");
_ds.Display(this.sUIJson, "sUIJson");
}
private string _sLogo = "";
public string sLogo {
get {
return _sLogo;
}
set {
_sLogo = value;
}
}
private string _sButtonIcon = "";
public string sButtonIcon {
get {
return _sButtonIcon;
}
set {
_sButtonIcon = value;
}
}
private string _sAD = "";
public string sAD {
get {
return _sAD;
}
set {
_sAD = value;
}
}
private string _sName = "";
public string sName {
get {
return _sName;
}
set {
_sName = value;
}
}
private string _sADJump = "";
public string sADJump {
get {
return _sADJump;
}
set {
_sADJump = value;
}
}
/// <summary>
/// sUIJson is held as an opaque string; nothing here parses or validates its content.
/// </summary>
private string _sUIJson = "";
public string sUIJson {
get {
return _sUIJson;
}
set {
_sUIJson = value;
}
}
}; // end of struct OnTVCfgDiyPanel

public sealed class OnTVData : JceStruct {
public OnTVData() {
}
/// <summary>
/// Writes tags 0 to 6. The list at tag 6 carries one OnTVItemBarrageCount per entry, and each entry
/// is written through its own WriteTo.
/// </summary>
public override void WriteTo(JceOutputStream _os) {
_os.Write(this.lOnTVId, 0);
_os.Write(this.iBarrageNum, 1);
_os.Write(this.lStartTS, 2);
_os.Write(this.iLeftTime, 3);
_os.Write(this.iUserNum, 4);
_os.Write(this.lEndTS, 5);
_os.Write(this.vItemBarrageCount, 6);
}
public override void ReadFrom(JceInputStream _is) {
this.lOnTVId = _is.Read(this.lOnTVId, 0, false);
this.iBarrageNum = _is.Read(this.iBarrageNum, 1, false);
this.lStartTS = _is.Read(this.lStartTS, 2, false);
this.iLeftTime = _is.Read(this.iLeftTime, 3, false);
this.iUserNum = _is.Read(this.iUserNum, 4, false);
this.lEndTS = _is.Read(this.lEndTS, 5, false);
// The list is read back as an object and cast to the element list type. If tag 6 is absent, the
// property keeps its previous value, which is null on a new instance.
this.vItemBarrageCount = (List<ZENTERIX.OnTVItemBarrageCount>)_is.Read(this.vItemBarrageCount, 6, false);
}
public override void Display(StringBuilder _os, int _level) {
JceDisplayer _ds = new JceDisplayer(_os, _level);
_ds.Display(this.lOnTVId, "lOnTVId");
_ds.Display(this.iBarrageNum, "iBarrageNum");
_ds.Display(this.lStartTS, "lStartTS");
_ds.Display(this.iLeftTime, "iLeftTime");
_ds.Display(this.iUserNum, "iUserNum");
_ds.Display(this.lEndTS, "lEndTS");
_ds.Display(this.vItemBarrageCount, "vItemBarrageCount");
}
private long _lOnTVId;
public long lOnTVId {
get {
return _lOnTVId;
}
set {
_lOnTVId = value;
}
}
private int _iBarrageNum;
public int iBarrageNum {
get {
return _iBarrageNum;
}
set {
_iBarrageNum = value;
}
}
private long _lStartTS;
public long lStartTS {
get {
return _lStartTS;
}
set {
_lStartTS = value;
}
}
private int _iLeftTime;
public int iLeftTime {
get {
return _iLeftTime;
}
set {
_iLeftTime = value;
}
}
private int _iUserNum;
public int iUserNum {
get {
return _iUserNum;
}
set {
_iUserNum = value;
}
}
private int _lEndTS;
public int lEndTS {
get {
return _lEndTS;
}
set {
_lEndTS = value;
}
}
/// <summary>
/// Unlike the string fields, this list has no initializer, so consumers must handle null on an
/// instance that was never read or assigned.
/// </summary>
private List<ZENTERIX.OnTVItemBarrageCount> _vItemBarrageCount;
public List<ZENTERIX.OnTVItemBarrageCount> vItemBarrageCount {
get {
return _vItemBarrageCount;
}
set {
_vItemBarrageCount = value;
}
}
}; // end of struct OnTVData

public sealed class OnTVEndNotice : JceStruct {
public OnTVEndNotice() {
}
/// <summary>
/// Carries only the session id at tag 0, so the notice decodes to that single value.
/// </summary>
public override void WriteTo(JceOutputStream _os) {
_os.Write(this.lOnTVId, 0);
}
public override void ReadFrom(JceInputStream _is) {
this.lOnTVId = _is.Read(this.lOnTVId, 0, false);
}
public override void Display(StringBuilder _os, int _level) {
JceDisplayer _ds = new JceDisplayer(_os, _level);
_ds.Display(this.lOnTVId, "lOnTVId");
}
private long _lOnTVId;
/// <summary>
/// 直播暨小喇叭ID
/// </summary>
public long lOnTVId {
get {
return _lOnTVId;
}
set {
_lOnTVId = value;
}
}
}; // end of struct OnTVEndNotice

public sealed class OnTVGameInfo : JceStruct {
public OnTVGameInfo() {
}
/// <summary>
/// Bundles the id at tag 0 with the settings struct at tag 1 and the running data at tag 2. lOnTVId
/// is held separately from the nested structs, and nothing here keeps them in step.
/// </summary>
public override void WriteTo(JceOutputStream _os) {
_os.Write(this.lOnTVId, 0);
_os.Write(this.tSettingInfo, 1);
_os.Write(this.tData, 2);
}
public override void ReadFrom(JceInputStream _is) {
this.lOnTVId = _is.Read(this.lOnTVId, 0, false);
this.tSettingInfo = (ZENTERIX.OnTVSettingInfo)_is.Read(this.tSettingInfo, 1, false);
this.tData = (ZENTERIX.OnTVData)_is.Read(this.tData, 2, false);
}
public override void Display(StringBuilder _os, int _level) {
JceDisplayer _ds = new JceDisplayer(_os, _level);
_ds.Display(this.lOnTVId, "lOnTVId");
_ds.Display(this.tSettingInfo, "tSettingInfo");
_ds.Display(this.tData, "tData");
}
private long _lOnTVId;
public long lOnTVId {
get {
return _lOnTVId;
}
set {
_lOnTVId = value;
}
}
private ZENTERIX.OnTVSettingInfo _tSettingInfo;
public ZENTERIX.OnTVSettingInfo tSettingInfo {
get {
return _tSettingInfo;
}
set {
_tSettingInfo = value;
}
}
private ZENTERIX.OnTVData _tData;
public ZENTERIX.OnTVData tData {
get {
return _tData;
}
set {
_tData = value;
}
}
}; // end of struct OnTVGameInfo

public sealed class OnTVItemBarrageCount : JceStruct {
public OnTVItemBarrageCount() {
}
/// <summary>
/// The tag layout here puts type, color, count and content at tags 0 to 3 and the item id and count
/// at tags 4 and 5. OnTVItemPackage uses a different layout for the shared names, so bytes from one
/// cannot be read as the other.
/// </summary>
public override void WriteTo(JceOutputStream _os) {
_os.Write(this.iTVType, 0);
_os.Write(this.iTVColor, 1);
_os.Write(this.iNum, 2);
_os.Write(this.sContent, 3, true);
_os.Write(this.iItemId, 4);
_os.Write(this.iItemNum, 5);
}
public override void ReadFrom(JceInputStream _is) {
this.iTVType = _is.Read(this.iTVType, 0, false);
this.iTVColor = _is.Read(this.iTVColor, 1, false);
this.iNum = _is.Read(this.iNum, 2, false);
this.sContent = _is.Read(this.sContent, 3, false);
this.iItemId = _is.Read(this.iItemId, 4, false);
this.iItemNum = _is.Read(this.iItemNum, 5, false);
}
public override void Display(StringBuilder _os, int _level) {
JceDisplayer _ds = new JceDisplayer(_os, _level);
_ds.Display(this.iTVType, "iTVType");
_ds.Display(this.iTVColor, "iTVColor");
_ds.Display(this.iNum, "iNum");
_ds.Display(this.sContent, "sContent");
_ds.Display(this.iItemId, "iItemId");
_ds.Display(this.iItemNum, "iItemNum");
}
/// <summary>
/// A fresh instance reports type 0 until it is set or read, because the field has no initializer.
/// </summary>
private int _iTVType;
/// <summary>
/// 直播暨小喇叭类型
/// 0-系统 （账面数值）
/// 1-礼物（记在家族与厅堂）
/// 2-额外（记在家族与厅堂）
/// </summary>
public int iTVType {
get {
return _iTVType;
}
set {
_iTVType = value;
}
}
/// <summary>
/// The documented range is not enforced, and the default of 0 lies outside it until a value is
/// assigned or read.
/// </summary>
private int _iTVColor;
/// <summary>
/// 直播暨小喇叭颜色（1-7共7种）
/// </summary>
public int iTVColor {
get {
return _iTVColor;
}
set {
_iTVColor = value;
}
}
/// <summary>
/// iNum exists only in this struct; OnTVItemPackage has no counterpart, which is one reason the two
/// layouts differ.
/// </summary>
private int _iNum;
/// <summary>
/// 直播暨小喇叭弹幕个数
/// </summary>
public int iNum {
get {
return _iNum;
}
set {
_iNum = value;
}
}
private string _sContent = "";
/// <summary>
/// 直播暨小喇叭规则
/// </summary>
public string sContent {
get {
return _sContent;
}
set {
_sContent = value;
}
}
private int _iItemId;
public int iItemId {
get {
return _iItemId;
}
set {
_iItemId = value;
}
}
private int _iItemNum;
public int iItemNum {
get {
return _iItemNum;
}
set {
_iItemNum = value;
}
}
}; // end of struct OnTVItemBarrageCount

public sealed class OnTVItemPackage : JceStruct {
public OnTVItemPackage() {
}
/// <summary>
/// Writes iItemId and iItemNum at tags 0 and 1, ahead of the type, color and content fields at tags
/// 2 to 4. This is the reverse of OnTVItemBarrageCount's order for the same names.
/// </summary>
public override void WriteTo(JceOutputStream _os) {
_os.Write(this.iItemId, 0);
_os.Write(this.iItemNum, 1);
_os.Write(this.iTVType, 2);
_os.Write(this.iTVColor, 3);
_os.Write(this.sContent, 4, true);
}
/// <summary>
/// Reads tags 0 to 4 in the order WriteTo wrote them. Each tag is optional, so a partial message
/// leaves the untouched fields at their current values.
/// </summary>
public override void ReadFrom(JceInputStream _is) {
this.iItemId = _is.Read(this.iItemId, 0, false);
this.iItemNum = _is.Read(this.iItemNum, 1, false);
this.iTVType = _is.Read(this.iTVType, 2, false);
this.iTVColor = _is.Read(this.iTVColor, 3, false);
this.sContent = _is.Read(this.sContent, 4, false);
}
/// <summary>
/// Lists the fields in tag order, matching WriteTo, so the debug text mirrors the wire layout.
/// </summary>
public override void Display(StringBuilder _os, int _level) {
JceDisplayer _ds = new JceDisplayer(_os, _level);
_ds.Display(this.iItemId, "iItemId");
_ds.Display(this.iItemNum, "iItemNum");
_ds.Display(this.iTVType, "iTVType");
_ds.Display(this.iTVColor, "iTVColor");
_ds.Display(this.sContent, "sContent");
}
private int _iItemId;
public int iItemId {
get {
return _iItemId;
}
set {
_iItemId = value;
}
}
private int _iItemNum;
public int iItemNum {
get {
return _iItemNum;
}
set {
_iItemNum = value;
}
}
private int _iTVType;
/// <summary>
/// 直播暨小喇叭类型
/// 0-系统 （账面数值）
/// 1-礼物（记在家族与厅堂）
/// 2-额外（记在家族与厅堂）
/// </summary>
public int iTVType {
get {
return _iTVType;
}
set {
_iTVType = value;
}
}
private int _iTVColor;
/// <summary>
/// 直播暨小喇叭颜色（1-7共7种）
/// </summary>
public int iTVColor {
get {
return _iTVColor;
}
set {
_iTVColor = value;
}
}
/// <summary>
/// Defaults to "", so a read that lacks tag 4 leaves an empty rule string rather than null.
/// </summary>
private string _sContent = "";
/// <summary>
/// 直播暨小喇叭规则
/// </summary>
public string sContent {
get {
return _sContent;
}
set {
_sContent = value;
}
}
}; // end of struct OnTVItemPackage

}
