/*
 * Frame content for the floating window that binds to the activity data and reports clicks on its
 * close button through CloseEvent.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Zenterix.ExtraBoxs.Module.DIYActivity.ViewModel;
using BelvaTra.UI.Controls.Buttons;

namespace Zenterix.ExtraBoxs.Module.DIYActivity.Win
{
    /// <summary>
    /// WebViewFramePanel.xaml 的交互逻辑
    /// </summary>
    public partial class WebViewFramePanel : UserControl
    {
        public event EventHandler CloseEvent;

        public WebViewFramePanel()
        {
            InitializeComponent();
        }

        public void SetDataContext(ActivityDIYData diyData)
        {
            DataContext = diyData;
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The event is raised with null event args; DiyActivityFloatWebWindow closes in
                // response, and nothing happens if no handler is attached.
                CloseEvent?.Invoke(this, null);
            }
            catch (Exception ex)
            {
            }
        }
    }
}
