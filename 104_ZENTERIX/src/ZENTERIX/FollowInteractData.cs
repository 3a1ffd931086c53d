/*
 * Carries follow-interaction data as a Jce struct: a type code, a long id and four display strings
 * at tags 0 through 5. WriteTo, ReadFrom and Display each visit the six fields in the same tag
 * order.
 */
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class FollowInteractData : JceStruct
    {
        private int _iFollowType = 0;
        /// <summary>
        /// Long, so it uses the 64-bit Write and Read overloads at tag 1.
        /// </summary>
        private long _lPid = 0;
        private string _sAvatar = "";
        private string _sNick = "";
        private string _sDesc = "";
        private string _sButton = "";

        public int iFollowType { get => _iFollowType; set => _iFollowType = value; }
        public long lPid { get => _lPid; set => _lPid = value; }
        public string sAvatar { get => _sAvatar; set => _sAvatar = value; }
        public string sNick { get => _sNick; set => _sNick = value; }
        public string sDesc { get => _sDesc; set => _sDesc = value; }
        public string sButton { get => _sButton; set => _sButton = value; }

        /// <summary>
        /// The numeric fields come first at tags 0 and 1, then the four strings at tags 2 to 5.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iFollowType, 0);
            _os.Write(this.lPid, 1);
            _os.Write(this.sAvatar, 2, true);
            _os.Write(this.sNick, 3, true);
            _os.Write(this.sDesc, 4, true);
            _os.Write(this.sButton, 5, true);
        }
        /// <summary>
        /// Optional reads with the current values passed in. On a new instance the defaults are
        /// zero and empty strings.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iFollowType = _is.Read(this.iFollowType, 0, false);
            this.lPid = _is.Read(this.lPid, 1, false);
            this.sAvatar = _is.Read(this.sAvatar, 2, false);
            this.sNick = _is.Read(this.sNick, 3, false);
            this.sDesc = _is.Read(this.sDesc, 4, false);
            this.sButton = _is.Read(this.sButton, 5, false);
        }
        /// <summary>
        /// Debug output lists the six fields in the same order as the tags.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ceDisplayer = new JceDisplayer(_os, _level);
            _ceDisplayer.Display(this.iFollowType, "iFollowType");
            _ceDisplayer.Display(this.lPid, "lPid");
            _ceDisplayer.Display(this.sAvatar, "sAvatar");
            _ceDisplayer.Display(this.sNick, "sNick");
            _ceDisplayer.Display(this.sDesc, "sDesc");
            _ceDisplayer.Display(this.sButton, "sButton");
        }
    }
}
