/*
 * Carries a seat invitation notice: an invitation id, the sender's uid, a pid, the invited uid,
 * notice text, an expose time, a title and a background URL. WriteTo emits them at Jce tags 0 to 7
 * in declaration order, ReadFrom reads the same tags, and Display prints each field by name.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 上麦都队
    /// </summary>
    public sealed class OfferSeatInvitationNotice : JceStruct
    {
        /// <summary>
        /// The invitation id is a string rather than a number and defaults to the empty string; it
        /// takes tag 0, so it is written first.
        /// </summary>
        public string sInvitationId
        {
            get { return _sInvitationId; }
            set { _sInvitationId = value; }
        }
        private string _sInvitationId = "";

        /// <summary>
        /// Three long ids follow at tags 1 to 3: sender uid, pid and invited uid.
        /// </summary>
        public long lSenderUid
        {
            get { return _lSenderUid; }
            set { _lSenderUid = value; }
        }
        private long _lSenderUid;

        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }
        private long _lPid;

        public long lInvitationUid
        {
            get { return _lInvitationUid; }
            set { _lInvitationUid = value; }
        }
        private long _lInvitationUid;

        public string sNotice
        {
            get { return _sNotice; }
            set { _sNotice = value; }
        }
        private string _sNotice = "";

        /// <summary>
        /// Stored as a long at tag 5; the code gives it no unit and does no conversion.
        /// </summary>
        public long lExposeTime
        {
            get { return _lExposeTime; }
            set { _lExposeTime = value; }
        }
        private long _lExposeTime;

        public string sTitle
        {
            get { return _sTitle; }
            set { _sTitle = value; }
        }
        private string _sTitle = "";

        public string sBackgroundUrl
        {
            get { return _sBackgroundUrl; }
            set { _sBackgroundUrl = value; }
        }
        private string _sBackgroundUrl = "";

        /// <summary>
        /// All four string fields pass true as a third argument to Write; the long fields do not.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sInvitationId, 0, true);
            _os.Write(lSenderUid, 1);
            _os.Write(lPid, 2);
            _os.Write(lInvitationUid, 3);
            _os.Write(sNotice, 4, true);
            _os.Write(lExposeTime, 5);
            _os.Write(sTitle, 6, true);
            _os.Write(sBackgroundUrl, 7, true);
        }

        /// <summary>
        /// A string keeps its empty default and a long keeps zero when its tag is absent.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            sInvitationId = _is.Read(sInvitationId, 0, false);
            lSenderUid = _is.Read(lSenderUid, 1, false);
            lPid = _is.Read(lPid, 2, false);
            lInvitationUid = _is.Read(lInvitationUid, 3, false);
            sNotice = _is.Read(sNotice, 4, false);
            lExposeTime = _is.Read(lExposeTime, 5, false);
            sTitle = _is.Read(sTitle, 6, false);
            sBackgroundUrl = _is.Read(sBackgroundUrl, 7, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sInvitationId, "sInvitationId");
            _ds.Display(lSenderUid, "lSenderUid");
            _ds.Display(lPid, "lPid");
            _ds.Display(lInvitationUid, "lInvitationUid");
            _ds.Display(sNotice, "sNotice");
            _ds.Display(lExposeTime, "lExposeTime");
            _ds.Display(sTitle, "sTitle");
            _ds.Display(sBackgroundUrl, "sBackgroundUrl");
        }
    }
}
