/*
 * Scene descriptor pairing an integer scene code with a scene string, sent under Jce tags 0 and 1.
 * Nothing here keeps iScene and sScene consistent: WriteTo, ReadFrom and Display treat them as two
 * independent fields. A fresh instance holds 0 and an empty string.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class MomentIntertactionScene : JceStruct
    {
        private int _iScene = (int)0;
        public int iScene
        {
            get { return _iScene; }
            set { _iScene = value; }
        }

        private string _sScene = "";
        public string sScene
        {
            get { return _sScene; }
            set { _sScene = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iScene, 0);
            _os.Write(sScene, 1,true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iScene = _is.Read(this.iScene, 0, false);
            sScene = _is.Read(this.sScene, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iScene, "iScene");
            _ds.Display(this.sScene, "sScene");
        }
    }
}
