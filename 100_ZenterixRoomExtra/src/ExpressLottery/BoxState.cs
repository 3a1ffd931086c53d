/*
 * Box display states, numbered 0 to 4 in declared order.
 */
using System.Windows;
using System.Windows.Controls;
using ZENTERIX;

namespace Zenterix.RoomExtra.ExpressLottery
{
    public enum BoxState
    {
        normal,open,opening,showGift,superAward
    }
}
