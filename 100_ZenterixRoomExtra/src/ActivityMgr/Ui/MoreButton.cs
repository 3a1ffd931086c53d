using System.Windows.Controls;

namespace Zenterix.RoomExtra.ActivityMgr.Ui
{
    // The "more" button of the activity bar; ActivityBtnsMgrCtrl opens the popup of the buttons
    // that don't fit from its click and hover.
    public class MoreButton : Button
    {
    }
}
