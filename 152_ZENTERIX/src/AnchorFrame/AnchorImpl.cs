/*
 * Starts the live state only when the shared anchor view model reports its engine inactive,
 * passing in the current login flag; any exception is swallowed, so callers get no failure signal.
 */
using System;
using System.Windows.Controls;
using Zenterix.AnchorFrame.ViewModel;

namespace Zenterix.AnchorFrame
{
    public class AnchorImpl
    {
        public static void LoadEngine()
        {
            try
            {
                if (AnchorViewModel.Instance().IsEngineActive() == false)
                {
                    AnchorViewModel.Instance().UpdateStartLiveState(global::MsgBus.CenterInfo.Instance().bLogined);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
