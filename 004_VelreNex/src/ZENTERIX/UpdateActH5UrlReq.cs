/*
 * Holds an int under tag 0 and a list of UpdatePidInfo entries under tag 1, each written and read
 * by its tag.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class UpdateActH5UrlReq : JceStruct
    {
        private int _iFilterId;

        public int iFilterId
        {
            set => _iFilterId = value;
            get => _iFilterId;
        }

        /// <summary>
        /// Has no initializer, so it stays null until it is assigned or filled by ReadFrom.
        /// </summary>
        public List<UpdatePidInfo> vPidInfo { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iFilterId, 0);
            // The cast to object selects the Write overload that takes object, and the list goes
            // out through it as tag 1.
            _os.Write((object) vPidInfo, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iFilterId = _is.Read(iFilterId, 0, false);
            vPidInfo = (List<UpdatePidInfo>) _is.Read(vPidInfo, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            var _ds = new JceDisplayer(_os, _level);
            _ds.Display(iFilterId, "iFilterId");
            _ds.Display(vPidInfo, "vPidInfo");
        }
    }
}
