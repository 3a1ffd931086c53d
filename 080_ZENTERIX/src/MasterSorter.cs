/*
 * Holds two ints, iSorter and iAsc, and moves them through Jce under tags 0 and 1. ReadFrom and
 * Display follow the same order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Struct implementation class of MasterSorter.
    /// </summary>
    public sealed class MasterSorter : JceStruct
    {
        public MasterSorter()
        {
        }

        private int _iSorter;
        /// <summary>
        /// Gets or sets member iSorter.
        /// </summary>
        public int iSorter
        {
            get
            {
                return _iSorter;
            }
            set
            {
                _iSorter = value;
            }
        }

        /// <summary>
        /// iAsc is an int, not a bool. This class stores any value it is given and interprets none,
        /// and a new instance holds 0.
        /// </summary>
        private int _iAsc;
        /// <summary>
        /// Gets or sets member iAsc.
        /// </summary>
        public int iAsc
        {
            get
            {
                return _iAsc;
            }
            set
            {
                _iAsc = value;
            }
        }
        /// <see cref="JceStruct.WriteTo(JceOutputStream)"/>
        public override void WriteTo(JceOutputStream _os)
        {
            // Both members are value types, so WriteTo never handles a null here. iSorter goes
            // first, under tag 0.
            _os.Write(this.iSorter, 0);
            _os.Write(this.iAsc, 1);
        }
        /// <see cref="JceStruct.ReadFrom(JceInputStream)"/>
        public override void ReadFrom(JceInputStream _is)
        {
            // Each Read gets the current value and its tag, and the result replaces the member.
            this.iSorter = _is.Read(this.iSorter, 0, false);
            this.iAsc = _is.Read(this.iAsc, 1, false);
        }
        /// <see cref="JceStruct.Display(StringBuilder,int)"/>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(iSorter, "iSorter");
            _jd.Display(iAsc, "iAsc");
        }
    }
    // MasterSorter
}
