using Wup.Jce;
using System.Collections.Generic;
using System.Text;

namespace ZENTERIX
{
    /// <summary>
    /// A single named numeric value inside a metric; sName starts as "" so a fresh Field never
    /// writes a null name.
    /// </summary>
    public sealed class Field : JceStruct
    {


        public string sName
        {
            get
            {
                return _sName;
            }

            set
            {
                _sName = value;
            }

        }

        public double fValue
        {
            get
            {
                return _fValue;
            }

            set
            {
                _fValue = value;
            }

        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sName, 0, false);
            _os.Write(fValue, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Tag order must match WriteTo: name is tag 0 and value is tag 1.
            sName = _is.Read(sName, 0, false);
            fValue = _is.Read(fValue, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sName, "sName");
            _ds.Display(fValue, "fValue");
        }




        private string _sName = "";
        private double _fValue;



    }
}
