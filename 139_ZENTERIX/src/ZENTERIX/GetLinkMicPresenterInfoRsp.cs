using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// The presenters of a link-mic session.
    /// </summary>
    public sealed class GetLinkMicPresenterInfoRsp : JceStruct
    {
        private long _lLMSessionId = 0;

        public long lLMSessionId
        {
            get { return _lLMSessionId; }
            set { _lLMSessionId = value; }
        }

        private int _iLinkMicStatus = 0;

        public int iLinkMicStatus
        {
            get { return _iLinkMicStatus; }
            set { _iLinkMicStatus = value; }
        }

        private long _lOwnerUid = 0;

        public long lOwnerUid
        {
            get { return _lOwnerUid; }
            set { _lOwnerUid = value; }
        }

        public List<LMPresenterInfo> vLMPresenterInfos
        {
            get; set;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lLMSessionId, 0);
            _os.Write(iLinkMicStatus, 1);
            _os.Write(lOwnerUid, 2);
            _os.Write(vLMPresenterInfos, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lLMSessionId = _is.Read(lLMSessionId, 0, false);
            iLinkMicStatus = _is.Read(iLinkMicStatus, 1, false);
            lOwnerUid = _is.Read(lOwnerUid, 2, false);
            vLMPresenterInfos = (List<LMPresenterInfo>)_is.Read(vLMPresenterInfos, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lLMSessionId, "lLMSessionId");
            _ds.Display(iLinkMicStatus, "iLinkMicStatus");
            _ds.Display(lOwnerUid, "lOwnerUid");
            _ds.Display(vLMPresenterInfos, "vLMPresenterInfos");
        }
    }
}
