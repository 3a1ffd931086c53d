/*
 * Carries four integer values of a master list entry and moves them through JCE tags 0 to 3.
 * ACPCMasterListItem holds one of these as tMisc and writes it under its own tag 7. All four are
 * plain ints with no range check in this class. ReadFrom keeps a value as it was when its tag is
 * missing from the stream.
 */
using System.Text;

using Wup.Jce;

namespace ZENTERIX
{
    public sealed class ACPCMasterListMisc : JceStruct
    {
        /// <summary>
        /// Writes the fields in the same tag order that ReadFrom uses. Renumbering a tag on one
        /// side only would put values into the wrong fields.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this._iCustomerCount, 0);
            _os.Write(this._iGoodRate, 1);
            _os.Write(this._iOnline, 2);
            _os.Write(this._iLiving, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iCustomerCount = _is.Read(this.iCustomerCount, 0, false);
            this.iGoodRate = _is.Read(this.iGoodRate, 1, false);
            this.iOnline = _is.Read(this.iOnline, 2, false);
            this.iLiving = _is.Read(this.iLiving, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(this.iCustomerCount, "iCustomerCount");
            _jd.Display(this.iGoodRate, "iGoodRate");
            _jd.Display(this.iOnline, "iOnline");
            _jd.Display(this.iLiving, "iLiving");
        }


        /// <summary>
        /// Each int starts at 0, which is also what ReadFrom leaves on a new object whose stream
        /// lacks that tag.
        /// </summary>
        private int _iCustomerCount;

        private int _iGoodRate;

        private int _iOnline;

        private int _iLiving;

        public int iCustomerCount
        {
            get
            {
                return this._iCustomerCount;
            }
            set
            {
                this._iCustomerCount = value;
            }
        }

        /// <summary>
        /// Stored as a bare int. Nothing here limits the range or scales the value.
        /// </summary>
        public int iGoodRate
        {
            get
            {
                return this._iGoodRate;
            }
            set
            {
                this._iGoodRate = value;
            }
        }

        public int iOnline
        {
            get
            {
                return this._iOnline;
            }
            set
            {
                this._iOnline = value;
            }
        }

        public int iLiving
        {
            get
            {
                return this._iLiving;
            }
            set
            {
                this._iLiving = value;
            }
        }
    }
}
