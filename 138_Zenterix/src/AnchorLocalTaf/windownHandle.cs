/*
 * Wraps a window handle as an int under JCE tag 0, with matching WriteTo and ReadFrom and a
 * Display line for debug text.
 */
using System.Text;
using Wup.Jce;

namespace AnchorLocalTaf
{
    public sealed class windownHandle : JceStruct
    {
        int _hWnd = 0;
        /// <summary>
        /// The handle is an int here, while StartArgs carries hWnd as a long.
        /// </summary>
        public int hWnd
        {
            get { return _hWnd; }
            set { _hWnd = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(hWnd, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            hWnd = _is.Read(hWnd, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(hWnd, "hWnd");
        }
    }
}
