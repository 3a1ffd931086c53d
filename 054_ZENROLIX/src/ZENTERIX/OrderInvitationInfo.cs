/*
 * Describes an invitation between two users: the presenter and customer uids, their nicknames, the
 * presenter's avatar string and a nested AccompanyOrderRequirement. Fields are serialized under
 * tags 0 to 5. The nested requirement is written as its own Jce struct under tag 3, so its own
 * serialization runs inside this one. The tags place the requirement between the customer nick and
 * the presenter nick, which differs from the order of the private fields; the tags, not the
 * declaration order, define the wire layout.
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

        public long lPresenterUid
        {
            get { return _lPresenterUid; }
            set { _lPresenterUid = value; }
        }

        public long lCustomerUid
        {
            get { return _lCustomerUid; }
            set { _lCustomerUid = value; }
        }

        public string sCustomerNick
        {
            get { return _sCustomerNick; }
            set { _sCustomerNick = value; }
        }

        /// <summary>
        /// This property has no initializer, so it is null until it is set or read. Every other
        /// reference-typed member here starts as an empty string.
        /// </summary>
        public AccompanyOrderRequirement tRequirement { get; set; }

        public string sPresenterNick
        {
            get { return _sPresenterNick; }
            set { _sPresenterNick = value; }
        }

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
            // The cast to JceStruct makes C# pick the struct overload of Write for the nested
            // requirement.
            _os.Write((JceStruct)tRequirement, 3);
            _os.Write(sPresenterNick, 4, false);
            _os.Write(sPresenterAvatar, 5, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lPresenterUid = _is.Read(lPresenterUid, 0, false);
            lCustomerUid = _is.Read(lCustomerUid, 1, false);
            sCustomerNick = _is.Read(sCustomerNick, 2, false);
            tRequirement = (AccompanyOrderRequirement)_is.Read<AccompanyOrderRequirement>(tRequirement, 3, false);
            sPresenterNick = _is.Read(sPresenterNick, 4, false);
            sPresenterAvatar = _is.Read(sPresenterAvatar, 5, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer displayer = new JceDisplayer(_os, _level);
            displayer.Display(lPresenterUid, "lPresenterUid");
            displayer.Display(lCustomerUid, "lCustomerUid");
            displayer.Display(sCustomerNick, "sCustomerNick");
            displayer.Display<AccompanyOrderRequirement>(tRequirement, "tRequirement");
            displayer.Display(sPresenterNick, "sPresenterNick");
            displayer.Display(sPresenterAvatar, "sPresenterAvatar");
        }
    }
}
