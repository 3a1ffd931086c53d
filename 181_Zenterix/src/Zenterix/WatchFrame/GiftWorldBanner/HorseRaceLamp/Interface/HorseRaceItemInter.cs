using System;
using System.Windows.Controls;

namespace Zenterix.WatchFrame.GiftWorldBanner.HorseRaceLamp.Interface
{
    /// <summary>
    /// An item of the horse-race lamp: InitItemLayout sets its slide (from, to, seconds) and the
    /// callback for its end and gives the control to add; BeginAnimation starts it.
    /// </summary>
    public interface HorseRaceItemInter
    {
        UserControl InitItemLayout(double from, double to, double duration, Action<UserControl> callBack);

        bool BeginAnimation();
    }
}
