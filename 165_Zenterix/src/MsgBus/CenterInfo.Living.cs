namespace MsgBus
{
    public partial class CenterInfo
    {
        /// <summary>1 while the current room is live (159's order window reads it beside lRoomPid).</summary>
        public int iLiving
        {
            get { return bRoomLiving ? 1 : 0; }
        }
    }
}
