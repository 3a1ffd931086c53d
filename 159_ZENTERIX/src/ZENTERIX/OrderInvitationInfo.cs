/*
 * Describes an order invitation as a Jce struct: the presenter's uid, nick and avatar, the
 * customer's uid and nick, and a nested AccompanyOrderRequirement. WriteTo sends these at tags 0
 * to 5, with the requirement at tag 3 between the customer nick and the presenter nick. ReadFrom
 * reads them back as optional in that order, and Display prints them the same way.
 * PublishOrderInvitationReq carries the same two uids and requirement type, but puts the uids at
 * different tag numbers.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class OrderInvitationInfo : JceStruct
    {
        private long _lPresenterUid;
        private long _lCustomerUid;
        private string _sCustomerNick = "";
        private string _sPresenterNick = "";
        private string _sPresenterAvatar = "";

        /// <summary>
        /// 声音用户ID
        /// </summary>
        public long lPresenterUid
        {
            get { return _lPresenterUid; }
            set { _lPresenterUid = value; }
        }

        /// <summary>
        /// 约单 发起人的用户ID
        /// </summary>
        public long lCustomerUid
        {
            get { return _lCustomerUid; }
            set { _lCustomerUid = value; }
        }

        /// <summary>
        /// 约单 发起人的用户NICK
        /// </summary>
        public string sCustomerNick
        {
            get { return _sCustomerNick; }
            set { _sCustomerNick = value; }
        }

        /// <summary>
        /// 具体的约聊要求信息
        /// </summary>
        public AccompanyOrderRequirement tRequirement { get; set; }

        /// <summary>
        /// 声音用户NICK
        /// </summary>
        public string sPresenterNick
        {
            get { return _sPresenterNick; }
            set { _sPresenterNick = value; }
        }

        /// <summary>
        /// 声音用户Avatar
        /// </summary>
        public string sPresenterAvatar
        {
            get { return _sPresenterAvatar; }
            set { _sPresenterAvatar = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPresenterUid, 0);
            _os.Write(lCustomerUid, 1);
            _os.Write(sCustomerNick, 2, false);
            // The nested requirement is cast to JceStruct so that the struct overload of Write is
            // used; its own fields are written by its WriteTo.
            _os.Write((JceStruct) tRequirement, 3);
            _os.Write(sPresenterNick, 4, false);
            _os.Write(sPresenterAvatar, 5, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lPresenterUid = _is.Read(lPresenterUid, 0, false);
            lCustomerUid = _is.Read(lCustomerUid, 1, false);
            sCustomerNick = _is.Read(sCustomerNick, 2, false);
            // The current tRequirement is passed to Read and the result is cast back to
            // AccompanyOrderRequirement. Scalar and string tags are read as optional, with their
            // current values as defaults.
            tRequirement = (AccompanyOrderRequirement) _is.Read(tRequirement, 3, false);
            sPresenterNick = _is.Read(sPresenterNick, 4, false);
            sPresenterAvatar = _is.Read(sPresenterAvatar, 5, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lPresenterUid, "lPresenterUid");
            _ds.Display(lCustomerUid, "lCustomerUid");
            _ds.Display(sCustomerNick, "sCustomerNick");
            _ds.Display(tRequirement, "tRequirement");
            _ds.Display(sPresenterNick, "sPresenterNick");
            _ds.Display(sPresenterAvatar, "sPresenterAvatar");
        }
    }
}
