/*
 * Carries a guard-state change event for a radio room as a Jce struct: two 64-bit user ids and an
 * int state. WriteTo writes them in tag order 0 to 2 and ReadFrom reads them back.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class MFGuardStateInRadioRoomChangeEvent : JceStruct
    {
        private long _lGuardUid;
        private long _lUid;
        private int _iState;

        /// <summary>
        /// 开通守护的主播
        /// </summary>
        public long lGuardUid
        {
            get { return _lGuardUid; }
            set { _lGuardUid = value; }
        }

        /// <summary>
        /// 听众uid
        /// </summary>
        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }

        /// <summary>
        /// 0: 听众已开通
        /// </summary>
        public int iState
        {
            get { return _iState; }
            set { _iState = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lGuardUid, 0);
            _os.Write(lUid, 1);
            _os.Write(iState, 2);
        }

        /// <summary>
        /// Each field is read as optional, with its current value as the default. A message that
        /// lacks a tag leaves that property unchanged; for example, a fresh object keeps iState at
        /// 0.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lGuardUid = _is.Read(lGuardUid, 0, false);
            lUid = _is.Read(lUid, 1, false);
            iState = _is.Read(iState, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lGuardUid, "lGuardUid");
            _ds.Display(lUid, "lUid");
            _ds.Display(iState, "iState");
        }
    }
}
