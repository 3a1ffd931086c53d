namespace PeldaVo.Base.Room
{
    /// <summary>
    /// The room the user is in: its id, owner and the fields the room's edit request sends back.
    /// </summary>
    public sealed class RoomService
    {
        public static RoomService Instance
        {
            get { return instance_; }
        }

        public string sRoomId { get; set; } = "";
        public string sRoomTitle { get; set; } = "";
        public string sNotice { get; set; } = "";
        public string sGameName { get; set; } = "";
        public string sPassword { get; set; } = "";
        public int iSecretType { get; set; }
        public int iMaxMember { get; set; }
        public long lOwnerUid { get; set; }
        public string sOwnerStreamName { get; set; } = "";

        public bool IsRoomOwner(long lUid)
        {
            return lUid == lOwnerUid;
        }

        private static RoomService instance_ = new RoomService();
    }
}
