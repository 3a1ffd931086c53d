using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// The team battle's added time (JiaoYouRoom's AddPKTimeCmd), on the tags 012's request of the same name writes
    /// (uid 0, room 1, added duration 2): 012 holds it among structs that clash with 139's, and reaches 159 through 138.
    /// </summary>
    public sealed class AddMakeFriendsPKDurationReq : JceStruct
    {
        public UserId tId { get; set; } = new UserId();
        public long lPid { get; set; }
        public int iAddDuration { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lPid, 1);
            _os.Write(iAddDuration, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read<UserId>(tId, 0, false);
            lPid = _is.Read(lPid, 1, false);
            iAddDuration = _is.Read(iAddDuration, 2, false);
        }
    }
}
