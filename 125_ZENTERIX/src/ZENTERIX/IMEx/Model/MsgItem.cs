/*
 * A change-notifying model for one chat message, holding the message, sender and receiver ids, a
 * data-type code, a time value, and flags for resending and showing the time. It also holds one
 * payload object for each kind of notice (common message, moment notify, session notify and
 * accompany notify), a jump type, an accompany notice type and an optional collection of accompany
 * order notices. Most members go through the base class's Set with their own name.
 */
using BelvaTra.UI;
using System.Collections.ObjectModel;

namespace Zenterix.IMEx.Model
{
    public class MsgItem : ViewModelBase
    {

        private long _lMsgId = 0;
        public long lMsgId { get { return _lMsgId; } set { Set<long>(nameof(lMsgId), ref _lMsgId, value); } }

        private long _lSndrUid = 0;
        public long lSndrUid { get { return _lSndrUid; } set { Set<long>(nameof(lSndrUid), ref _lSndrUid, value); } }

        private long _lRcvrUid = 0;
        public long lRcvrUid { get { return _lRcvrUid; } set { Set<long>(nameof(lRcvrUid), ref _lRcvrUid, value); } }

        private int _iDataType = 0;
        public int iDataType { get { return _iDataType; } set { Set<int>(nameof(iDataType), ref _iDataType, value); } }

        private long _lTime = 0;
        public long lTime { get { return _lTime; } set { Set<long>(nameof(lTime), ref _lTime, value); } }

        /// <summary>
        /// Each payload object starts as a new instance, so readers and bindings find a non-null
        /// object even for messages that never fill it.
        /// </summary>
        private ZENTERIX.MsgCommType _msgComm = new ZENTERIX.MsgCommType();
        public ZENTERIX.MsgCommType msgComm { get { return _msgComm; } set { Set<ZENTERIX.MsgCommType>(nameof(msgComm), ref _msgComm, value); } }

        private ZENTERIX.MsgMomNotifyType _msgMomNotify = new ZENTERIX.MsgMomNotifyType();
        public ZENTERIX.MsgMomNotifyType msgMomNotify { get { return _msgMomNotify; } set { Set<ZENTERIX.MsgMomNotifyType>(nameof(msgMomNotify), ref _msgMomNotify, value); } }

        private ZENTERIX.SessionNotifyType _sessionNotify = new ZENTERIX.SessionNotifyType();
        public ZENTERIX.SessionNotifyType sessionNotify { get { return _sessionNotify; } set { Set<ZENTERIX.SessionNotifyType>(nameof(sessionNotify), ref _sessionNotify, value); } }

        private ZENTERIX.MsgAccompanyNotify _accompanyNotify = new ZENTERIX.MsgAccompanyNotify();
        public ZENTERIX.MsgAccompanyNotify accompanyNotify { get { return _accompanyNotify; } set { Set<ZENTERIX.MsgAccompanyNotify>(nameof(accompanyNotify), ref _accompanyNotify, value); } }

        private bool _bResend = false;
        /// <summary>
        /// 要重发
        /// </summary>
        public bool bResend { get { return _bResend; } set { Set<bool>(nameof(bResend), ref _bResend, value); } }
        /// <summary>
        /// A plain public field, unlike its neighbours: assignments do not go through Set, and WPF
        /// bindings cannot target a field.
        /// </summary>
        public long lRecallMsgId = 0;
        /// <summary>
        /// 是否显示时间
        /// </summary>

        private bool _bShowTime = false;
        public bool bShowTime { get { return _bShowTime; } set { Set<bool>(nameof(bShowTime), ref _bShowTime, value); } }
        /// <summary>
        /// 跳转类型
        /// </summary>

        private JumpType _iToJumpType = JumpType.DEFAULT;
        /// <summary>
        /// Starts at JumpType.DEFAULT until something assigns a jump target.
        /// </summary>
        public JumpType iToJumpType { get { return _iToJumpType; } set { Set<JumpType>(nameof(iToJumpType), ref _iToJumpType, value); } }
        /// <summary>
        /// 陪玩系统消息类型
        /// </summary>
        public AccompanyNotifyMsgType eAccompanyNotifyType { get; set; }

        /// <summary>
        /// Unlike the payload objects, this collection starts null, so readers must check before
        /// enumerating. Because it is an ObservableCollection, items added later are seen by bound
        /// lists without the property being replaced.
        /// </summary>
        private ObservableCollection<AccompanyOrderNotifyItem> _vAcOrderNotifyItems;
        public ObservableCollection<AccompanyOrderNotifyItem> vAcOrderNotifyItems
        {
            get { return _vAcOrderNotifyItems; }
            set { Set<ObservableCollection<AccompanyOrderNotifyItem>>(nameof(vAcOrderNotifyItems), ref _vAcOrderNotifyItems, value); }
        }
    }
}
