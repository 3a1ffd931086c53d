/*
 * Pairs an item id at tag 0 with a list of ints at tag 1; the list property starts null until it
 * is set or read.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class OnTVItemConfig : JceStruct
    {
        private int _iItemId = 0;
        public int iItemId
        {
            get { return _iItemId; }
            set { _iItemId = value; }
        }
        public List<int> vNum { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iItemId, 0);
            _os.Write(vNum, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iItemId = _is.Read(iItemId, 0, false);
            // The generic read result is cast back to List<int>, and the current list, possibly
            // null, is passed as the value to keep.
            vNum = (List<int>)_is.Read<List<int>>(vNum, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iItemId, "iItemId");
            _ds.Display<int>(vNum, "vNum");
        }
    }
}
