/*
 * Carries the display and resource settings of one prop: its type; many picture, banner, animation
 * and download strings; a few int flags and positions; and one short value. These are serialised
 * under Jce tags 1 to 30. Tag 0 is never written or read, so the numbering starts at 1. WriteTo,
 * ReadFrom and Display each walk all thirty fields in the same tag order. Every string starts
 * empty and every number starts at 0. Nothing in the class parses or checks the strings, so size
 * and time values stay as text for callers to interpret.
 */
using System.Text;

namespace ZENTERIX;


/// <summary>
/// 道具属性
/// </summary>
public sealed class PropsIdentity : Wup.Jce.JceStruct {
    /// <summary>
    /// The only field ahead of the strings. It is written at tag 1 because this layout leaves tag 0
    /// unused.
    /// </summary>
    private int _iPropsIdType;

    /// <summary>
    /// 道具类型
    /// </summary>
    public int iPropsIdType {
        get {
            return _iPropsIdType;
        }

        set {
            _iPropsIdType = value;
        }
    }

    /// <summary>
    /// Opaque text at tag 2. The class never inspects it, so whatever meaning the sender gives it
    /// passes through unchanged.
    /// </summary>
    private string _sPropsPic18 = "";

    /// <summary>
    /// 一级道具MP3下载链接(体验服) 授权报厅忽略(正式服)Pk道具资源下载地址(24*24)
    /// </summary>
    public string sPropsPic18 {
        get {
            return _sPropsPic18;
        }

        set {
            _sPropsPic18 = value;
        }
    }

    /// <summary>
    /// Same treatment at tag 3: the string is stored, sent and displayed without any check.
    /// </summary>
    private string _sPropsPic24 = "";

    /// <summary>
    /// 授权验证提示(体验服) 授权签名上报地址(正式服)Pk道具资源下载地址(48*48)
    /// </summary>
    public string sPropsPic24 {
        get {
            return _sPropsPic24;
        }

        set {
            _sPropsPic24 = value;
        }
    }

    private string _sPropsPicGif = "";

    /// <summary>
    /// Gif下载链接
    /// </summary>
    public string sPropsPicGif {
        get {
            return _sPropsPicGif;
        }

        set {
            _sPropsPicGif = value;
        }
    }

    /// <summary>
    /// First of a banner trio at tags 5 to 7: a resource string, a size string and a time string.
    /// </summary>
    private string _sPropsBannerResource = "";

    /// <summary>
    /// 贵族弹幕背景图
    /// </summary>
    public string sPropsBannerResource {
        get {
            return _sPropsBannerResource;
        }

        set {
            _sPropsBannerResource = value;
        }
    }

    /// <summary>
    /// Kept as a string in the stated form. Splitting it into height and spacing is left to whoever
    /// reads the field, since nothing here does it.
    /// </summary>
    private string _sPropsBannerSize = "";

    /// <summary>
    /// 贵族弹幕高和左右间距大小(形如(100|10))
    /// </summary>
    public string sPropsBannerSize {
        get {
            return _sPropsBannerSize;
        }

        set {
            _sPropsBannerSize = value;
        }
    }

    /// <summary>
    /// A duration held as text, not as a number, so it round-trips at tag 7 exactly as received,
    /// including an empty string.
    /// </summary>
    private string _sPropsBannerMaxTime = "";

    /// <summary>
    /// 贵族弹幕时长配置
    /// </summary>
    public string sPropsBannerMaxTime {
        get {
            return _sPropsBannerMaxTime;
        }

        set {
            _sPropsBannerMaxTime = value;
        }
    }

    /// <summary>
    /// The chat banner trio at tags 8 to 10 mirrors the banner trio at tags 5 to 7: a resource, a
    /// size string and a time string.
    /// </summary>
    private string _sPropsChatBannerResource = "";

    /// <summary>
    /// 聊天区飞弹背景图
    /// </summary>
    public string sPropsChatBannerResource {
        get {
            return _sPropsChatBannerResource;
        }

        set {
            _sPropsChatBannerResource = value;
        }
    }

    private string _sPropsChatBannerSize = "";

