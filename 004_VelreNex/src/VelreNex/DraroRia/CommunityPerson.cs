/*
 * Declares the JCE messages of the companion-play order flow: order action commands, order
 * placement details, send-order and result-window triggers, order detail and appeal window
 * parameters, and a guru list query. Every type writes its properties under fixed tags in WriteTo
 * and reads the same tags back in ReadFrom. Order payloads travel as opaque byte arrays, and
 * window handles as 64-bit longs. Every read passes false for the required flag, except in
 * GetGuruListData, where both fields must be present.
 */
using Wup.Jce;

namespace VelreNex.DraroRia
{
    /// <summary>
    /// 陪玩工会-获取队长/队员状态切换命令
    /// </summary>
    public class CommandToOrderAction : JceStruct
    {
        /// <summary>
        /// 对应 <see cref="VelreNex.DraroRia.Order.OrderAction"/>
        /// </summary>
        public int action { get; set; } = default!;

        /// <summary>
        /// 命令名称
        /// </summary>
        public string actionName { get; set; } = "";

        /// <summary>
        /// 订单信息
        /// </summary>
        public byte[] vOrderInfo { get; set; } = default!;

        /// <summary>
        /// 回调窗口句柄
        /// 指令执行成功后，把成功结果发给此窗口
        /// </summary>
        public long lWnd { get; set; } = default!;

        /// <summary>
        /// action and lWnd use default!, which for value types is simply 0. A command missing tags
        /// 0 or 3 therefore decodes with action 0 and lWnd 0, and a missing tag 2 leaves vOrderInfo
        /// null on a fresh instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            action = _is.Read(action, 0, false);
            actionName = _is.Read(actionName, 1, false);
            vOrderInfo = _is.Read(vOrderInfo, 2, false);
            lWnd = _is.Read(lWnd, 3, false);
        }

