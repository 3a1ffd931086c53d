/*
 * Hosts an embedded WebViewOsr browser that shows the guild management page. The browser is
 * created and added to browserGrid on Loaded, then destroyed and removed on Unloaded, so each load
 * gets a fresh control. When RefreshEvent reports ASSO_MGR, the page asks the view model for the
 * management URL. It navigates there, or shows FailedGrid when the URL is empty.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Zenterix.Association.ViewModel;
using BelvaTra.WebViewProxy.UI;

namespace Zenterix.Association.Layout
{
    public partial class AssoMgrLayout : UserControl
    {
        #region 数据成员     
        /// <summary>
        /// Null while the control is unloaded. CreateWebView and the Unloaded handler both key off
        /// this null check.
        /// </summary>
        private WebViewOsr _webViewCtrl = null;
        private bool IsInit = false;
        #endregion 数据成员

        #region 构造函数
        public AssoMgrLayout()
        {
            this.InitializeComponent();
            this.UseLayoutRounding = true;
        }
        #endregion 构造函数

        #region 私有方法   
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The browser is created before the refresh handler is attached, so it exists on this
            // load by the time OpenWebUrl can run.
            this.CreateWebView();
            this.InitAction();
        }
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (_webViewCtrl == null)
                    return;
                // Destroy runs before the control is removed from browserGrid. The field is then
                // cleared, so the next Loaded creates a new browser instead of returning early.
                _webViewCtrl?.Destroy();
                this.browserGrid?.Children.Remove(_webViewCtrl);
                _webViewCtrl = null;
            }
            catch { }
        }
        /// <summary>
        /// 创建游览器控件
        /// </summary>
        public bool CreateWebView()
        {
            try
            {
                // Returns true without doing anything when a browser already exists, so repeated
                // Loaded events do not add a second control.
                if (_webViewCtrl != null)
                    return true;

                _webViewCtrl = new WebViewOsr();
                this.browserGrid.Children.Add(_webViewCtrl);      // 添加游览器
                _webViewCtrl.WebViewType = 1;
                _webViewCtrl.Create();
                return true;
            }
            catch { }
            return false;
        }
        private void InitAction()
        {
            try
            {
                if (this.IsInit)
                    return;

                AssociationViewModel viewModel = this.DataContext as AssociationViewModel;
                if (viewModel != null)
                {
                    viewModel.RefreshEvent += (nav) =>
                    {
                        try
                        {
                            if (nav == AssociationViewModel.AssoLayoutState.ASSO_MGR)
                            {
                                this.OpenWebUrl();
                            }
                        }
                        catch (Exception)
                        { }
                    };
                    this.IsInit = true;
                }
            }
            catch (Exception)
            { }
        }
        private void OpenWebUrl()
        {
            try
            {
                AssociationViewModel viewModel = this.DataContext as AssociationViewModel;
                if (viewModel == null)
                    return;

                string assoMgrUrl = viewModel.GetAssoMgrUrl();
                if (!string.IsNullOrEmpty(assoMgrUrl))
                {
                    this.browserGrid.Visibility = Visibility.Visible;
                    this.FailedGrid.Visibility = Visibility.Collapsed;

                    // If Unloaded has torn the browser down, navigation is skipped but the grids
                    // are still switched.
                    _webViewCtrl?.Navigate(assoMgrUrl);
                }
                else
                {
                    // An empty URL hides the browser and shows the failure grid in its place.
                    this.browserGrid.Visibility = Visibility.Collapsed;
                    this.FailedGrid.Visibility = Visibility.Visible;
                }
            }
            catch (Exception)
            { }
        }
        #endregion 私有方法
    }
}
