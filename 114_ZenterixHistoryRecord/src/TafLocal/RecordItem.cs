/*
 * Jce-serialized entry for one record: lPid, lTid, lSid, sPresenter, sLiveDesc, sGameName,
 * sAvatarUri and iGameId.
 */
using Wup.Jce;

namespace Zenterix.HistoryRecord.TafLocal
{
    internal class RecordItem : JceStruct
    {
        public long lPid { get; set; }

        public long lTid { get; set; }

        public long lSid { get; set; }

        public string sPresenter { get; set; }

        public string sLiveDesc { get; set; }

        public string sGameName { get; set; }

        public string sAvatarUri { get; set; }

        public int iGameId { get; set; }

        /// <summary>
        /// Fields use tags 0 to 7 in declaration order and are read as optional. Changing a tag or
        /// a field's type would stop data written earlier from being read back, so ReadFrom and
        /// WriteTo must keep the same numbering.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lPid = _is.Read(lPid, 0, false);
            this.lTid = _is.Read(lTid, 1, false);
            this.lSid = _is.Read(lSid, 2, false);
            this.sPresenter = _is.Read(sPresenter, 3, false);
            this.sLiveDesc = _is.Read(sLiveDesc, 4, false);
            this.sGameName = _is.Read(sGameName, 5, false);
            this.sAvatarUri = _is.Read(sAvatarUri, 6, false);
            this.iGameId = _is.Read(iGameId, 7, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(lTid, 1);
            _os.Write(lSid, 2);
            _os.Write(sPresenter, 3, false);
            _os.Write(sLiveDesc, 4, false);
            _os.Write(sGameName, 5, false);
            _os.Write(sAvatarUri, 6, false);
            _os.Write(iGameId, 7);
        }
    }
}
