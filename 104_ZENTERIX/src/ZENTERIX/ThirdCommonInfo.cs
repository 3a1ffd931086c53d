/*
 * Pairs a business type number at tag 1 with a byte payload at tag 2 that is not decoded here. Tag
 * 0 is unused.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class ThirdCommonInfo : JceStruct
    {
        private int _bizType = 0;
        public int bizType
        {
            get { return _bizType; }
            set { _bizType = value; }
        }

        public List<byte> data { get; set; } = null;

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bizType, 1);
            _os.Write(data, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Both tags are optional on read: on a fresh instance, a missing bizType stays 0 and a
            // missing data stays null.
            bizType = _is.Read(bizType, 1, false);
            data = _is.Read<List<byte>>(data, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer d = new JceDisplayer(_os, _level);
            d.Display(bizType, "bizType");
            d.Display<byte>(data, "data");
        }
    }
}
