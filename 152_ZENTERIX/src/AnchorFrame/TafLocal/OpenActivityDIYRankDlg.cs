/*
 * Carries the single ranking activity id for the dialog, written and read under tag 0 and printed
 * by Display.
 */
using System.Text;
using Wup.Jce;

namespace Zenterix.AnchorFrame.TafLocal
{
    /// <summary>
    /// 打开自定义活动对话框
    /// </summary>
    public sealed class OpenActivityDIYRankDlg : JceStruct
    {
        /// <summary>
        /// 活动id
        /// </summary>
        private int _iRankId = default(int);

        /// <summary>
        /// 活动id
        /// </summary>
        public int iRankId
        {
            get { return _iRankId; }
            set { _iRankId = value; }
        }

        /// <summary>
        /// The id starts at 0 until a caller sets it.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iRankId, 0);
        }

        /// <summary>
        /// Reads the id back under the same tag 0 that WriteTo uses.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iRankId = (int)_is.Read(this.iRankId, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iRankId, "iRankId");
        }
    }
}
