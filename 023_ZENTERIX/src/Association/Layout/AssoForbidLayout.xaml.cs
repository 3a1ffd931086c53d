/*
 * Shows a web page inside the control when the parent view model switches to the forbid state, or
 * a failure panel when no address is available. On the first Loaded event that finds an
 * AssociationViewModel as DataContext, the control subscribes once to that view model's
 * RefreshEvent. Each later raise with ASSO_FORBID asks the view model for the address and swaps
 * the visibility of browser and FailedGrid. Every exception in these steps is caught and dropped
 * without logging.
 */
using Zenterix.Association.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.Association.Layout
{
    /// <summary>
    /// AssoForbidLayout.xaml 的交互逻辑
    /// </summary>
    public partial class AssoForbidLayout : UserControl
    {
        #region Construct
        #region Field
        /// <summary>
        /// 记录是否已初始化，处理前台真正动态加载页面后所发送的消息
        /// </summary>
        private bool IsInit = false;
        #endregion
        #region Construct
        public AssoForbidLayout()
        {
            InitializeComponent();

            UseLayoutRounding = true;
        }
        #endregion
        #endregion

        #region LoadEvent
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            InitAction();
        }
        #endregion

        #region PublicMethod
        #region InitAction()
        private void InitAction()
        {
            try
            {
                // Loaded can fire again whenever the control re-enters the visual tree; this guard
                // keeps the handler from being added a second time.
                if (IsInit) return;
                AssociationViewModel? parent = DataContext as AssociationViewModel;
                if (parent != null)
                {
                    parent.RefreshEvent += (AssociationViewModel.AssoLayoutState nav) =>
                    {
                        try
                        {
                            if (nav == AssociationViewModel.AssoLayoutState.ASSO_FORBID)
                            {
                                OpenWebUrl();
                            }
                        }
                        catch (Exception)
                        {
                        }
                    };
                    // Set only after subscribing, so if DataContext is not yet an
                    // AssociationViewModel the flag stays false and the next Loaded tries again.
                    IsInit = true;
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion
        #region OpenWebUrl()
        private void OpenWebUrl()
        {
            try
            {
                AssociationViewModel? parent = DataContext as AssociationViewModel;
                if (parent == null) return;
                string sReqUrl = parent.GetForbidReqUrl();
                // A null or empty address leaves the browser hidden and shows FailedGrid instead
                // of navigating.
                if(!string.IsNullOrEmpty(sReqUrl))
                {
                    browser.Visibility = Visibility.Visible;
                    FailedGrid.Visibility = Visibility.Collapsed;
                    browser.Navigate(sReqUrl, false);
                }
                else
                {
                    browser.Visibility = Visibility.Collapsed;
                    FailedGrid.Visibility = Visibility.Visible;
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion
        #endregion
    }
}
