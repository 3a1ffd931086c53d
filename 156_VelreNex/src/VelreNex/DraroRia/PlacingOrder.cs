/*
 * Defines four order-related wire structs: PlacingOrder with nine fields at tags 0 to 8, an
 * appeal-window request with an order id and a window handle, an order-detail request carrying an
 * opaque byte payload, and a single-int request. Each class pairs ReadFrom and WriteTo on
 * identical tag numbers. The last three have no access modifier, so they are internal to the
 * assembly.
 */
using Wup.Jce;

namespace VelreNex.DraroRia
{
    public class PlacingOrder : JceStruct
    {
        /// <summary>
        /// UP主的UID
        /// </summary>
        public long lMTUid { get; set; } = 0;

        /// <summary>
        /// 技能ID，必填
        /// </summary>
        public long iSkillId { get; set; } = 0;

        /// <summary>
        /// 入口
        /// </summary>
        public int iSrcType { get; set; } = 0;

        /// <summary>
        /// 签名渠道
        /// </summary>
        public string sSignChannel { get; set; } = "";

        /// <summary>
        /// Has no doc comment and travels at tag 5, between sSignChannelName and strPos.
        /// </summary>
        public long lPid { get; set; } = 0;

        /// <summary>
        /// 额外的字段填定位
        /// </summary>
        public string strPos { get; set; } = "";

        /// <summary>
        /// 发大厅消息时，需要传入父窗口句柄
        /// </summary>
        public long Wnd { get; set; } = 0;

        /// <summary>
        /// 1:新订单 2:续单
        /// </summary>
        public int iPlacingOrderType { get; set; } = 0;

        /// <summary>
        /// Tags follow WriteTo exactly. sSignChannelName, although declared at the end of the
        /// class, still sits at tag 4 between sSignChannel and lPid.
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

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lMTUid, 0);
            _os.Write(iSkillId, 1);
            _os.Write(iSrcType, 2);
            _os.Write(sSignChannel, 3, false);
            _os.Write(sSignChannelName, 4, false);
            _os.Write(lPid, 5);
            _os.Write(strPos, 6, false);
            _os.Write(Wnd, 7);
            _os.Write(iPlacingOrderType, 8);
        }
        /// <summary>
        /// Declared after the methods but serialized at tag 4; its position in the class has no
        /// effect on the wire layout.
        /// </summary>
        public string sSignChannelName { get; set; } = "";
    }

    class toShowAccompanyOrderApealWindow : JceStruct
    {

        /// <summary>
        /// 订单号
        /// </summary>
        public string sOrderId { get; set; } = "";

        /// <summary>
        /// 挂靠窗
        /// </summary>
        public long lWnd { get; set; } = 0;

        public override void ReadFrom(JceInputStream _is)
        {
            sOrderId = _is.Read(sOrderId, 0, false);
            lWnd = _is.Read(lWnd, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sOrderId, 0, false);
            _os.Write(lWnd, 1);
        }
    }

    /// <summary>
    /// Internal class whose wire order differs from its declaration order.
    /// </summary>
    class ToShowOrderDetail : JceStruct
    {
        /// <summary>
        /// 订单详情类型  1 订单详情-发起人视角 2 订单详情-接受人视角
        /// </summary>
        public int iShowState { get; set; } = 1;

        /// <summary>
        /// 是否从IM消息进入 0不是 1是
        /// </summary>
        public bool bFromIMMessage { get; set; } = false;

        /// <summary>
        /// 订单信息
        /// </summary>
        public byte[] vOrderInfo { get; set; }
        /// <summary>
        /// 挂靠窗
        /// </summary>
        public long lWnd { get; set; } = 0;

        /// <summary>
        /// Tag 0 holds bFromIMMessage and tag 1 holds iShowState, the reverse of their declaration
        /// order. Because iShowState starts at 1, a stream without tag 1 leaves it on the initiator
        /// view.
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
            _os.Write(iShowState, 1);
            // vOrderInfo has no initializer, so it is null on a fresh instance until ReadFrom runs
            // or a caller sets it.
            _os.Write(vOrderInfo, 2);
            _os.Write(lWnd, 3);
        }
    }
    /// <summary>
    /// Internal class with a single int From at tag 0, zero by default; its comment lists the entry
    /// points 0 and 1.
    /// </summary>
    class toShowReceptionResultWindow : JceStruct
    {
        /// <summary>
        /// 0，轰炸卡  1，个人中心，入驻中状态
        /// </summary>
        public int From { get; set; } = 0;

        public override void ReadFrom(JceInputStream _is)
        {
            From = _is.Read(From, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(From, 0);
        }
    }
}
