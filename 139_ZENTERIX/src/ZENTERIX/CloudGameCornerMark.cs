using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// A corner label of a cloud game; the list shows the first one.
    /// </summary>
    public sealed class CloudGameCornerMark : JceStruct
    {
        private string _sDesc = "";

        public string sDesc
        {
            get { return _sDesc; }
            set { _sDesc = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sDesc, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sDesc = _is.Read(sDesc, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sDesc, "sDesc");
        }
    }
}
