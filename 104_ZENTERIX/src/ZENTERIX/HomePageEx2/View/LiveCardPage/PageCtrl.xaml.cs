/*
 * Shows page number buttons for the live card list. A click reads the button's Tag as a page
 * number and clears any running scroll animation, then asks HomePageVM to switch pages.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.HomePageEx2.Model;
using Zenterix.HomePageEx2.ViewModel;

namespace Zenterix.HomePageEx2.View.LiveCardPage
{
    /// <summary>
    /// PageCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class PageCtrl : UserControl
    {
        public PageCtrl()
        {
            InitializeComponent();
        }

        #region 页面功能点击跳转
        private void OnPagesClick(object sender, RoutedEventArgs e)
        {
            try
            { 
                if ((e.OriginalSource is Control btn) && (btn != null))
                {
                    // Tags hold one-based page numbers, so a Tag of "3" becomes index 2. A Tag
                    // that does not parse leaves 0, which becomes -1 after the subtraction.
                    int.TryParse(btn.Tag.ToString(), out var pageIndex);

                    pageIndex -= 1;
                    HomePageVM.Instance.ClearScAnimationAct?.Invoke();
                    //执行页面跳转逻辑
                    HomePageVM.Instance.SwitchToPage(pageIndex);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        #endregion
    }
}
