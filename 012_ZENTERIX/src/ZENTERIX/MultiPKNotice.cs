/*
 * Models a PK notice between a sender and a receiver. It carries their ids, nicknames and avatar
 * URLs, an invite operation type, a nested MultiPKUserContext, the PK mode, a match side, left and
 * right winning values, a first-blood id and a double duration. WriteTo emits the fifteen fields
 * at tags 0 through 14 in declaration order, ReadFrom reads them back from those same tags, and
 * Display dumps them with their names. A new field needs a tag not already used here, and it must
 * be added to all three methods.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// PK通知
    /// </summary>
    public sealed class MultiPKNotice : JceStruct
    {
        public int iNoticeType
        {
            get { return _iNoticeType; }
            set { _iNoticeType = value; }
        }
        private int _iNoticeType;

        /// <summary>
        /// Sender and receiver are identified by the long ids at tags 1 and 2; their nicknames and
        /// avatar URLs follow at tags 3 to 6 in the same sender-then-receiver order.
        /// </summary>
        public long lSenderPid
        {
            get { return _lSenderPid; }
            set { _lSenderPid = value; }
        }
        private long _lSenderPid;

        public long lRecverPid
        {
            get { return _lRecverPid; }
            set { _lRecverPid = value; }
        }
        private long _lRecverPid;

        public string sSenderNick
        {
            get { return _sSenderNick; }
            set { _sSenderNick = value; }
        }
        /// <summary>
        /// String backing fields start as the empty string, so a notice built without them still
        /// holds non-null text, and ReadFrom keeps that value when the tag is absent.
        /// </summary>
        private string _sSenderNick = "";

        public string sRecverNick
        {
            get { return _sRecverNick; }
            set { _sRecverNick = value; }
        }
        private string _sRecverNick = "";

        public string sSenderAvatarUrl
        {
            get { return _sSenderAvatarUrl; }
            set { _sSenderAvatarUrl = value; }
        }
        private string _sSenderAvatarUrl = "";

        public string sRecverAvatarUrl
        {
            get { return _sRecverAvatarUrl; }
            set { _sRecverAvatarUrl = value; }
        }
        private string _sRecverAvatarUrl = "";

        public int iInviteOpType
        {
            get { return _iInviteOpType; }
            set { _iInviteOpType = value; }
        }
        private int _iInviteOpType;

        /// <summary>
        /// Null until assigned or read; its map is encoded as a nested struct at tag 8.
        /// </summary>
        public MultiPKUserContext tContext { get; set; }
        /// <summary>
        /// A field of the same name and type exists in MultiPKPanelInfo at tag 6; tags belong to
        /// each struct, so this one is 9 and the two need not match.
        /// </summary>
        public int iPKModeType
        {
            get { return _iPKModeType; }
            set { _iPKModeType = value; }
        }
        private int _iPKModeType;

        public int iMatchGameSide
        {
            get { return _iMatchGameSide; }
            set { _iMatchGameSide = value; }
        }
        private int _iMatchGameSide;

        /// <summary>
        /// The left and right winning values sit at tags 11 and 12 as separate ints.
        /// </summary>
        public int iLWinning
        {
            get { return _iLWinning; }
            set { _iLWinning = value; }
        }
        private int _iLWinning;

        public int iRWinning
        {
            get { return _iRWinning; }
            set { _iRWinning = value; }
        }
        private int _iRWinning;

        /// <summary>
        /// Also present in MultiPKPanelInfo, where it sits at tag 8.
        /// </summary>
        public long lFirstBloodPid
        {
            get { return _lFirstBloodPid; }
            set { _lFirstBloodPid = value; }
        }
        private long _lFirstBloodPid;

        public int iDoubleDuration
        {
            get { return _iDoubleDuration; }
            set { _iDoubleDuration = value; }
        }
        private int _iDoubleDuration;

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iNoticeType, 0);
            _os.Write(lSenderPid, 1);
            _os.Write(lRecverPid, 2);
            // Only the string fields pass a third argument, true, to Write.
            _os.Write(sSenderNick, 3, true);
            _os.Write(sRecverNick, 4, true);
            _os.Write(sSenderAvatarUrl, 5, true);
            _os.Write(sRecverAvatarUrl, 6, true);
            _os.Write(iInviteOpType, 7);
            _os.Write(tContext, 8);
            _os.Write(iPKModeType, 9);
            _os.Write(iMatchGameSide, 10);
            _os.Write(iLWinning, 11);
            _os.Write(iRWinning, 12);
            _os.Write(lFirstBloodPid, 13);
            _os.Write(iDoubleDuration, 14);
        }

        /// <summary>
        /// Each Read passes the field's current value with false as the required flag, so a tag
        /// absent from the stream leaves that value in place instead of failing.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iNoticeType = _is.Read(iNoticeType, 0, false);
            lSenderPid = _is.Read(lSenderPid, 1, false);
            lRecverPid = _is.Read(lRecverPid, 2, false);
            sSenderNick = _is.Read(sSenderNick, 3, false);
            sRecverNick = _is.Read(sRecverNick, 4, false);
            sSenderAvatarUrl = _is.Read(sSenderAvatarUrl, 5, false);
            sRecverAvatarUrl = _is.Read(sRecverAvatarUrl, 6, false);
            iInviteOpType = _is.Read(iInviteOpType, 7, false);
            tContext = (MultiPKUserContext) _is.Read(tContext, 8, false);
            iPKModeType = _is.Read(iPKModeType, 9, false);
            iMatchGameSide = _is.Read(iMatchGameSide, 10, false);
            iLWinning = _is.Read(iLWinning, 11, false);
            iRWinning = _is.Read(iRWinning, 12, false);
            lFirstBloodPid = _is.Read(lFirstBloodPid, 13, false);
            iDoubleDuration = _is.Read(iDoubleDuration, 14, false);
        }

        /// <summary>
        /// The names given to the displayer match the property names, so a dump can be checked
        /// field by field against the tag order in WriteTo.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iNoticeType, "iNoticeType");
            _ds.Display(lSenderPid, "lSenderPid");
            _ds.Display(lRecverPid, "lRecverPid");
            _ds.Display(sSenderNick, "sSenderNick");
            _ds.Display(sRecverNick, "sRecverNick");
            _ds.Display(sSenderAvatarUrl, "sSenderAvatarUrl");
            _ds.Display(sRecverAvatarUrl, "sRecverAvatarUrl");
            _ds.Display(iInviteOpType, "iInviteOpType");
            _ds.Display(tContext, "tContext");
            _ds.Display(iPKModeType, "iPKModeType");
            _ds.Display(iMatchGameSide, "iMatchGameSide");
            _ds.Display(iLWinning, "iLWinning");
            _ds.Display(iRWinning, "iRWinning");
            _ds.Display(lFirstBloodPid, "lFirstBloodPid");
            _ds.Display(iDoubleDuration, "iDoubleDuration");
        }
    }
}
