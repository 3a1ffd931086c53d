/*
 * Holds four icon strings for a bottom-bar entry at tags 0 to 3: sVIcon, sHIcon and their spare
 * counterparts. Each starts as an empty string, which is also what an absent tag decodes to.
 */
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class BottomBarIcon : JceStruct
    {
        public string sVIcon { get { return _sVIcon; } set { _sVIcon = value; } }
        private string _sVIcon = "";

        public string sHIcon { get { return _sHIcon; } set { _sHIcon = value; } }
        private string _sHIcon = "";

        public string sSpareVIcon { get { return _sSpareVIcon; } set { _sSpareVIcon = value; } }
        private string _sSpareVIcon = "";

        public string sSpareHIcon { get { return _sSpareHIcon; } set { _sSpareHIcon = value; } }
        private string _sSpareHIcon = "";

        /// <summary>
        /// Tag order is 0 for sVIcon, 1 for sHIcon, 2 for sSpareVIcon and 3 for sSpareHIcon.
        /// ReadFrom must read the same tags for the same fields.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sVIcon, 0, true);
            _os.Write(this.sHIcon, 1, true);
            _os.Write(this.sSpareVIcon, 2, true);
            _os.Write(this.sSpareHIcon, 3, true);
        }

        /// <summary>
        /// Each read is optional and takes the current value as fallback. For example, a stream
        /// carrying only tags 0 and 1 leaves both spare icons as they were.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.sVIcon = _is.Read(this.sVIcon, 0, false);
            this.sHIcon = _is.Read(this.sHIcon, 1, false);
            this.sSpareVIcon = _is.Read(this.sSpareVIcon, 2, false);
            this.sSpareHIcon = _is.Read(this.sSpareHIcon, 3, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, (int)_level);
            _ds.Display(this.sVIcon, "sVIcon");
            _ds.Display(this.sHIcon, "sHIcon");
            _ds.Display(this.sSpareVIcon, "sSpareVIcon");
            _ds.Display(this.sSpareHIcon, "sSpareHIcon");
        }
    }
}
