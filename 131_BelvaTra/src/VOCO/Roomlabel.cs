/*
 * Room label record in the Jce wire format. Each field is written and read by a fixed tag: 0 for
 * iType, 1 for sDesc and 2 for iCreateType. Both ends must use the same tags to decode each
 * other's data.
 */
using System.Text;
using Wup;
using Wup.Jce;
namespace VOCO
{
    public sealed class RoomLabel : Wup.Jce.JceStruct
    {
        public RoomLabel()
        {
        }
        private int _iType;
        public int iType
        {
            get
            {
                return _iType;
            }
            set
            {
                _iType = value;
            }
        }
        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        private string _sDesc = "";
        public string sDesc
        {
            get
            {
                return _sDesc;
            }
            set
            {
                _sDesc = value;
            }
        }
        private int _iCreateType;
        public int iCreateType
        {
            get
            {
                return _iCreateType;
            }
            set
            {
                _iCreateType = value;
            }
        }


        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iType, 0);
            // sDesc is written with the required flag set, while all three reads pass false, so no
            // tag is required when reading.
            _os.Write(this.sDesc, 1, true);
            _os.Write(this.iCreateType, 2);
        }


        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Each read passes the current value, which selects the overload for the field's type.
            this.iType = _is.Read(this.iType, 0, false);
            this.sDesc = _is.Read(this.sDesc, 1, false);
            this.iCreateType = _is.Read(this.iCreateType, 2, false);
        }


        /// <summary>
        /// Writes each field with its name into the builder at the given indent level, for debug
        /// output.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.iType, "iType");
            _ds.Display(this.sDesc, "sDesc");
            _ds.Display(this.iCreateType, "iCreateType");
        }
    }
}
