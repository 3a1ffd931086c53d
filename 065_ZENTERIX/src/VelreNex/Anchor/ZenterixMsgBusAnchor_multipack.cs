/*
 * Declares two Jce notice structs that override ReadFrom and WriteTo with matching tags but have
 * no Display override. StartAnchorLauncherNotice carries three strings and a long at tags 0 to 3,
 * and AnchorLogUploadStartCheckNotice carries a single long at tag 0.
 */
using System;

using Wup.Jce;

namespace VelreNex.Anchor
{
    public class StartAnchorLauncherNotice : Wup.Jce.JceStruct
    {
        public System.String sLogDir
        {
            get { return _sLogDir;}
            set { _sLogDir = value;}
        }

        public System.String sPresentNick
        {
            get { return _sPresentNick;}
            set { _sPresentNick = value;}
        }

        public long lPid
        {
            get { return _lPid;}
            set { _lPid = value;}
        }

        public System.String sVersion
        {
            get { return _sVersion;}
            set { _sVersion = value;}
        }

        /// <summary>
        /// Each read is optional, so on a new instance a missing string stays "" and a missing lPid
        /// stays 0.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            sLogDir = _is.Read(sLogDir, 0, false);
            sPresentNick = _is.Read(sPresentNick, 1, false);
            lPid = _is.Read(lPid, 2, false);
            sVersion = _is.Read(sVersion, 3, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sLogDir, 0, true);
            _os.Write(sPresentNick, 1, true);
            _os.Write(lPid, 2);
            _os.Write(sVersion, 3, true);
        }

        private System.String _sLogDir = "";
        private System.String _sPresentNick = "";
        private long _lPid;
        private System.String _sVersion = "";
    }
} // namespace VelreNex.Anchor


namespace VelreNex.Anchor
{
    /// <summary>
    /// Carries a single long under tag 0. Since ReadFrom passes the current value as the fallback,
    /// a payload without tag 0 leaves lUid at 0 on a new instance.
    /// </summary>
    public class AnchorLogUploadStartCheckNotice : Wup.Jce.JceStruct
    {
        public long lUid
        {
            get { return _lUid;}
            set { _lUid = value;}
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
        }

        private long _lUid;
    }
} // namespace VelreNex.Anchor
