/*
 * Carries a fourteen-field reply at tags 0 to 13, made of ints, longs, strings and two lists of
 * EmojiInfo and EmojiPackage. WriteTo writes the fields in ascending tag order, ReadFrom reads
 * each tag as optional in that same order, and Display prints all fourteen with their names.
 * Scalar and string fields have backing fields with defaults, while the two lists are
 * auto-properties.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetEmojiListRsp : JceStruct
    {
        /// <summary>
        /// Every int and long field starts at 0, so a default instance writes zeros for these tags.
        /// </summary>
        private int _iRetCode = 0;
        public int iRetCode
        {
            get { return _iRetCode; }
            set { _iRetCode = value; }
        }

        /// <summary>
        /// This list has no initializer, so it stays null until it is assigned or read.
        /// </summary>
        public List<EmojiInfo> vList { get; set; }

        private int _iStatus = 0;
        public int iStatus
        {
            get { return _iStatus; }
            set { _iStatus = value; }
        }

        private long _lExpireTime = 0L;
        public long lExpireTime
        {
            get { return _lExpireTime; }
            set { _lExpireTime = value; }
        }

        private int _iPrice = 0;
        public int iPrice
        {
            get { return _iPrice; }
            set { _iPrice = value; }
        }

        /// <summary>
        /// Every string field in this class starts as an empty string rather than null.
        /// </summary>
        private string _sRechargeBtonText = "";
        public string sRechargeBtonText
        {
            get { return _sRechargeBtonText; }
            set { _sRechargeBtonText = value; }
        }

        /// <summary>
        /// Like vList, this list has no default and stays null until it is assigned or read.
        /// </summary>
        public List<EmojiPackage> vPackage { get; set; }

        private int _iTrialAvailable = 0;
        public int iTrialAvailable
        {
            get { return _iTrialAvailable; }
            set { _iTrialAvailable = value; }
        }

        private string _sTrialCondition = "";
        public string sTrialCondition
        {
            get { return _sTrialCondition; }
            set { _sTrialCondition = value; }
        }

        private string _sTrialBtonText = "";
        public string sTrialBtonText
        {
            get { return _sTrialBtonText; }
            set { _sTrialBtonText = value; }
        }

        private string _sTrialJumpUrl = "";
        public string sTrialJumpUrl
        {
            get { return _sTrialJumpUrl; }
            set { _sTrialJumpUrl = value; }
        }

        private long _lServerTime = 0L;
        public long lServerTime
        {
            get { return _lServerTime; }
            set { _lServerTime = value; }
        }

        /// <summary>
        /// The two notice fields form a begin and end pair at tags 12 and 13. This code only stores
        /// them and never compares them.
        /// </summary>
        private long _lNewEmojiNoticeBeginTS = 0L;
        public long lNewEmojiNoticeBeginTS
        {
            get { return _lNewEmojiNoticeBeginTS; }
            set { _lNewEmojiNoticeBeginTS = value; }
        }

        private long _lNewEmojiNoticeEndTS = 0L;
        public long lNewEmojiNoticeEndTS
        {
            get { return _lNewEmojiNoticeEndTS; }
            set { _lNewEmojiNoticeEndTS = value; }
        }

        /// <summary>
        /// Tag numbers are the wire contract with the peer. Moving a field to another tag, or
        /// inserting one between others, must be mirrored in ReadFrom, or values land in the wrong
        /// properties.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iRetCode, 0);
            // The object cast sends the list to Write's general overload; the write for tag 6 uses
            // the same form.
            _os.Write((object) vList, 1);
            _os.Write(iStatus, 2);
            _os.Write(lExpireTime, 3);
            _os.Write(iPrice, 4);
            _os.Write(sRechargeBtonText, 5, true);
            _os.Write((object) vPackage, 6);
            _os.Write(iTrialAvailable, 7);
            _os.Write(sTrialCondition, 8, true);
            _os.Write(sTrialBtonText, 9, true);
            _os.Write(sTrialJumpUrl, 10, true);
            _os.Write(lServerTime, 11);
            _os.Write(lNewEmojiNoticeBeginTS, 12);
            _os.Write(lNewEmojiNoticeEndTS, 13);
        }
        
        /// <summary>
        /// Each read hands in the field's current value and marks the tag optional with false. The
        /// reads follow the same tag order as WriteTo.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iRetCode = _is.Read(iRetCode, 0, false);
            // Read returns object for lists, so both list reads need casts to their typed List
            // forms.
            vList = (List<EmojiInfo>) _is.Read(vList, 1, false);
            iStatus = _is.Read(iStatus, 2, false);
            lExpireTime = _is.Read(lExpireTime, 3, false);
            iPrice = _is.Read(iPrice, 4, false);
            sRechargeBtonText = _is.Read(sRechargeBtonText, 5, false);
            vPackage = (List<EmojiPackage>) _is.Read(vPackage, 6, false);
            iTrialAvailable = _is.Read(iTrialAvailable, 7, false);
            sTrialCondition = _is.Read(sTrialCondition, 8, false);
            sTrialBtonText = _is.Read(sTrialBtonText, 9, false);
            sTrialJumpUrl = _is.Read(sTrialJumpUrl, 10, false);
            lServerTime = _is.Read(lServerTime, 11, false);
            lNewEmojiNoticeBeginTS = _is.Read(lNewEmojiNoticeBeginTS, 12, false);
            lNewEmojiNoticeEndTS = _is.Read(lNewEmojiNoticeEndTS, 13, false);
        }
        
        /// <summary>
        /// Each field is labeled with its property name and printed in the same order as the tags.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iRetCode, "iRetCode");
            _ds.Display(vList, "vList");
            _ds.Display(iStatus, "iStatus");
            _ds.Display(lExpireTime, "lExpireTime");
            _ds.Display(iPrice, "iPrice");
            _ds.Display(sRechargeBtonText, "sRechargeBtonText");
            _ds.Display(vPackage, "vPackage");
            _ds.Display(iTrialAvailable, "iTrialAvailable");
            _ds.Display(sTrialCondition, "sTrialCondition");
            _ds.Display(sTrialBtonText, "sTrialBtonText");
            _ds.Display(sTrialJumpUrl, "sTrialJumpUrl");
            _ds.Display(lServerTime, "lServerTime");
            _ds.Display(lNewEmojiNoticeBeginTS, "lNewEmojiNoticeBeginTS");
            _ds.Display(lNewEmojiNoticeEndTS, "lNewEmojiNoticeEndTS");
        }
    }
}
