/*
 * Describes a pushed prompt on tags 0 to 9: two long ids, sPNick, sPAvatarUrl, a title, content,
 * button text, an int action type, sJumpUrl and a string-to-string map mParam. WriteTo, ReadFrom
 * and Display walk the fields in the same order. The six strings start empty, the numbers at 0 and
 * the map as null. ReadFrom keeps any of these values whose tag the input lacks.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    ///  粉丝身份提示的push
    /// </summary>
    public sealed class FansPromoteNotice : JceStruct
    {
        /// <summary>
        ///  粉丝身份提示的push
        /// </summary>
        long _lUid;
        /// <summary>
        ///  粉丝身份提示的push
        /// </summary>
        public long lUid
        {
            get
            {
                return _lUid;
            }
            set
            {
                _lUid = value;
            }
        }
        /// <summary>
        ///  粉丝身份提示的push
        /// </summary>
        long _lPid;
        /// <summary>
        ///  粉丝身份提示的push
        /// </summary>
        public long lPid
        {
            get
            {
                return _lPid;
            }
            set
            {
                _lPid = value;
            }
        }
        /// <summary>
        ///  粉丝身份提示的push
        /// </summary>
        public string sPNick
        {
            get
            {
                return _sPNick;
            }
            set
            {
                _sPNick = value;
            }
        }
        /// <summary>
        ///  粉丝身份提示的push
        /// </summary>
        public string sPAvatarUrl
        {
            get
            {
                return _sPAvatarUrl;
            }
            set
            {
                _sPAvatarUrl = value;
            }
        }
        /// <summary>
        ///  粉丝身份提示的push
        /// </summary>
        public string sTitle
        {
            get
            {
                return _sTitle;
            }
            set
            {
                _sTitle = value;
            }
        }
        /// <summary>
        ///  粉丝身份提示的push
        /// </summary>
        public string sContent
        {
            get
            {
                return _sContent;
            }
            set
            {
                _sContent = value;
            }
        }
        /// <summary>
        ///  粉丝身份提示的push
        /// </summary>
        public string sButtonText
        {
            get
            {
                return _sButtonText;
            }
            set
            {
                _sButtonText = value;
            }
        }
        /// <summary>
        ///  粉丝身份提示的push
        /// </summary>
        int _iActionType;
        /// <summary>
        ///  粉丝身份提示的push
        /// </summary>
        public int iActionType
        {
            get
            {
                return _iActionType;
            }
            set
            {
                _iActionType = value;
            }
        }
        /// <summary>
        ///  粉丝身份提示的push
        /// </summary>
        public string sJumpUrl
        {
            get
            {
                return _sJumpUrl;
            }
            set
            {
                _sJumpUrl = value;
            }
        }
        /// <summary>
        ///  粉丝身份提示的push
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> mParam { get; set; }
        /// <summary>
        /// The six strings at tags 2 to 6 and 8 carry the extra true argument. The two ids and
        /// iActionType are written without it.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(lPid, 1);
            _os.Write(sPNick, 2, true);
            _os.Write(sPAvatarUrl, 3, true);
            _os.Write(sTitle, 4, true);
            _os.Write(sContent, 5, true);
            _os.Write(sButtonText, 6, true);
            _os.Write(iActionType, 7);
            _os.Write(sJumpUrl, 8, true);
            // The cast to IDictionary picks the map overload of Write. mParam has no initializer,
            // so it is null unless a caller assigns it or ReadFrom fills it.
            _os.Write((System.Collections.IDictionary)mParam, 9);
        }
        /// <summary>
        /// The reads are optional and fall back to the current values, so a partial message updates
        /// only the tags it contains.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            lPid = _is.Read(lPid, 1, false);
            sPNick = _is.Read(sPNick, 2, false);
            sPAvatarUrl = _is.Read(sPAvatarUrl, 3, false);
            sTitle = _is.Read(sTitle, 4, false);
            sContent = _is.Read(sContent, 5, false);
            sButtonText = _is.Read(sButtonText, 6, false);
            iActionType = _is.Read(iActionType, 7, false);
            sJumpUrl = _is.Read(sJumpUrl, 8, false);
            // The current map is passed to Read and the result is cast back to Dictionary<string,
            // string>. A result of another runtime type would throw InvalidCastException.
            mParam = (Dictionary<string, string>)_is.Read(mParam, 9, false);
        }
        /// <summary>
        /// Prints the ten fields in tag order at the nesting level given by _level.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(lUid, "lUid");
            _jd.Display(lPid, "lPid");
            _jd.Display(sPNick, "sPNick");
            _jd.Display(sPAvatarUrl, "sPAvatarUrl");
            _jd.Display(sTitle, "sTitle");
            _jd.Display(sContent, "sBarrageAddOneContent");
            _jd.Display(sButtonText, "sButtonText");
            _jd.Display(iActionType, "iActionType");
            _jd.Display(sJumpUrl, "sJumpUrl");
            _jd.Display(mParam, "mParam");
        }
        /// <summary>
        /// All six strings start empty, so WriteTo and Display see non-null text on a fresh
        /// instance.
        /// </summary>
        string _sPNick = "";
        string _sPAvatarUrl = "";
        string _sTitle = "";
        string _sContent = "";
        string _sButtonText = "";
        string _sJumpUrl = "";
    }
}
