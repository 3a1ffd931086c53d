namespace Zenterix.MsgBus.UPBusiness
{
    /// <summary>
    /// Posted by the room's chat and rank lists (085) on a click on a user; the user card (085's MgrImpl)
    /// registers for it and opens at the given screen point.
    /// </summary>
    public class ShowUserInfoTip
    {
        public long lUserId { get; set; }
        public string sUserSpeak { get; set; } = "";
        public double LocationX { get; set; }
        public double LocationY { get; set; }
    }
}