    /// <summary>
    /// 聊天区飞弹高和左右间距大小(形如(100|10))
    /// </summary>
    public string sPropsChatBannerSize {
        get {
            return _sPropsChatBannerSize;
        }

        set {
            _sPropsChatBannerSize = value;
        }
    }

    private string _sPropsChatBannerMaxTime = "";

    /// <summary>
    /// 聊天区飞弹库存时间
    /// </summary>
    public string sPropsChatBannerMaxTime {
        get {
            return _sPropsChatBannerMaxTime;
        }

        set {
            _sPropsChatBannerMaxTime = value;
        }
    }

    /// <summary>
    /// Int position at tag 11, the first numeric field after the run of strings at tags 2 to 10.
    /// </summary>
    private int _iPropsChatBannerPos;

    /// <summary>
    /// 聊天区飞弹贵族弹幕出现的位置
    /// </summary>
    public int iPropsChatBannerPos {
        get {
            return _iPropsChatBannerPos;
        }

        set {
            _iPropsChatBannerPos = value;
        }
    }

    /// <summary>
    /// An int rather than a bool, written at tag 12. The class stores whatever value arrives
    /// without mapping it to true or false.
    /// </summary>
    private int _iPropsChatBannerIsCombo;

    /// <summary>
    /// 是否是combo公聊
    /// </summary>
    public int iPropsChatBannerIsCombo {
        get {
            return _iPropsChatBannerIsCombo;
        }

        set {
            _iPropsChatBannerIsCombo = value;
        }
    }

    /// <summary>
    /// Free text at tag 13, sent as is.
    /// </summary>
    private string _sPropsRollContent = "";

    /// <summary>
    /// 打赏道具公告
    /// </summary>
    public string sPropsRollContent {
        get {
            return _sPropsRollContent;
        }

        set {
            _sPropsRollContent = value;
        }
    }

    /// <summary>
    /// Int style code at tag 14. This class defines no values for it.
    /// </summary>
    private int _iPropsBannerAnimationstyle;

    /// <summary>
    /// 聊天现实动画样式
    /// </summary>
    public int iPropsBannerAnimationstyle {
        get {
            return _iPropsBannerAnimationstyle;
        }

        set {
            _iPropsBannerAnimationstyle = value;
        }
    }

    /// <summary>
    /// String at tag 15, stored without validation.
    /// </summary>
    private string _sPropFaceu = "";

    /// <summary>
    /// 道具萌颜类型
    /// </summary>
    public string sPropFaceu {
        get {
            return _sPropFaceu;
        }

        set {
            _sPropFaceu = value;
        }
    }

    /// <summary>
    /// Sits at tag 16 here but at tag 2 in PropsIdentityGod, so the two classes do not share a tag
    /// for this field.
    /// </summary>
    private string _sPropH5Resource = "";

    /// <summary>
    /// H5礼物拉取地址
    /// </summary>
    public string sPropH5Resource {
        get {
            return _sPropH5Resource;
        }

        set {
            _sPropH5Resource = value;
        }
    }

    /// <summary>
    /// String at tag 17. A peer that stops at this tag leaves every later field at its default
    /// after ReadFrom.
    /// </summary>
    private string _sPropsWeb = "";

    /// <summary>
    /// 版本信息
    /// </summary>
    public string sPropsWeb {
        get {
            return _sPropsWeb;
        }

        set {
            _sPropsWeb = value;
        }
    }

    /// <summary>
    /// An int, so it goes through the int Write and Read overloads at tag 18, unlike the string
    /// fields around it.
    /// </summary>
    private int _sWitch;

    /// <summary>
    /// 开关
    /// </summary>
    public int sWitch {
        get {
            return _sWitch;
        }

        set {
            _sWitch = value;
        }
    }

    /// <summary>
    /// Free string at tag 19. No format is enforced here.
    /// </summary>
    private string _sCornerMark = "";

    public string sCornerMark {
        get {
            return _sCornerMark;
        }

        set {
            _sCornerMark = value;
        }
    }

    /// <summary>
    /// Int at tag 20. No mapping from id to style exists in this class.
    /// </summary>
    private int _iPropViewId;

