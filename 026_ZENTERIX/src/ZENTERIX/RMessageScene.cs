/*
 * Locates a message by four long ids (lLiveId, lPid, lTid and lSid), each under its own Jce tag 0
 * to 3 for WriteTo, ReadFrom and Display.
 */
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    ///
    /// 消息场景
    ///
    public sealed class RMessageScene : JceStruct
    {
        public long lLiveId { get { return _lLiveId; } set { _lLiveId = value; } }
        private long _lLiveId = 0L;

        public long lPid { get { return _lPid; } set { _lPid = value; } }
        private long _lPid = 0L;

        public long lTid { get { return _lTid; } set { _lTid = value; } }
        private long _lTid = 0L;

        public long lSid { get { return _lSid; } set { _lSid = value; } }
        private long _lSid = 0L;

        public override void WriteTo(JceOutputStream _os)
        {
            // All four ids start at 0 and the writes are unconditional. A scene with only some ids
            // set still sends 0 for the rest.
            _os.Write(lLiveId, 0);
            _os.Write(lPid, 1);
            _os.Write(lTid, 2);
            _os.Write(lSid, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each optional read starts from the current value, so an absent tag keeps the old id.
            // An instance reused across messages can carry ids over.
            lLiveId = _is.Read(lLiveId, 0, false);
            lPid = _is.Read(lPid, 1, false);
            lTid = _is.Read(lTid, 2, false);
            lSid = _is.Read(lSid, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lLiveId, "lLiveId");
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.lTid, "lTid");
            _ds.Display(this.lSid, "lSid");
        }
    }
}
