/*
 * Wraps a single int state under tag 0 so it can travel through the Jce stream as a struct.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    ///  粉丝每日福利状态
    /// </summary>
    public sealed class FansDayWelfare : JceStruct
    {
        /// <summary>
        ///  粉丝每日福利状态
        /// </summary>
        int _iState;
        /// <summary>
        ///  粉丝每日福利状态
        /// </summary>
        public int iState
        {
            get
            {
                return _iState;
            }
            set
            {
                _iState = value;
            }
        }
        /// <summary>
        /// Only one field exists, so the message holds just tag 0.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iState, 0);
        }
        /// <summary>
        /// If tag 0 is absent, the current value is kept, which is 0 on a fresh instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iState = _is.Read(iState, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(iState, "iState");
        }
    }
}
