/*
 * Code-behind for a popup where a logged-in user manages bullet-screen filter keywords held in
 * ToolBarVM.vFilter. Opening the popup subscribes to the view model's input-enable action and
 * fetches the stored keywords; closing it unsubscribes. Adding a keyword, by Return or the add
 * button, appends a FilterItem, pushes the whole list through UpdateUserFilterBulletScreenKeyword,
 * and disables the input once ten keywords exist; deleting removes the item found in the delete
 * button's Tag, pushes the list, and re-enables input below ten.
 */
using BelvaTra;
using BelvaTra.Login;
using BelvaTra.UI;
using BelvaTra.UI.Controls.Buttons;
using Zenterix.ChatView.Module;
using Zenterix.ChatView.ViewModel;
using VelreNex.WelriVo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Zenterix.ChatView.Module.ToolBar
{
    /// <summary>
    /// BulletScreenFilterCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class BulletScreenFilterCtrl : UserControl
    {
        private ToolBarVM vm;

        public BulletScreenFilterCtrl()
        {
            vm = ToolBarVM.Instance;
            this.DataContext = vm;
            InitializeComponent();
        }

        #region 弹幕过滤

        private void Btn_FilterBulletScreen_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A user who is not logged in gets the login dialog instead of the popup.
                if (BelvaTra.FXService.Instance.bLogined == false)
                {
                    BelvaTra.Login.LoginService.Instance.Login(BelvaTra.FXService.Instance.GetTopWnd());
                    return;
                }
                this.BulletFilterPopup.IsOpen = true;
                // Subscribed on every open and removed in BulletFilterPopup_Closed, so the handler
                // is attached only while the popup is shown.
                vm.ActSetBulletScreenFilterWndInputFieldEnable += OnSetBulletScreenFilterWndInputFieldEnable;

                // Fetched after subscribing so an enable or disable raised by the fetch reaches
                // this control.
                vm.FetchUserBulletScreenFilterKeyword();

            }
            catch (Exception)
            {
            }
        }

        private void OnSetBulletScreenFilterWndInputFieldEnable(bool bEnable)
        {
            // Work is posted to the UI thread, so the view model can raise the action from another
            // thread.
            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    tbInput.IsEnabled = bEnable;
                    if (bEnable)
                    {
                        this.tbInputFieldBorder.Background = Brushes.Transparent;
                    }
                    else
                    {
                        // A white brush with alpha 20 gives the disabled field a faint tint.
                        this.tbInputFieldBorder.Background = new SolidColorBrush(Color.FromArgb(20, 255, 255, 255));
                    }
                }
                catch (Exception)
                {
                }
            });
        }

        private void tbInput_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Return)
                {
                    DoAddFilterKeyword();
                }

            }
            catch (Exception)
            {
            }
        }

        private void btnAddKeyword_Click(object sender, RoutedEventArgs e)
        {
            DoAddFilterKeyword();
        }

        private void DoAddFilterKeyword()
        {
            string sKeyword = "";
            try
            {
                // Trimming means whitespace-only input counts as empty and is ignored.
                sKeyword = this.tbInput.Text.Trim();
                if (sKeyword.Length <= 0) //关键字为空
                {
                    return;
                }


                // The keyword is captured in the closure before the text box is cleared inside the
                // posted action.
                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        this.tbInput.Text = "";
                        vm.vFilter.Add(new FilterItem()
                        {
                            sItem = sKeyword
                        });

                        // The count is checked after adding, so the tenth keyword (9 existing + 1
                        // = 10) disables the input; the disabled field is what stops further
                        // additions.
                        if (vm.vFilter.Count >= 10)
                        {
                            OnSetBulletScreenFilterWndInputFieldEnable(false);
                        }

                        vm.UpdateUserFilterBulletScreenKeyword();

                    }
                    catch (Exception)
                    {
                    }
                });
            }
            catch (Exception)
            {
            }
        }

        private void btnDel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (sender == null)
                {
                    return;
                }

                FXIconButton fxbtn = sender as FXIconButton;
                // The delete button's Tag carries the FilterItem it belongs to; any missing link
                // in that chain is ignored.
                if (fxbtn == null || fxbtn.Tag == null)
                {
                    return;
                }

                FilterItem item = fxbtn.Tag as FilterItem;
                if (item == null)
                {
                    return;
                }

                if (vm.vFilter.Contains(item))
                {
                    vm.vFilter.Remove(item);
                    vm.UpdateUserFilterBulletScreenKeyword();

                    // Removing one from a full list (10 to 9) re-enables the input.
                    if (vm.vFilter.Count < 10)
                    {
                        OnSetBulletScreenFilterWndInputFieldEnable(true);
                    }
                }

            }
            catch (Exception)
            {
            }
        }

        private void BulletFilterPopup_Closed(object sender, EventArgs e)
        {
            try
            {
                // Balances the += in Btn_FilterBulletScreen_Click, so a closed popup no longer
                // receives enable updates.
                vm.ActSetBulletScreenFilterWndInputFieldEnable -= OnSetBulletScreenFilterWndInputFieldEnable;
            }
            catch (Exception)
            {
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.BulletFilterPopup.IsOpen = false;
        }

        #endregion


    }
}
