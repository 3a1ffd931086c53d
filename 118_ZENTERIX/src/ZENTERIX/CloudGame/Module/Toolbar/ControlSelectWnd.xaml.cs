/*
 * Modal picker where the user chooses one player and recycles control from that player.
 * OnPlayerSelected stores the uid carried in each radio's Tag. OnSelectConfirm later finds the
 * shared ToolBarVm through CGModelInstance and passes that uid to RecycleControl. DialogResult is
 * set true only when both a uid and the view model exist. Every close, however it is triggered,
 * reactivates the owner window.
 */
using System.Windows;
using Zenterix.CloudGame.Controls;
using Zenterix.CloudGame.CustomTaf;
using Zenterix.CloudGame.Interface;
using Zenterix.CloudGame.Utility;
using Zenterix.CloudGame.ViewModel;

namespace Zenterix.CloudGame.Module.Toolbar
{
    public partial class ControlSelectWnd : Window
    {
        private long _lSelectUid;
        public ControlSelectWnd()
        {
            InitializeComponent();
            Closing += (sender, e) =>
            {
                Owner?.Activate();
            };
        }
        private void OnSelectConfirm(object sender, RoutedEventArgs e)
        {
            try
            {
                // A uid of 0 means nothing was picked. Confirming then only closes the window and
                // leaves DialogResult unset.
                if(_lSelectUid != 0)
                {
                    var vm = CGModelInstance.Instance.QueryInterface(typeof(ToolBarVm).ToString()) as ToolBarVm;
                    if(vm != null)
                    {
                        LogHelper.LogInfo(string.Format("confirm select uid:{0}.", _lSelectUid));
                        vm.RecycleControl(_lSelectUid, CustomTaf.RecycleControl.eSource.eFromSelectedWnd);
                        this.DialogResult = true;
                    }
                }

                this.Close();
            }
            catch 
            {

            }
        }
        private void OnSelectCancel(object sender, RoutedEventArgs e)
        {
            try
            {
                LogHelper.LogInfo("cancel select.");
                this.DialogResult = false;
                this.Close();
            }
            catch
            {

            }
        }

        private void OnPlayerSelected(object sender, RoutedEventArgs e)
        {
            try
            {
                // The cast throws if the sender is not a TextIconRadio or its Tag is not a boxed
                // long. The catch then keeps the previous selection.
                _lSelectUid = (long)(sender as TextIconRadio).Tag;
                LogHelper.LogInfo(string.Format("selected player uid:{0}", _lSelectUid));
            }
            catch
            {

            }
        }
    }
}
