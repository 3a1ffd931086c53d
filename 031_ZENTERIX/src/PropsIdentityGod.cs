/*
 * Carries a reduced prop record: the prop type plus four resource address strings, serialised
 * under Jce tags 1 to 5 with tag 0 unused. Its field names repeat fields of PropsIdentity, but the
 * tags differ, so the two classes cannot decode each other's bytes field for field. WriteTo,
 * ReadFrom and Display process the five fields in the same order.
 */
using System.Text;

namespace ZENTERIX;


/// <summary>
/// 道具属性(实验性)功能性
/// </summary>
public sealed class PropsIdentityGod : Wup.Jce.JceStruct {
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
    /// Tag 2 here, whereas PropsIdentity sends this field at tag 16.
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
    /// Written at tag 4, before sPropBigGiftPc at tag 5. PropsIdentity orders this pair the other
    /// way round.
    /// </summary>
    private string _sPropBigGiftWeb = "";

    /// <summary>
    /// 大宽屏礼物Web端地址
    /// </summary>
    public string sPropBigGiftWeb {
        get {
            return _sPropBigGiftWeb;
        }

        set {
            _sPropBigGiftWeb = value;
        }
    }

    private string _sPropBigGiftPc = "";

    /// <summary>
    /// 大宽屏礼物PC端地址
    /// </summary>
    public string sPropBigGiftPc {
        get {
            return _sPropBigGiftPc;
        }

        set {
            _sPropBigGiftPc = value;
        }
    }

    public PropsIdentityGod() {
    }

    /// <summary>
    /// Tags run from 1 to 5. Only the int goes through the two-argument write, and each string
    /// passes false as a third argument.
    /// </summary>
    public override void WriteTo(Wup.Jce.JceOutputStream _os) {
        _os.Write(this._iPropsIdType, 1);
        _os.Write(this._sPropH5Resource, 2, false);
        _os.Write(this._sPcBannerResource, 3, false);
        _os.Write(this._sPropBigGiftWeb, 4, false);
        _os.Write(this._sPropBigGiftPc, 5, false);
    }

    /// <summary>
    /// Reads are optional, so a missing tag keeps the current value. On a fresh instance the type
    /// stays 0 and the strings stay empty.
    /// </summary>
    public override void ReadFrom(Wup.Jce.JceInputStream _is) {
        this._iPropsIdType = _is.Read(this._iPropsIdType, 1, false);
        this._sPropH5Resource = _is.Read(this._sPropH5Resource, 2, false);
        this._sPcBannerResource = _is.Read(this._sPcBannerResource, 3, false);
        this._sPropBigGiftWeb = _is.Read(this._sPropBigGiftWeb, 4, false);
        this._sPropBigGiftPc = _is.Read(this._sPropBigGiftPc, 5, false);
    }

    public override void Display(StringBuilder _os, int _level) {
        Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
        _ds.Display(this._iPropsIdType, "iPropsIdType");
        _ds.Display(this._sPropH5Resource, "sPropH5Resource");
        _ds.Display(this._sPcBannerResource, "sPcBannerResource");
        _ds.Display(this._sPropBigGiftWeb, "sPropBigGiftWeb");
        _ds.Display(this._sPropBigGiftPc, "sPropBigGiftPc");
    }
}
