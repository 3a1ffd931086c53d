/*
 * One resource entry: a string id at tag 0, an int type at tag 1 and a raw byte payload at tag 2,
 * nested inside UniformResourceInfo.vItem.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class UniformResourceItem : JceStruct
    {
        /// <summary>
        /// sId and iType have backing fields with empty and zero defaults, while vData is an
        /// auto-property that starts null.
        /// </summary>
        private string _sId = "";
        private int _iType = 0;

        public string sId
        {
            get { return _sId; }
            set { _sId = value; }
        }

        public int iType
        {
            get { return _iType; }
            set { _iType = value; }
        }
        public List<byte> vData { get; set; }

        public UniformResourceItem()
        {

        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sId, 0, true);
            _os.Write(iType, 1);
            _os.Write(vData, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sId = _is.Read(sId, 0, false);
            this.iType = _is.Read(iType, 1, false);
            // The payload is read through the generic Read as List<byte>, the same byte-list type
            // that RpcControlMsg uses.
            this.vData = (List<byte>)_is.Read<List<byte>>(vData, 2, false);
        }

        /// <summary>
        /// Display prints the id, type and payload in tag order through JceDisplayer at the given
        /// level.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(this.sId, "sId");
            _jd.Display(this.iType, "iType");
            _jd.Display<byte>(this.vData, "vData");
        }
    }
}
