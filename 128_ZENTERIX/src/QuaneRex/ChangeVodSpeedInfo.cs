/*
 * Wraps one integer speed for Jce at tag 0, with WriteTo and ReadFrom mirroring each other and
 * Display printing it.
 */
using System.Text;
using Wup.Jce;
namespace QuaneRex
{
    public sealed class ChangeVodSpeedInfo : JceStruct
    {
        public int iSpeed
        {
            get
            {
                return _iSpeed;
            }
            set
            {
                _iSpeed = value;
            }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iSpeed, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iSpeed = _is.Read(iSpeed, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iSpeed, "iSpeed");
        }

        /// <summary>
        /// Starts at 100, so an instance whose speed is never set writes 100, and reading a stream
        /// with no tag 0 leaves it at 100.
        /// </summary>
        private int _iSpeed = 100;
    }
}
