using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// The bitrate the presenter currently streams at.
    /// </summary>
    public sealed class StreamSettingNotice : JceStruct
    {
        private int _iBitRate = 0;

        public int iBitRate
        {
            get { return _iBitRate; }
            set { _iBitRate = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iBitRate, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iBitRate = _is.Read(iBitRate, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iBitRate, "iBitRate");
        }
    }
}
