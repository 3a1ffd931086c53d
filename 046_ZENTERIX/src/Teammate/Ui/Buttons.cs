// The room's buttons, which no part holds here: only what RoomView names (a radio of the speak-mode popup,
// a seat button carrying its OnMaixuUser in Tag).
using System.Windows.Controls;

namespace Zenterix.Teammate.Ui
{
    public class ImageTextRadio : RadioButton
    {
    }
}

namespace Zenterix.Teammate
{
    public class MaixuItemBtnUi : Button
    {
    }
}
