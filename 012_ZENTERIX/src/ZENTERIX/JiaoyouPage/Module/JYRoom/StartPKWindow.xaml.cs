/*
 * Dialog that lets the user pick a PK duration from the view model's vPKTimeSetting list and then
 * either start a PK or extend the current one. The constructor flag sets the mode and the title
 * and button captions. The time buttons narrow the selection to the clicked duration. The PK
 * button takes the first selected item, calls DoStartPK or AddPKTime, and closes the window.
 */
using System.Windows;
using Zenterix.JiaoyouPage.ViewModel;
using Zenterix.JiaoyouPage.Model;
using Zenterix.JiaoyouPage.LocalUI;
using System.Windows.Input;
using BelvaTra;

namespace Zenterix.JiaoyouPage.Module.JYRoom
{
    /// <summary>
    /// StartPKWindow.xaml 的交互逻辑
    /// </summary>
    public partial class StartPKWindow : Window
    {
        private bool bIsStartPk = true;
        public StartPKWindow(bool bStartPK)
        {
            // Set before InitializeComponent so bindings created while the XAML loads already see
            // the view model.
            DataContext = JiaoyouVM.Instance;
            InitializeComponent();
            
            try
            {
                bIsStartPk = bStartPK;
                if (bIsStartPk)
                {
                    tbTitle.Text = "团战时长";
                    this.btnPK.Content = "开始团战";
                }
                else
                {
                    tbTitle.Text = "团战加时";
                    this.btnPK.Content = "继续团战";
                }
            }
            catch
            {
            }
        }

        private void CloseButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // DragMove throws unless the left button is down, hence the pressed check.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch
            {
            }
        }

        private void PKTimeCheckButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                PKTimeCheckButton? pKTimeCheck = sender as PKTimeCheckButton;
                if (pKTimeCheck is null)
                {
                    return;
                }

                PKTimeItem? vItem = pKTimeCheck.Tag as PKTimeItem;
                if (vItem is null)
                {
                    return;
                }

                foreach (PKTimeItem item in JiaoyouVM.Instance.vPKTimeSetting!)
                {
                    // Selects every item whose iPKTime equals the clicked one and clears the rest,
                    // so when all times are distinct exactly one item is selected.
                    item.bIsSelected = vItem.iPKTime == item.iPKTime;
                }
            }
            catch
            {
            }
        }

        private void BtnPK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                JiaoyouVM vm = JiaoyouVM.Instance;
                int iTime = 0;
                foreach (PKTimeItem item in vm.vPKTimeSetting)
                {
                    if (item.bIsSelected)
                    {
                        iTime = item.iPKTime;
                        break;
                    }
                }

                // With no selected item iTime stays 0, so nothing is sent and the window stays
                // open.
                if (iTime <= 0)
                {
                    return;
                }

                if (bIsStartPk)
                {
                    vm.DoStartPK(iTime);
                }
                else
                {
                    vm.AddPKTime(iTime);
                }

                this.Close();
            }
            catch
            {
            }
        }
    }
}