    /// <summary>
    /// 道具视图的id用于区分不同玩法的不同展示样式
    /// </summary>
    public int iPropViewId {
        get {
            return _iPropViewId;
        }

        set {
            _iPropViewId = value;
        }
    }

    /// <summary>
    /// String at tag 21, paired by position with the short frame value at tag 22.
    /// </summary>
    private string _sPropStreamerResource = "";

    /// <summary>
    /// 美女
    /// </summary>
    public string sPropStreamerResource {
        get {
            return _sPropStreamerResource;
        }

        set {
            _sPropStreamerResource = value;
        }
    }

    /// <summary>
    /// A short, so it goes through the short overloads at tag 22 and is limited to the range -32768
    /// to 32767. Changing its type to int would change which Write and Read overloads the compiler
    /// picks for this tag.
    /// </summary>
    private short _iStreamerFrameRate;

    /// <summary>
    /// 当前播放多少帧
    /// </summary>
    public short iStreamerFrameRate {
        get {
            return _iStreamerFrameRate;
        }

        set {
            _iStreamerFrameRate = value;
        }
    }

    /// <summary>
    /// String at tag 23.
    /// </summary>
    private string _sPropsPic108 = "";

    /// <summary>
    /// 108道具
    /// </summary>
    public string sPropsPic108 {
        get {
            return _sPropsPic108;
        }

        set {
            _sPropsPic108 = value;
        }
    }

    /// <summary>
    /// Tag 24 here. PropsIdentityGod carries the same-named field at tag 3.
    /// </summary>
    private string _sPcBannerResource = "";

    /// <summary>
    /// pc端贵族图片地址
    /// </summary>
    public string sPcBannerResource {
        get {
            return _sPcBannerResource;
        }

        set {
            _sPcBannerResource = value;
        }
    }

    /// <summary>
    /// Tag 25 here, placed before sPropBigGiftWeb. PropsIdentityGod swaps the pair, putting Web at
    /// tag 4 and Pc at tag 5.
    /// </summary>
    private string _sPropBigGiftPc = "";

    /// <summary>
    /// 厅大礼物PC端gif
    /// </summary>
    public string sPropBigGiftPc {
        get {
            return _sPropBigGiftPc;
        }

        set {
            _sPropBigGiftPc = value;
        }
    }

    /// <summary>
    /// Tag 26 here and tag 4 in PropsIdentityGod.
    /// </summary>
    private string _sPropBigGiftWeb = "";

    /// <summary>
    /// 厅大礼物Web端视频
    /// </summary>
    public string sPropBigGiftWeb {
        get {
            return _sPropBigGiftWeb;
        }

        set {
            _sPropBigGiftWeb = value;
        }
    }

    /// <summary>
    /// Int at tag 27, unlike the short iStreamerFrameRate at tag 22, so the two numeric values have
    /// different ranges.
    /// </summary>
    private int _iWebBigGiftFrameRate;

    /// <summary>
    /// 打赏道具播放时长
    /// </summary>
    public int iWebBigGiftFrameRate {
        get {
            return _iWebBigGiftFrameRate;
        }

        set {
            _iWebBigGiftFrameRate = value;
        }
    }

    /// <summary>
    /// The static and dynamic web addresses sit at adjacent tags 28 and 29.
    /// </summary>
    private string _sPropWebStaticDown = "";

    /// <summary>
    /// 静态道具下载地址Web端
    /// </summary>
    public string sPropWebStaticDown {
        get {
            return _sPropWebStaticDown;
        }

        set {
            _sPropWebStaticDown = value;
        }
    }

    private string _sPropWebDynamicDown = "";

    /// <summary>
    /// 道具动画下载地址Web端
    /// </summary>
    public string sPropWebDynamicDown {
        get {
            return _sPropWebDynamicDown;
        }

        set {
            _sPropWebDynamicDown = value;
        }
    }

    /// <summary>
    /// The last field, at tag 30. Any field added after it needs a new tag that is written, read
    /// and displayed at the same position in all three methods.
    /// </summary>
    private string _sPropPCDown = "";

