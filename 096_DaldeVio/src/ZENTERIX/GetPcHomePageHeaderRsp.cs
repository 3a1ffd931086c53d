/*
 * Holds a response made of two PcRecItem lists, a byte list and two integers, and converts it to
 * and from the Jce wire form using numbered tags 0 to 4. WriteTo and ReadFrom pair each field with
 * the same tag, and Display prints the fields in that same order.
 */
using System.Collections.Generic;
using System.Text;

namespace ZENTERIX
{
    public sealed class GetPcHomePageHeaderRsp : Wup.Jce.JceStruct
    {
        public List<PcRecItem> vFocusContent { get; set; }

        public List<PcRecItem> vRcmdContent { get; set; }

        public List<byte> vContext { get; set; }

        /// <summary>
        /// The backing field starts at zero, so iHasMore reads 0 until it is set or read from tag
        /// 3.
        /// </summary>
        private int _iHasMore = 0;

        public int iHasMore
        {
            get => _iHasMore;
            set => _iHasMore = value;
        }

        private int _iCardShowLine = 0;

        public int iCardShowLine
        {
            get => _iCardShowLine;
            set => _iCardShowLine = value;
        }


        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.vFocusContent, 0);
            _os.Write(this.vRcmdContent, 1);
            _os.Write(this.vContext, 2);
            _os.Write(this.iHasMore, 3);
            _os.Write(this.iCardShowLine, 4);
        }

        /// <summary>
        /// Each field is read at the tag WriteTo used for it. Changing a tag here without changing
        /// WriteTo would put values into the wrong fields.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.vFocusContent = _is.Read<List<PcRecItem>>(this.vFocusContent, 0, false);
            this.vRcmdContent = _is.Read<List<PcRecItem>>(this.vRcmdContent, 1, false);
            this.vContext = _is.Read<List<byte>>(this.vContext, 2, false);
            this.iHasMore = _is.Read(this.iHasMore, 3, false);
            this.iCardShowLine = _is.Read(this.iCardShowLine, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.vFocusContent, "vFocusContent");
            _ds.Display(this.vRcmdContent, "vRcmdContent");
            _ds.Display(this.vContext, "vContext");
            _ds.Display(this.iHasMore, "iHasMore");
            _ds.Display(this.iCardShowLine, "iCardShowLine");
        }
    }
}
