/*
 * Holds one integer, iVolume, as a JCE struct under tag 0. WriteTo and ReadFrom use that tag, an
 * absent tag on read keeps the current value (0 for a new object), and Display prints it by name.
 */
using System.Text;
using Wup.Jce;

namespace AnchorLocalTaf
{
    public sealed class VolumeValue : JceStruct
    {
        int _iVolume = 0;
        public int iVolume
        {
            get { return _iVolume; }
            set { _iVolume = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iVolume, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            iVolume = _is.Read(iVolume, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iVolume, "iVolume");
        }
    }
}
