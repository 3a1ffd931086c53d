using BelvaTra.UI;

namespace Zenterix.WatchPage.ViewModel
{
    /// <summary>
    /// The room the page shows, shared by the page's modules.
    /// </summary>
    public class WatchVM : ViewModelBase
    {
        public static WatchVM Instance { get; } = new WatchVM();

        public long lCurPid { get; set; }

        public int iCurGameId { get; set; }

        public long iCurRoomId { get; set; }
    }
}
