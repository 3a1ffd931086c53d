using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Numbering starts at tag 1; tag 0 is never written or read by this type.
    /// </summary>
    public sealed class ThirdCommonInfo : JceStruct
    {
        public ThirdCommonInfo()
        {
        }

        private int _bizType = (int)0;
        public int bizType
        {
            get{ return _bizType; }
            set{ _bizType = value; }
        }

        /// <summary>
        /// Raw payload bytes held as a list; null until set or read.
        /// </summary>
        public List<byte> data { get; set;}

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this._bizType, 1);
            _os.Write(this.data, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this._bizType = (int)_is.Read(this._bizType, 1, false);
            this.data = (List<byte>)_is.Read(this.data, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this._bizType, "bizType");
            _ds.Display(this.data, "data");
        }

    }
}