    /// <summary>
    /// 道具下载地址PC端
    /// </summary>
    public string sPropPCDown {
        get {
            return _sPropPCDown;
        }

        set {
            _sPropPCDown = value;
        }
    }

    public PropsIdentity() {
    }

    /// <summary>
    /// Starts at tag 1 and runs through 30 with no gaps. String writes pass false as a third
    /// argument, while the int and short writes take only a value and a tag.
    /// </summary>
    public override void WriteTo(Wup.Jce.JceOutputStream _os) {
        _os.Write(this._iPropsIdType, 1);
        _os.Write(this._sPropsPic18, 2, false);
        _os.Write(this._sPropsPic24, 3, false);
        _os.Write(this._sPropsPicGif, 4, false);
        _os.Write(this._sPropsBannerResource, 5, false);
        _os.Write(this._sPropsBannerSize, 6, false);
        _os.Write(this._sPropsBannerMaxTime, 7, false);
        _os.Write(this._sPropsChatBannerResource, 8, false);
        _os.Write(this._sPropsChatBannerSize, 9, false);
        _os.Write(this._sPropsChatBannerMaxTime, 10, false);
        _os.Write(this._iPropsChatBannerPos, 11);
        _os.Write(this._iPropsChatBannerIsCombo, 12);
        _os.Write(this._sPropsRollContent, 13, false);
        _os.Write(this._iPropsBannerAnimationstyle, 14);
        _os.Write(this._sPropFaceu, 15, false);
        _os.Write(this._sPropH5Resource, 16, false);
        _os.Write(this._sPropsWeb, 17, false);
        _os.Write(this._sWitch, 18);
        _os.Write(this._sCornerMark, 19, false);
        _os.Write(this._iPropViewId, 20);
        _os.Write(this._sPropStreamerResource, 21, false);
        _os.Write(this._iStreamerFrameRate, 22);
        _os.Write(this._sPropsPic108, 23, false);
        _os.Write(this._sPcBannerResource, 24, false);
        _os.Write(this._sPropBigGiftPc, 25, false);
        _os.Write(this._sPropBigGiftWeb, 26, false);
        _os.Write(this._iWebBigGiftFrameRate, 27);
        _os.Write(this._sPropWebStaticDown, 28, false);
        _os.Write(this._sPropWebDynamicDown, 29, false);
        _os.Write(this._sPropPCDown, 30, false);
    }

    /// <summary>
    /// Each of the thirty reads is optional and passes the current value. For example, a stream
    /// that ends at tag 17 leaves sWitch at 0 and sPropPCDown empty on a fresh instance.
    /// </summary>
    public override void ReadFrom(Wup.Jce.JceInputStream _is) {
        this._iPropsIdType = _is.Read(this._iPropsIdType, 1, false);
        this._sPropsPic18 = _is.Read(this._sPropsPic18, 2, false);
        this._sPropsPic24 = _is.Read(this._sPropsPic24, 3, false);
        this._sPropsPicGif = _is.Read(this._sPropsPicGif, 4, false);
        this._sPropsBannerResource = _is.Read(this._sPropsBannerResource, 5, false);
        this._sPropsBannerSize = _is.Read(this._sPropsBannerSize, 6, false);
        this._sPropsBannerMaxTime = _is.Read(this._sPropsBannerMaxTime, 7, false);
        this._sPropsChatBannerResource = _is.Read(this._sPropsChatBannerResource, 8, false);
        this._sPropsChatBannerSize = _is.Read(this._sPropsChatBannerSize, 9, false);
        this._sPropsChatBannerMaxTime = _is.Read(this._sPropsChatBannerMaxTime, 10, false);
        this._iPropsChatBannerPos = _is.Read(this._iPropsChatBannerPos, 11, false);
        this._iPropsChatBannerIsCombo = _is.Read(this._iPropsChatBannerIsCombo, 12, false);
        this._sPropsRollContent = _is.Read(this._sPropsRollContent, 13, false);
        this._iPropsBannerAnimationstyle = _is.Read(this._iPropsBannerAnimationstyle, 14, false);
        this._sPropFaceu = _is.Read(this._sPropFaceu, 15, false);
        this._sPropH5Resource = _is.Read(this._sPropH5Resource, 16, false);
        this._sPropsWeb = _is.Read(this._sPropsWeb, 17, false);
        this._sWitch = _is.Read(this._sWitch, 18, false);
        this._sCornerMark = _is.Read(this._sCornerMark, 19, false);
        this._iPropViewId = _is.Read(this._iPropViewId, 20, false);
        this._sPropStreamerResource = _is.Read(this._sPropStreamerResource, 21, false);
        // The short field passed here selects the short Read overload, so the result needs no
        // cast.
        this._iStreamerFrameRate = _is.Read(this._iStreamerFrameRate, 22, false);
        this._sPropsPic108 = _is.Read(this._sPropsPic108, 23, false);
        this._sPcBannerResource = _is.Read(this._sPcBannerResource, 24, false);
        this._sPropBigGiftPc = _is.Read(this._sPropBigGiftPc, 25, false);
        this._sPropBigGiftWeb = _is.Read(this._sPropBigGiftWeb, 26, false);
        this._iWebBigGiftFrameRate = _is.Read(this._iWebBigGiftFrameRate, 27, false);
        this._sPropWebStaticDown = _is.Read(this._sPropWebStaticDown, 28, false);
        this._sPropWebDynamicDown = _is.Read(this._sPropWebDynamicDown, 29, false);
        this._sPropPCDown = _is.Read(this._sPropPCDown, 30, false);
    }

