/*
 * Pairs an integer type code at tag 0 with a raw byte list at tag 1 as a Jce struct, which
 * RoomBackgroundDetail carries at its tag 5. The bytes are kept as List<byte> and are not parsed
 * here, and vData starts null until it is set or read.
 */
using Wup.Jce;
using System.Text;
using System.Collections.Generic;


namespace ZENTERIX
{
    /// <summary>
    /// 房间背景明细额外信息
    /// </summary>
    public sealed class RoomBackgroundDetailExtraInfo : JceStruct{

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iType, 0);
            _os.Write(vData, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iType = _is.Read(this.iType, 0, false);
            this.vData = _is.Read<List<byte>>(this.vData, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iType, "iType");
            _ds.Display(this.vData, "vData");
        }

        private int _iType = 0;
        public int iType
        {
            get { return _iType; }
            set { _iType = value; }
        }

        public List<byte> vData { get; set; }
    }
}
