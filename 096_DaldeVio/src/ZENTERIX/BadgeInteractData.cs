/*
 * Holds an int score, a long lOpenTS and a button string for a special badge, encoded under Jce
 * tags 0 to 2, with a matching ReadFrom and Display.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 特殊勋章的操作数据
    /// </summary>
    public sealed class BadgeInteractData : JceStruct
    {
        /// <summary>
        /// iScore starts at -1 rather than 0. A new instance writes -1, and a ReadFrom that finds
        /// tag 0 absent leaves -1 in place, so an unset score reads as -1, not 0.
        /// </summary>
        private int _iScore = -1;
        private long _lOpenTS;
        private string _sButton = "";

        public int iScore
        {
            get { return _iScore; }
            set { _iScore = value; }
        }

        public long lOpenTS
        {
            get { return _lOpenTS; }
            set { _lOpenTS = value; }
        }

        public string sButton
        {
            get { return _sButton; }
            set { _sButton = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iScore, 0);
            _os.Write(this.lOpenTS, 1);
            _os.Write(this.sButton, 2, true);
        }

        /// <summary>
        /// lOpenTS falls back to 0 and sButton to "" when their tags are absent, because each read
        /// returns the current value in that case.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iScore = _is.Read(this.iScore, 0, false);
            this.lOpenTS = _is.Read(this.lOpenTS, 1, false);
            this.sButton = _is.Read(this.sButton, 2, false);
        }

        /// <summary>
        /// 显示这个对象
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iScore, "iScore");
            _ds.Display(this.lOpenTS, "lOpenTS");
            _ds.Display(this.sButton, "sButton");
        }

    }
}
