/*
 * Where an activity button click leads: unknown 0, browser 1, client 2, H5 3.
 */
using System.Windows.Controls;
using ZENTERIX;

namespace Zenterix.RoomExtra.DIYActivity.ViewModel
{
    public enum ActivityBtnClickJump
    {
        kJumpUnknow = 0,kJumpToBrowser, kJumpToClient,kJumpToH5
    }
}
