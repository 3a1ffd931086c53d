/*
 * A change-notifying model for one conversation, holding a title, icon, unread count, type and
 * notification codes, selection and resend flags, a paging flag, and the latest message's id,
 * type, time and data. Loaded messages sit in vMsgItem, a plain list. Two auto-properties outside
 * Set support custom sessions.
 */
using System.Collections.Generic;
using System.Windows;
using BelvaTra.UI;

namespace Zenterix.IMEx.Model
{
    public class MsgSession : ViewModelBase
    {
        /// <summary>
        /// A plain auto-property that skips Set, unlike most members here.
        /// </summary>
        public long lId { get; set; } = 0;

        private string _sTitle = "";
        public string sTitle { get { return _sTitle; } set { Set<string>(nameof(sTitle), ref _sTitle, value); } }

        private string _sIcon = "";
        public string sIcon { get { return _sIcon; } set { Set<string>(nameof(sIcon), ref _sIcon, value); } }

        private int _iNewMsgCount = 0;
        public int iNewMsgCount
        {
            get { return _iNewMsgCount; }
            set
            {
                // Set stores the value first and the clamp then runs on the field itself.
                // Assigning -3 passes -3 through Set, then the field becomes 0, so the getter
                // returns 0, but that second change does not go through Set.
                Set<int>(nameof(iNewMsgCount), ref _iNewMsgCount, value);
                if (_iNewMsgCount < 0)
                {
                    _iNewMsgCount = 0;
                }
            }
        }

        private int _iMsgShow = 0;
        public int iMsgShow { get { return _iMsgShow; } set { Set<int>(nameof(iMsgShow), ref _iMsgShow, value); } }

        private int _iSessionType = 0;
        public int iSessionType { get { return _iSessionType; } set { Set<int>(nameof(iSessionType), ref _iSessionType, value); } }

        private int _iNotifySwitch = 0;
        public int iNotifySwitch { get { return _iNotifySwitch; } set { Set<int>(nameof(iNotifySwitch), ref _iNotifySwitch, value); } }

        private bool _bResend = false;
        public bool bResend { get { return _bResend; } set { Set<bool>(nameof(bResend), ref _bResend, value); } }

        private bool _bChecked = false;
        public bool bChecked { get { return _bChecked; } set { Set<bool>(nameof(bChecked), ref _bChecked, value); } }

        private int _iRelation = 0;
        public int iRelation { get { return _iRelation; } set { Set<int>(nameof(iRelation), ref _iRelation, value); } }

        /// <summary>
        /// Starts true, the opposite default of the other flags here.
        /// </summary>
        private bool _bHasMore = true;
        public bool bHasMore { get { return _bHasMore; } set { Set<bool>(nameof(bHasMore), ref _bHasMore, value); } }

        /// <summary>
        /// Hidden rather than Collapsed, so in WPF an element bound to it keeps its layout space
        /// while invisible.
        /// </summary>
        private Visibility _visiNewMsg = Visibility.Hidden;
        public Visibility visiNewMsg { get { return _visiNewMsg; } set { Set<Visibility>(nameof(visiNewMsg), ref _visiNewMsg, value); } }

        /// <summary>
        /// A List field raises no collection-change events and cannot serve as a WPF binding
        /// source.
        /// </summary>
        public List<MsgItem> vMsgItem = new List<MsgItem>();

        private int _iMsgSent = 0;
        /// <summary>
        /// 通过回调发送
        /// </summary>
        public int iMsgSent { get { return _iMsgSent; } set { Set<int>(nameof(iMsgSent), ref _iMsgSent, value); } }

        private long _lLatestMsgId = 0;
        /// <summary>
        /// 会话最后一条消息id
        /// </summary>
        public long lLatestMsgId { get { return _lLatestMsgId; } set { Set<long>(nameof(lLatestMsgId), ref _lLatestMsgId, value); } }


        private int _iLatestMsgType = 0;
        /// <summary>
        /// 最后一条消息类型
        /// </summary>
        public int iLatestMsgType { get { return _iLatestMsgType; } set { Set<int>(nameof(iLatestMsgType), ref _iLatestMsgType, value); } }


        private long _lLatestMsgTime = 0;
        /// <summary>
        /// 最后一条消息时间
        /// </summary>
        public long lLatestMsgTime { get { return _lLatestMsgTime; } set { Set<long>(nameof(lLatestMsgTime), ref _lLatestMsgTime, value); } }


        private string _sLatestMsgData = "";
        /// <summary>
        /// 最后一条消息数据
        /// </summary>
        public string sLatestMsgData { get { return _sLatestMsgData; } set { Set<string>(nameof(sLatestMsgData), ref _sLatestMsgData, value); } }

        /// <summary>
        /// 自定义会话是否打开过，收到无sLatestMsgId消息是否未读消息数
        /// </summary>
        public bool bIsOpenForTemp { get; set; } = false;

        /// <summary>
        /// 自定义会话lTimeForLastAddMsgData时间，用于10秒内添加会话防重
        /// </summary>
        public long lTimeForLastAddMsgDataTime { get; set; } = 0;
    }
}