        /// <summary>
        /// lWnd is written as a full long, so the callback handle is not narrowed to 32 bits on the
        /// wire.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.action, 0);
            _os.Write(this.actionName, 1, true);
            _os.Write(this.vOrderInfo, 2);
            _os.Write(this.lWnd, 3);
        }
    }

    public class PlacingOrder : JceStruct
    {
        /// <summary>
        /// 主播UID
        /// </summary>
        public long lMTUid { get; set; }

        /// <summary>
        /// 游戏ID
        /// </summary>
        public long iSkillId { get; set; }

        /// <summary>
        /// 来源
        /// </summary>
        public int iSrcType { get; set; }

        /// <summary>
        /// 下单渠道ID
        /// </summary>
        public string sSignChannel { get; set; } = "";

        /// <summary>
        /// 下单渠道名称
        /// </summary>
        public string sSignChannelName { get; set; } = "";

        /// <summary>
        /// 下单游戏PID
        /// </summary>
        public long lPid { get; set; }

        /// <summary>
        /// 下单游戏区服
        /// </summary>
        public string strPos { get; set; } = "";

        /// <summary>
        /// 男神ID
        /// </summary>
        public long Wnd { get; set; }

        /// <summary>
        /// 下单公告类型
        /// </summary>
        public int iPlacingOrderType { get; set; }

        /// <summary>
        /// Reads nine fields from tags 0 to 8. Missing strings keep "", and missing numbers keep
        /// their current value, which is 0 on a fresh instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lMTUid = _is.Read(lMTUid, 0, false);
            iSkillId = _is.Read(iSkillId, 1, false);
            iSrcType = _is.Read(iSrcType, 2, false);
            sSignChannel = _is.Read(sSignChannel, 3, false);
            sSignChannelName = _is.Read(sSignChannelName, 4, false);
            lPid = _is.Read(lPid, 5, false);
            strPos = _is.Read(strPos, 6, false);
            Wnd = _is.Read(Wnd, 7, false);
            iPlacingOrderType = _is.Read(iPlacingOrderType, 8, false);
        }

        /// <summary>
        /// Writes the fields in the same order and with the same tags as ReadFrom. Wnd is a long at
        /// tag 7, and the order type is an int at tag 8.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lMTUid, 0);
            _os.Write(this.iSkillId, 1);
            _os.Write(this.iSrcType, 2);
            _os.Write(this.sSignChannel, 3, true);
            _os.Write(this.sSignChannelName, 4, true);
            _os.Write(this.lPid, 5);
            _os.Write(this.strPos, 6, true);
            _os.Write(this.Wnd, 7);
            _os.Write(this.iPlacingOrderType, 8);
        }
    }

    public class CmdToSendOrder : JceStruct
    {

        /// <summary>
        /// 下单来源
        /// 关系：1=女神主播游戏频道 ，2=抢单大厅游戏频道，3=个人中心，4=个人名片，5=其他。
        /// </summary>
        public int From { get; set; }
        /// <summary>
        /// 下单成功后，是否拉起订单详情窗口
        /// </summary>
        public bool Show { get; set; }

        /// <summary>
        /// From is read as a plain int with no range check, so a value outside 1 to 5 decodes
        /// unchanged. Show falls back to false.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            From = _is.Read(From, 0, false);
            Show = _is.Read(Show, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.From, 0);
            _os.Write(this.Show, 1);
        }
    }
    /// <summary>
    /// 显示订单详情窗口参数
    /// </summary>
    internal class ToShowOrderDetail : JceStruct
    {
        /// <summary>
        /// 是否来自消息中心的“打开窗口”的指令
        /// </summary>
        public bool bFromIMMessage { get; set; }
        /// <summary>
        /// 打开窗口时的类型，1=进行中、2=已取消、3=已完成
        /// </summary>
        public int iShowState { get; set; } = 1;
        /// <summary>
        /// 下单返回结果信息,详见类型：<see cref="DraroRia.Order.ResultInfo"/>
        /// </summary>
        public byte[] vOrderInfo { get; set; } = default!;
        /// <summary>
        /// 窗口句柄
        /// </summary>
        public long lWnd { get; set; } = default!;


        /// <summary>
        /// iShowState starts at 1, so a message carrying only bFromIMMessage decodes with
        /// iShowState 1 rather than 0.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            bFromIMMessage = _is.Read(bFromIMMessage, 0, false);
            iShowState = _is.Read(iShowState, 1, false);
            vOrderInfo = _is.Read(vOrderInfo, 2, false);
            lWnd = _is.Read(lWnd, 3, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bFromIMMessage, 0);
            _os.Write(this.iShowState, 1);
            _os.Write(this.vOrderInfo, 2);
            _os.Write(this.lWnd, 3);
        }
    }

    internal class GetGuruListData : JceStruct
    {
        /// <summary>
        /// 陪玩大师的游戏类型
        /// </summary>
        public int gameid { get; set; }
        /// <summary>
        /// 筛选陪玩男女，0=全部，1=男，2=女
        /// </summary>
        public string tag { get; set; }
        /// <summary>
        /// Both reads pass true for the required flag, so a message missing either tag 0 or tag 1
        /// fails to decode instead of falling back.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            gameid = _is.Read(gameid, 0, true);
            // The gender filter is a string, so a value such as "2" travels as text, not as an
            // int.
            tag = _is.Read(tag, 1, true);
        }

        /// <summary>
        /// tag has no initializer, so it is null until it is assigned or read.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.gameid, 0);
            _os.Write(this.tag, 1, true);
        }
    }


    public class toShowReceptionResultWindow : JceStruct
    {
        /// <summary>
        /// 下单来源
        /// 关系：1=女神主播游戏频道 ，2=抢单大厅游戏频道，3=个人中心，4=个人名片，5=其他。
        /// </summary>
        public int From { get; set; }
        /// <summary>
        /// Carries only From at tag 0, with the same tag and type as CmdToSendOrder.From.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            From = _is.Read(From, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.From, 0);
        }
    }
    internal class toShowAccompanyOrderApealWindow : JceStruct
    {
        /// <summary>
        /// 订单ID
        /// </summary>
        public string sOrderId { get; set; } = "";
        /// <summary>
        /// 源窗口的句柄
        /// </summary>
        public long lWnd { get; set; }
        /// <summary>
        /// The order id is a string at tag 0 that falls back to "", and the source window handle is
        /// a long at tag 1.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            sOrderId = _is.Read(sOrderId, 0, false);
            lWnd = _is.Read(lWnd, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sOrderId, 0, true);
            _os.Write(this.lWnd, 1);
        }
    }
}
