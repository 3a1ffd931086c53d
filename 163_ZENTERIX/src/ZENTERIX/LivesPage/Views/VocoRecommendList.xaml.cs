/*
 * Code-behind for the recommended-presenter list. It binds to the shared LivesVM instance, and a
 * button click posts an EnterWatch message built from the RecommendPresenterInfo stored in that
 * button's Tag.
 */
using Zenterix.LivesPage.ViewModel;
using BelvaTra.MsgBus;
using VelreNex.SolvoVo;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.LivesPage.Views
{
    public partial class VocoRecommendList : UserControl
    {
        public VocoRecommendList()
        {
            InitializeComponent();
            // The DataContext is the shared LivesVM.Instance, so every copy of this control binds
            // to the same view model.
            this.DataContext = LivesVM.Instance;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The empty catch drops any exception raised while building or posting the message, so
            // a failed click ends silently.
            try
            {
                // Senders that are not a Control, or whose Tag is not a RecommendPresenterInfo,
                // post nothing.
                if (sender is Control ctrl)
                {
                    if (ctrl.Tag is VOCO.RecommendPresenterInfo recoInfo)
                    {
                        // The message carries the entry's pid and nickname, the fixed business
                        // name VoCo, and a context string from RoomViewVideoQuality for the submit
                        // step with that same pid.
                        MsgService.PostMsg(new EnterWatch()
                        {
                            bEnter = true,
                            lPid = recoInfo.lPid,
                            sNick = recoInfo.sNickName,
                            BusinessName = "VoCo",
                            sContext = BelvaTra.Report.EntryRoomQuality.RoomViewVideoQuality(BelvaTra.Report.EntryRoomQuality.EntryRoomToViewVideoStep.StepSubmit, recoInfo.lPid, "", "live page to live room", 0, "pc.hypcexe.kiwi.entryroom.qs2")
                        });
                    }
                }
            }
            catch { }
        }
    }
}
