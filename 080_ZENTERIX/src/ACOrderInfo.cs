/*
 * Bundles what is shown for one order: the master's and customer's UserBase, the skill detail, the
 * ACOrderBase record, complaint info, four display strings, a list of next-step ints and an
 * ACOrderDes, under tags 0 to 10. WriteTo nests each struct through its own encoding, ReadFrom
 * restores each tag as optional, and Display prints them in order. ACOrderBase and ACOrderDes are
 * defined alongside, so changing their tags also changes this struct's payload.
 */
namespace ZENTERIX;

using System.Collections.Generic;
using System.Text;
using Wup.Jce;

public sealed class ACOrderInfo : JceStruct
{
    /// <summary>
    /// The four string backing fields start as "" so their getters do not return null before a read
    /// or assignment.
    /// </summary>
    private string _sToast = "";

    private string _sJumpMsg = "";

    private string _sSignChannel = "";

    private string _sSignChannelName = "";

    /// <summary>
    /// 陪玩师用户态
    /// </summary>
    public UserBase tMTInfo { get; set; } = null;

    /// <summary>
    /// 玩家用户态
    /// </summary>
    public UserBase tCTInfo { get; set; } = null;

    /// <summary>
    /// tSkillInfo at tag 2 has no summary. It is the same AccompanyMasterSkillDetail type that
    /// ACMasterRankItem lists in vSkill.
    /// </summary>
    public AccompanyMasterSkillDetail tSkillInfo { get; set; } = null;

    /// <summary>
    /// 信息
    /// </summary>
    public ACOrderBase tOrderBase { get; set; } = null;

    /// <summary>
    /// 投诉信息
    /// </summary>
    public ACComplainInfo tComplainInfo { get; set; } = null;

    /// <summary>
    /// toast文案
    /// </summary>
    public string sToast
    {
        get
        {
            return _sToast;
        }
        set
        {
            _sToast = value;
        }
    }

    /// <summary>
    /// 跳转文案
    /// </summary>
    public string sJumpMsg
    {
        get
        {
            return _sJumpMsg;
        }
        set
        {
            _sJumpMsg = value;
        }
    }

    /// <summary>
    /// 签约渠道
    /// </summary>
    public string sSignChannel
    {
        get
        {
            return _sSignChannel;
        }
        set
        {
            _sSignChannel = value;
        }
    }

    /// <summary>
    /// 签约渠道名字
    /// </summary>
    public string sSignChannelName
    {
        get
        {
            return _sSignChannelName;
        }
        set
        {
            _sSignChannelName = value;
        }
    }

    /// <summary>
    /// service下一步状态提示
    /// </summary>
    public List<int> vNext { get; set; }

    /// <summary>
    /// 订单描述
    /// </summary>
    public ACOrderDes tDes { get; set; } = null;

    /// <summary>
    /// The four strings are written with the extra true flag, while structs and vNext use the plain
    /// two-argument form.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.tMTInfo, 0);
        _os.Write(this.tCTInfo, 1);
        _os.Write(this.tSkillInfo, 2);
        _os.Write(this.tOrderBase, 3);
        _os.Write(this.tComplainInfo, 4);
        _os.Write(this.sToast, 5, true);
        _os.Write(this.sJumpMsg, 6, true);
        _os.Write(this.sSignChannel, 7, true);
        _os.Write(this.sSignChannelName, 8, true);
        _os.Write(this.vNext, 9);
        _os.Write(this.tDes, 10);
    }

    /// <summary>
    /// vNext has no initializer, so on a new instance it stays null when tag 9 is absent. Code that
    /// iterates it must check for null first.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        this.tMTInfo = (UserBase) _is.Read(this.tMTInfo, 0, false);
        this.tCTInfo = (UserBase) _is.Read(this.tCTInfo, 1, false);
        this.tSkillInfo = (AccompanyMasterSkillDetail) _is.Read(this.tSkillInfo, 2, false);
        this.tOrderBase = (ACOrderBase) _is.Read(this.tOrderBase, 3, false);
        this.tComplainInfo = (ACComplainInfo) _is.Read(this.tComplainInfo, 4, false);
        this.sToast = _is.Read(this.sToast, 5, false);
        this.sJumpMsg = _is.Read(this.sJumpMsg, 6, false);
        this.sSignChannel = _is.Read(this.sSignChannel, 7, false);
        this.sSignChannelName = _is.Read(this.sSignChannelName, 8, false);
        this.vNext = (List<int>) _is.Read(this.vNext, 9, false);
        this.tDes = (ACOrderDes) _is.Read(this.tDes, 10, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _d = new JceDisplayer(_os, _level);
        _d.Display(this.tMTInfo, "tMTInfo");
        _d.Display(this.tCTInfo, "tCTInfo");
        _d.Display(this.tSkillInfo, "tSkillInfo");
        _d.Display(this.tOrderBase, "tOrderBase");
        _d.Display(this.tComplainInfo, "tComplainInfo");
        _d.Display(this.sToast, "sToast");
        _d.Display(this.sJumpMsg, "sJumpMsg");
        _d.Display(this.sSignChannel, "sSignChannel");
        _d.Display(this.sSignChannelName, "sSignChannelName");
        _d.Display(this.vNext, "vNext");
        _d.Display(this.tDes, "tDes");
    }
}
