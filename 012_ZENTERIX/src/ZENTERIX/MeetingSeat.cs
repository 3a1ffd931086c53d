/*
 * Represents one meeting seat: a context map, position, lock and mute flags, the occupant's uid,
 * nickname, avatar and gender, version and action counters, timing values, seat types, and several
 * display URLs and names. WriteTo encodes these under tags 0 to 22, ReadFrom decodes the same
 * tags, and Display prints the fields in that order. No property uses tag 6, so the numbering
 * jumps from 5 to 7 in both methods. The missing tag 6 only has to agree with other encoders of
 * this struct.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class MeetingSeat : JceStruct
    {
        /// <summary>
        /// The context map has no backing field and starts null. It is the only collection on the
        /// seat and goes out under tag 0.
        /// </summary>
        public Dictionary<string, string> mpContext { get; set; }
        public int iPos
        {
            get { return _iPos; }
            set { _iPos = value; }
        }
        public int iLocked
        {
            get { return _iLocked; }
            set { _iLocked = value; }
        }
        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }
        public string sNick
        {
            get { return _sNick; }
            set { _sNick = value; }
        }
        public string sAvatarUrl
        {
            get { return _sAvatarUrl; }
            set { _sAvatarUrl = value; }
        }
        public int iMute
        {
            get { return _iMute; }
            set { _iMute = value; }
        }
        public int iVersion
        {
            get { return _iVersion; }
            set { _iVersion = value; }
        }
        public int iCurAction
        {
            get { return _iCurAction; }
            set { _iCurAction = value; }
        }
        public int iActiveTime
        {
            get { return _iActiveTime; }
            set { _iActiveTime = value; }
        }
        public int iSilence
        {
            get { return _iSilence; }
            set { _iSilence = value; }
        }
        public int iGender
        {
            get { return _iGender; }
            set { _iGender = value; }
        }
        public long lOfferSeatTimeStamp
        {
            get { return _lOfferSeatTimeStamp; }
            set { _lOfferSeatTimeStamp = value; }
        }
        public int iSilenceTime
        {
            get { return _iSilenceTime; }
            set { _iSilenceTime = value; }
        }
        public int iMuteTime
        {
            get { return _iMuteTime; }
            set { _iMuteTime = value; }
        }
        public int iSeatType
        {
            get { return _iSeatType; }
            set { _iSeatType = value; }
        }
        /// <summary>
        /// iSeatTypeV2 has its own tag 17, separate from iSeatType at 16. Both are written and read
        /// independently, so a peer that knows only one still decodes the other as absent.
        /// </summary>
        public int iSeatTypeV2
        {
            get { return _iSeatTypeV2; }
            set { _iSeatTypeV2 = value; }
        }
        public string sSeatUrl
        {
            get { return _sSeatUrl; }
            set { _sSeatUrl = value; }
        }
        public string sCharm
        {
            get { return _sCharm; }
            set { _sCharm = value; }
        }
        public string sName
        {
            get { return _sName; }
            set { _sName = value; }
        }
        public string sSourceUrl
        {
            get { return _sSourceUrl; }
            set { _sSourceUrl = value; }
        }
        public string sRippleUrl
        {
            get { return _sRippleUrl; }
            set { _sRippleUrl = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            // Casting to the non-generic IDictionary selects the writer's map overload for the
            // string-to-string context.
            _os.Write((System.Collections.IDictionary)mpContext, 0);
            _os.Write(iPos, 1);
            _os.Write(iLocked, 2);
            _os.Write(lUid, 3);
            _os.Write(sNick, 4, true);
            _os.Write(sAvatarUrl, 5, true);
            // iMute is written under tag 7 because tag 6 is not used by this struct; reusing 6 for
            // a new field changes what existing encoders' data would decode into.
            _os.Write(iMute, 7);
            _os.Write(iVersion, 8);
            _os.Write(iCurAction, 9);
            _os.Write(iActiveTime, 10);
            _os.Write(iSilence, 11);
            _os.Write(iGender, 12);
            _os.Write(lOfferSeatTimeStamp, 13);
            _os.Write(iSilenceTime, 14);
            _os.Write(iMuteTime, 15);
            _os.Write(iSeatType, 16);
            _os.Write(iSeatTypeV2, 17);
            // Each string field, from sNick through sRippleUrl, is written with the extra true
            // argument, while integer and long fields use two arguments.
            _os.Write(sSeatUrl, 18, true);
            _os.Write(sCharm, 19, true);
            _os.Write(sName, 20, true);
            _os.Write(sSourceUrl, 21, true);
            _os.Write(sRippleUrl, 22, true);

        }
        public override void ReadFrom(JceInputStream _is)
        {
            // The current map is passed in and the result cast back to Dictionary<string, string>.
            // If tag 0 is absent, mpContext keeps its prior value, which is null on a new
            // instance.
            mpContext = (Dictionary<string, string>)_is.Read(mpContext, 0, false);
            iPos = _is.Read(iPos, 1, false);
            iLocked = _is.Read(iLocked, 2, false);
            lUid = _is.Read(lUid, 3, false);
            sNick = _is.Read(sNick, 4, false);
            sAvatarUrl = _is.Read(sAvatarUrl, 5, false);
            // Reading also skips from tag 5 to tag 7, matching WriteTo, so the two methods agree
            // on the same layout.
            iMute = _is.Read(iMute, 7, false);
            iVersion = _is.Read(iVersion, 8, false);
            iCurAction = _is.Read(iCurAction, 9, false);
            iActiveTime = _is.Read(iActiveTime, 10, false);
            iSilence = _is.Read(iSilence, 11, false);
            iGender = _is.Read(iGender, 12, false);
            lOfferSeatTimeStamp = _is.Read(lOfferSeatTimeStamp, 13, false);
            iSilenceTime = _is.Read(iSilenceTime, 14, false);
            iMuteTime = _is.Read(iMuteTime, 15, false);
            iSeatType = _is.Read(iSeatType, 16, false);
            iSeatTypeV2 = _is.Read(iSeatTypeV2, 17, false);
            sSeatUrl = _is.Read(sSeatUrl, 18, false);
            sCharm = _is.Read(sCharm, 19, false);
            sName = _is.Read(sName, 20, false);
            sSourceUrl = _is.Read(sSourceUrl, 21, false);
            sRippleUrl = _is.Read(sRippleUrl, 22, false);
        }
        /// <summary>
        /// Display follows the WriteTo order without showing tag numbers, so the tag 6 gap is not
        /// visible in the text output.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(mpContext, "mpContext");
            _ds.Display(iPos, "iPos");
            _ds.Display(iLocked, "iLocked");
            _ds.Display(lUid, "lUid");
            _ds.Display(sNick, "sNick");
            _ds.Display(sAvatarUrl, "sAvatarUrl");
            _ds.Display(iMute, "iMute");
            _ds.Display(iVersion, "iVersion");
            _ds.Display(iCurAction, "iCurAction");
            _ds.Display(iActiveTime, "iActiveTime");
            _ds.Display(iSilence, "iSilence");
            _ds.Display(iGender, "iGender");
            _ds.Display(lOfferSeatTimeStamp, "lOfferSeatTimeStamp");
            _ds.Display(iSilenceTime, "iSilenceTime");
            _ds.Display(iMuteTime, "iMuteTime");
            _ds.Display(iSeatType, "iSeatType");
            _ds.Display(iSeatTypeV2, "iSeatTypeV2");
            _ds.Display(sSeatUrl, "sSeatUrl");
            _ds.Display(sCharm, "sCharm");
            _ds.Display(sName, "sName");
            _ds.Display(sSourceUrl, "sSourceUrl");
            _ds.Display(sRippleUrl, "sRippleUrl");
        }

        /// <summary>
        /// Numeric backing fields start at 0 and string ones at an empty string. For example, a
        /// seat read from input holding only tag 1 has iPos set and every other scalar at these
        /// defaults.
        /// </summary>
        private int _iPos = 0;
        private int _iLocked = 0;
        private long _lUid = 0;
        private string _sNick = "";
        private string _sAvatarUrl = "";
        private int _iMute = 0;
        private int _iVersion = 0;
        private int _iCurAction = 0;
        private int _iActiveTime = 0;
        private int _iSilence = 0;
        private int _iGender = 0;
        private long _lOfferSeatTimeStamp = 0;
        private int _iSilenceTime = 0;
        private int _iMuteTime = 0;
        private int _iSeatType = 0;
        private int _iSeatTypeV2 = 0;
        private string _sSeatUrl = "";
        private string _sCharm = "";
        private string _sName = "";
        private string _sSourceUrl = "";
        private string _sRippleUrl = "";
    }
}
