/*
 * Code-behind for the recently-watched category list, bound to the object in PersonVM.Instance. A
 * click on a category button sends a report event and opens the live list for the game stored in
 * that button's Tag. The clear button empties the vRecentWatchItems collection on that shared
 * object.
 */
using System.Windows.Controls;
using System.Windows;
using Zenterix.NaviBar.ViewModel;
using Zenterix.NaviBar.LocalProtocal;
using Zenterix.MsgBus;
using BelvaTra.UILibrary.UI;
using BelvaTra.Report;

namespace Zenterix.NaviBar.RecentlyWatch
{
    public partial class RecentlyWatchView : UserControl
    {
        PersonVM vm;
        public RecentlyWatchView()
        {
            vm = PersonVM.Instance;
            InitializeComponent();
            this.DataContext = vm;
        }

        private void BorderTextButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                try
                {
                    // Has its own try block, so a failing report still lets the navigation below
                    // run.
                    ReportProxy.WelritoEvent("Click/LeftColumn/Mine/HistoryCate", "点击/导航栏/我的tab/最近在看分类");
                }
                catch { }

                var btn = sender as BorderTextButton;
                if (btn != null)
                {
                    // A Tag that is not a RecentWatchItem makes the click do nothing beyond the
                    // report.
                    var itm = btn.Tag as RecentWatchItem;
                    if (itm != null)
                    {
                        DispatcherProxy.GoToLives(itm.iGameId, itm.sGame);
                    }
                }
            }
            catch { }
        }

        private void FlexibleIconButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                try
                {
                    ReportProxy.WelritoEvent("Click/LeftColumn/Mine/DelHistoryCate", "点击/导航栏/我的tab/清空最近在看分类");
                }
                catch { }
                // Clears the collection on the PersonVM.Instance object, so any other view bound
                // to that object also shows it empty.
                vm.vRecentWatchItems.Clear();
            }
            catch
            { }
        }
    }
}
