namespace Zenterix.SearchModel.Model
{
    /// <summary>
    /// The room-id search row is 096's search row; this page names it in its own namespace and
    /// keeps the room's channel ids too.
    /// </summary>
    public class RoomIdModel : DaldeVio.Module.Search.Model.RoomIdModel
    {
        public long lTid { get; set; }
        public long lSid { get; set; }
    }
}
