/*
 * Holds four activity values and converts them to and from the Jce stream format by numeric tag,
 * with a readable text dump for display. WriteTo and ReadFrom use the same tags 0 to 3 for the
 * same fields, so an instance written by one can be read back by the other.
 */
using Wup.Jce;
using System.Text;



namespace ZENTERIX
{
    public sealed class ActivityEx : JceStruct
    {
        private int _iType = 0;
        public int iType
        {
            get{ return _iType; }
            set{ _iType = value; }
        }

        /// <summary>
        /// Starts as an empty string rather than null, so WriteTo on a fresh instance still has a
        /// string to write at tag 1.
        /// </summary>
        private string _sKey = "";
        public string sKey
        {
            get{ return _sKey; }
            set{ _sKey = value; }
        }

        private long _lAid = 0;
        public long lAid
        {
            get{ return _lAid; }
            set{ _lAid = value; }
        }

        private int _iDateline = 0;
        public int iDateline
        {
            get{ return _iDateline; }
            set{ _iDateline = value; }
        }

        public ActivityEx()
        {
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // Tags must stay identical to those in ReadFrom; changing one side alone breaks
            // round-tripping.
            _os.Write(this.iType, 0);
            _os.Write(this.sKey, 1, true);
            _os.Write(this.lAid, 2);
            _os.Write(this.iDateline, 3);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // Each Read is passed the field's current value, its tag and false for all four
            // fields.
            this.iType = _is.Read(this.iType, 0, false);
            this.sKey = _is.Read(this.sKey, 1, false);
            this.lAid = _is.Read(this.lAid, 2, false);
            this.iDateline = _is.Read(this.iDateline, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            // Values are listed in tag order, each labelled with its property name.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iType, "iType");
            _ds.Display(this.sKey, "sKey");
            _ds.Display(this.lAid, "lAid");
            _ds.Display(this.iDateline, "iDateline");
        }
    }
}
