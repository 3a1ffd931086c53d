/*
 * Wires the activity panel to the shared activity view model from the ChatViewVM singleton on
 * first load, giving it this control's grid and marking its UI as initialized.
 */
using Zenterix.ChatView.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.ChatView.Module.Activity
{
    /// <summary>
    /// ActivityView.xaml 的交互逻辑
    /// </summary>
    public partial class ActivityView : UserControl
    {
        /// <summary>
        /// Stays null until the first Loaded event.
        /// </summary>
        private ActivityVM m_vm;
        public ActivityView()
        {
            this.InitializeComponent();
            this.Loaded += ActivityView_Loaded;
        }

        private void ActivityView_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Loaded can fire again whenever the control re-enters the visual tree, so this
                // check keeps the setup to once.
                if (m_vm == null)
                {
                    m_vm = ChatViewVM.Instance.m_ActivityVM;
                    m_vm.ParentGrid = this.ActivityGrid;
                    m_vm.bInitUI = true;
                }
            }
            catch
            {

            }
        }
    }
}
