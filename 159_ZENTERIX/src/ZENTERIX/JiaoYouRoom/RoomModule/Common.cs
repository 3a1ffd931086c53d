using Zenterix.JiaoYouRoom.ViewModel;

namespace Zenterix.RoomModule
{
    /// <summary>
    /// The room module's common entry that JiaoYouRoom's PK code asks to re-place the video window (it shows or hides
    /// the start-PK button over it): the room's video widget is WatchVM's, so the update goes there.
    /// </summary>
    public class Common
    {
        private static readonly Common _instance = new Common();

        public static Common Instance()
        {
            return _instance;
        }

        public void updateWnd(int x, int y, int w, int h, bool bSend, int msg)
        {
            WatchVM.Instance().updateWnd(x, y, w, h, bSend, msg);
        }
    }
}

namespace Zenterix.JiaoYouRoom
{
    /// <summary>
    /// The window message the room's video widget gets with a layout change; the mini mode's number is not in the code.
    /// </summary>
    public enum ROOM_MODE
    {
        kMiniMode = 1,
    }
}
