/*
 * Four numbers, three longs and an int, are serialized under Jce tags 0 to 3, in the same order in
 * WriteTo, ReadFrom and Display. The class is the element type of the list in UpdateActH5UrlReq.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class UpdatePidInfo : JceStruct
    {
        private long _lPid;
        private long _lSid;
        private long _lTid;
        private int _iGameId;

        public long lPid
        {
            set => _lPid = value;
            get => _lPid;
        }

        public long lSid
        {
            set => _lSid = value;
            get => _lSid;
        }

        public long lTid
        {
            set => _lTid = value;
            get => _lTid;
        }

        public int iGameId
        {
            set => _iGameId = value;
            get => _iGameId;
        }

        /// <summary>
        /// Tags 0 to 3 form this struct's layout in the stream, so renumbering one would make the
        /// other side read its value into a different field.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(lSid, 1);
            _os.Write(lTid, 2);
            _os.Write(iGameId, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // All four tags are read as optional, so a missing tag keeps its current value, which
            // is 0 on a new instance.
            lPid = _is.Read(lPid, 0, false);
            lSid = _is.Read(lSid, 1, false);
            lTid = _is.Read(lTid, 2, false);
            iGameId = _is.Read(iGameId, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            var _ds = new JceDisplayer(_os, _level);
            _ds.Display(lPid, "lPid");
            _ds.Display(lSid, "lSid");
            _ds.Display(lTid, "lTid");
            _ds.Display(iGameId, "iGameId");
        }
    }
}