    /// <summary>
    /// The labels match the property names, so the debug output lists fields under their public
    /// names, in tag order.
    /// </summary>
    public override void Display(StringBuilder _os, int _level) {
        Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
        _ds.Display(this._iPropsIdType, "iPropsIdType");
        _ds.Display(this._sPropsPic18, "sPropsPic18");
        _ds.Display(this._sPropsPic24, "sPropsPic24");
        _ds.Display(this._sPropsPicGif, "sPropsPicGif");
        _ds.Display(this._sPropsBannerResource, "sPropsBannerResource");
        _ds.Display(this._sPropsBannerSize, "sPropsBannerSize");
        _ds.Display(this._sPropsBannerMaxTime, "sPropsBannerMaxTime");
        _ds.Display(this._sPropsChatBannerResource, "sPropsChatBannerResource");
        _ds.Display(this._sPropsChatBannerSize, "sPropsChatBannerSize");
        _ds.Display(this._sPropsChatBannerMaxTime, "sPropsChatBannerMaxTime");
        _ds.Display(this._iPropsChatBannerPos, "iPropsChatBannerPos");
        _ds.Display(this._iPropsChatBannerIsCombo, "iPropsChatBannerIsCombo");
        _ds.Display(this._sPropsRollContent, "sPropsRollContent");
        _ds.Display(this._iPropsBannerAnimationstyle, "iPropsBannerAnimationstyle");
        _ds.Display(this._sPropFaceu, "sPropFaceu");
        _ds.Display(this._sPropH5Resource, "sPropH5Resource");
        _ds.Display(this._sPropsWeb, "sPropsWeb");
        _ds.Display(this._sWitch, "sWitch");
        _ds.Display(this._sCornerMark, "sCornerMark");
        _ds.Display(this._iPropViewId, "iPropViewId");
        _ds.Display(this._sPropStreamerResource, "sPropStreamerResource");
        _ds.Display(this._iStreamerFrameRate, "iStreamerFrameRate");
        _ds.Display(this._sPropsPic108, "sPropsPic108");
        _ds.Display(this._sPcBannerResource, "sPcBannerResource");
        _ds.Display(this._sPropBigGiftPc, "sPropBigGiftPc");
        _ds.Display(this._sPropBigGiftWeb, "sPropBigGiftWeb");
        _ds.Display(this._iWebBigGiftFrameRate, "iWebBigGiftFrameRate");
        _ds.Display(this._sPropWebStaticDown, "sPropWebStaticDown");
        _ds.Display(this._sPropWebDynamicDown, "sPropWebDynamicDown");
        _ds.Display(this._sPropPCDown, "sPropPCDown");
    }
}
