/*
 * Hosts the top-bar button that opens the user level popup, and binds itself to the shared
 * PersonVM singleton. A click first asks the view model for fresh level info, then opens the popup
 * and reports the click. The constructor gives the view model a callback so view model code can
 * close that popup later.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Zenterix.Person.Module.Personal;
using Zenterix.Person.ViewModel;
using BelvaTra.Report;

namespace Zenterix.Person.Module.LevelTitle
{
    /// <summary>
    /// LevelCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class LevelCtrl : UserControl
    {
        private UserLevelPopup _levelPopup;
        public LevelCtrl()
        {
            InitializeComponent();
            this.DataContext = PersonVM.Instance;
            PersonVM.Instance.HideUserLevelPopup = OnHideUserLevelPopup;
        }
        private void OnHideUserLevelPopup()
        {
            try
            {
                _levelPopup.IsOpen = false;
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        private void taskCenerBtn_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                PersonVM.Instance?.ReqUserLevelInfo();
                // The popup is built on the first click only, anchored below the button with fixed
                // offsets. Later clicks reopen the same instance and keep the placement set here.
                if (_levelPopup == null)
                {
                    _levelPopup = new UserLevelPopup();
                    _levelPopup.PlacementTarget = taskCenerBtn;
                    _levelPopup.HorizontalOffset = -132;
                    _levelPopup.VerticalOffset = 6;
                    _levelPopup.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
                }
                _levelPopup.OpenEx();
                List<Tuple<string, string>> lsParam = new List<Tuple<string, string>>()
                {
                    new Tuple<string, string>("navi_name", "任务中心（新版）")
                };
                // Every click is reported with the navigation name as a property, whether or not
                // the popup was already open.
                WelriTo.ReportEventWithPropParam("click/topnavi", "点击顶部导航栏", lsParam, "通用页面","顶部导航");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
