using System.Collections.Generic;
using System.Text;

namespace ZENTERIX
{
    /// <summary>
    /// Decoration on a comment, holding a type code and an opaque byte payload. It is carried in
    /// CommentInfo.vCommentDeco under tag 25.
    /// </summary>
    public sealed class CommentDecoration : Wup.Jce.JceStruct
    {
        private int _iType = 0;
        public int iType { get { return _iType; } set { _iType = value; } }
        public List<byte> vData { get; set; }
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iType, 0);
            // The byte list goes to Write without the object cast used for the other lists, so
            // overload selection differs here. Keep the declared type List<byte> so the ReadFrom
            // cast below still matches.
            _os.Write(vData, 1);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            iType = _is.Read(iType, 0, false);
            // The result must be castable to List<byte>. If the encoding of tag 1 is changed on
            // the writer side, this cast breaks.
            vData = (List<byte>)_is.Read(vData, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(iType, "iType");
            _ds.Display(vData, "vData");
        }
    }
}
