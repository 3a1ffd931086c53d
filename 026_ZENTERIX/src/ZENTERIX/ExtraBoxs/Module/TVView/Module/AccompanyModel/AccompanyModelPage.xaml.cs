/*
 * Accompany-mode page of the TV view, bound to the shared TVViewModel. SetContainer moves the page
 * into a given grid. OnOrderClicked reports the click, closes the TV main window, and then hands
 * off to JiaoYouOrderViewModel.
 */
using Zenterix.ExtraBoxs.Module.JiaoYouOrder.ViewModel;
using Zenterix.ExtraBoxs.Module.TVView.ViewModel;
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.Report;
using BelvaTra.UI;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.ExtraBoxs.Module.TVView.Module.AccompanyModel
{
    /// <summary>
    /// AccompanyModelPage.xaml 的交互逻辑
    /// </summary>
    public partial class AccompanyModelPage : UserControl
    {

        private TVViewModel vm = null;

        public AccompanyModelPage()
        {
            InitializeComponent();
            vm = TVViewModel.Instance();
            this.DataContext = vm;
        }

        public void SetContainer(Grid gr)
        {
            try
            {
                // Clear removes every child of the old grid, not only this page. An element can
                // have only one parent, so the page must be detached before it can join another
                // grid.
                if (Parent != null && Parent != gr)
                {
                    //移除父窗口
                    //如果此页面的父类不为空 并且不为需要添加到的窗口
                    (Parent as Grid)?.Children.Clear();
                }
                // The page is added only when the target grid is empty. If gr already holds this
                // page or anything else, nothing is added.
                if (gr.Children.Count == 0)
                {
                    gr.Children.Add(this);
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("ExtraBoxs.TVView", e.Message, 2);
            }
        }

        private void OnOrderClicked(object sender, RoutedEventArgs e)
        {
            try
            {
                WelriTo.ReportEvent("usr/click/shangdianshi-makeorder/peiwanroom", "");
                TVViewModel.Instance().CloseTVMainWnd();
                var instance = JiaoYouOrderViewModel.Instance;
                // The guru window flag takes precedence: when it is set, a mic seat notice with
                // From 2 is posted. Otherwise a stored orderInfo is posted with the top window as
                // its owner. If neither applies, nothing is posted after the window closes.
                if (instance.bShowGuruInfoWindow)
                {
                    instance.PostMsg(new PullMicSeatUserNotice { From = 2 });
                }
                else if (instance.orderInfo != null)
                {
                    instance.orderInfo.Wnd = Helper.WindowToLong(FXService.Instance.GetTopWnd());
                    instance.PostMsg(instance.orderInfo);
                }

            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TVView", ex.Message, 2);
            }
        }
    }
}
