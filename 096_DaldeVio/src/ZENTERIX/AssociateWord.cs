/*
 * Holds one associated word with an int type code and two long identifiers, encoded as a Jce
 * struct. WriteTo puts the four fields under tags 0 to 3, ReadFrom reads the same tags back as
 * optional values, and Display lists them by name.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class AssociateWord : JceStruct
    {
        private string _sAssociateWord = "";
        private int _iWordType;
        private long _lId;
        private long _lPid;

        public string sAssociateWord
        {
            get { return _sAssociateWord; }
            set { _sAssociateWord = value; }
        }

        public int iWordType
        {
            get { return _iWordType; }
            set { _iWordType = value; }
        }

        public long lId
        {
            get { return _lId; }
            set { _lId = value; }
        }

        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // Only the string takes the extra true argument. The int and long fields go through
            // the two-argument overloads.
            _os.Write(this.sAssociateWord, 0, true);
            _os.Write(this.iWordType, 1);
            _os.Write(this.lId, 2);
            _os.Write(this.lPid, 3);
        }

        /// <summary>
        /// Each absent tag leaves the property's current value in place. A fresh instance therefore
        /// reads as an empty word with a type code and ids of 0.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.sAssociateWord = _is.Read(this.sAssociateWord, 0, false);
            this.iWordType = _is.Read(this.iWordType, 1, false);
            this.lId = _is.Read(this.lId, 2, false);
            this.lPid = _is.Read(this.lPid, 3, false);
        }

        /// <summary>
        /// 显示这个对象
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sAssociateWord, "sAssociateWord");
            _ds.Display(this.iWordType, "iWordType");
            _ds.Display(this.lId, "lId");
            _ds.Display(this.lPid, "lPid");
        }

    }
}
