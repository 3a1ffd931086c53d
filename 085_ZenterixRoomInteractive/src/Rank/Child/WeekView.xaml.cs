/*
 * View code for the weekly rank list. It exposes one lazily created instance whose DataContext is
 * the WeekVM singleton. It forwards data requests to that view model and opens a user-info tip
 * when a row's name is clicked.
 */
using Zenterix.MsgBus;
using Zenterix.MsgBus.UPBusiness;
using BelvaTra.Dispatcher;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.RoomInteractive.Rank.Child
{
    /// <summary>
    /// WeekView.xaml 的交互逻辑
    /// </summary>
    public partial class WeekView : UserControl
    {
        private static readonly Lazy<WeekView>
       lazy =
           new Lazy<WeekView>
       (() => new WeekView());

        public static WeekView ViewInstance { get { return lazy.Value; } }

        /// <summary>
        /// Static because it is assigned from the shared WeekVM.VM in the constructor; the
        /// null-conditional calls below cover use before any view exists.
        /// </summary>
        private static WeekVM _vm;

        public WeekView()
        {

            InitializeComponent();
            this.DataContext = _vm = WeekVM.VM;

        }

        /// <summary>
        /// Calls go through ReqWeek without forcing, so the 3-second same-pid throttle applies.
        /// </summary>
        public void ReqData(long pid)
        {
            _vm?.ReqWeek(pid);
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            _vm?.ReqWeek(RankVM.lRankPid);
        }


        private void NickText_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                var model = (sender as  FrameworkElement)?.Tag as ModelWeekItem;
                if (model == null)
                {
                    return;
                }

                var cInfo = CenterInfo.Instance;
                // Empty slots, the current user and the room's own pid get no tip.
                if (model.lUid == 0 || model.lUid == cInfo.UserId().lUid || model.lUid == cInfo.lRoomPid)
                {
                    return;
                }

                var ui = new ShowUserInfoTip();
                ui.lUserId = model.lUid;
                ui.sUserSpeak = "亲密";
                // The tip is posted as a message with the clicked uid and a fixed sUserSpeak text
                // rather than shown directly.
                UIDispatcher.Instance.PostMessage(ui);
            }
            catch (Exception)
            {

            }
        }
    }
}
