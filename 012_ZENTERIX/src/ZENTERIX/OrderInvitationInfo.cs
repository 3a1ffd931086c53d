/*
 * Describes an order invitation between a presenter and a customer: both uids, the customer's
 * nickname, a nested AccompanyOrderRequirement, the presenter's nickname and avatar, a source type
 * and an invitation id. The eight fields map to Jce tags 0 to 7, and WriteTo, ReadFrom and Display
 * walk them in the same order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 出单
    /// </summary>
    public sealed class OrderInvitationInfo : JceStruct
    {
        public long lPresenterUid
        {
            get { return _lPresenterUid; }
            set { _lPresenterUid = value; }
        }
        private long _lPresenterUid;

        public long lCustomerUid
        {
            get { return _lCustomerUid; }
            set { _lCustomerUid = value; }
        }
        private long _lCustomerUid;

        public string sCustomerNick
        {
            get { return _sCustomerNick; }
            set { _sCustomerNick = value; }
        }
        private string _sCustomerNick = "";

        /// <summary>
        /// Has no initializer, so it is null until set or read; its own fields are encoded as a
        /// nested struct at tag 3.
        /// </summary>
        public AccompanyOrderRequirement tRequirement { get; set; }
        public string sPresenterNick
        {
            get { return _sPresenterNick; }
            set { _sPresenterNick = value; }
        }
        private string _sPresenterNick = "";

        public string sPresenterAvatar
        {
            get { return _sPresenterAvatar; }
            set { _sPresenterAvatar = value; }
        }
        private string _sPresenterAvatar = "";

        public int iSourceType
        {
            get { return _iSourceType; }
            set { _iSourceType = value; }
        }
        private int _iSourceType;

        /// <summary>
        /// Takes the last tag, 7; it is a string, like sInvitationId in OfferSeatInvitationNotice,
        /// where that field sits at tag 0.
        /// </summary>
        public string sInvitationId
        {
            get { return _sInvitationId; }
            set { _sInvitationId = value; }
        }
        private string _sInvitationId = "";

        /// <summary>
        /// The presenter fields are split around the requirement: the uid is at tag 0, and the
        /// nickname and avatar are at tags 4 and 5.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPresenterUid, 0);
            _os.Write(lCustomerUid, 1);
            _os.Write(sCustomerNick, 2, true);
            _os.Write(tRequirement, 3);
            _os.Write(sPresenterNick, 4, true);
            _os.Write(sPresenterAvatar, 5, true);
            _os.Write(iSourceType, 6);
            _os.Write(sInvitationId, 7, true);
        }

        /// <summary>
        /// Each field keeps its prior value if its tag is missing, so reading into a reused object
        /// can leave values from an earlier message.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lPresenterUid = _is.Read(lPresenterUid, 0, false);
            lCustomerUid = _is.Read(lCustomerUid, 1, false);
            sCustomerNick = _is.Read(sCustomerNick, 2, false);
            tRequirement = (AccompanyOrderRequirement) _is.Read(tRequirement, 3, false);
            sPresenterNick = _is.Read(sPresenterNick, 4, false);
            sPresenterAvatar = _is.Read(sPresenterAvatar, 5, false);
            iSourceType = _is.Read(iSourceType, 6, false);
            sInvitationId = _is.Read(sInvitationId, 7, false);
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
            _ds.Display(iSourceType, "iSourceType");
            _ds.Display(sInvitationId, "sInvitationId");
        }
    }
}
