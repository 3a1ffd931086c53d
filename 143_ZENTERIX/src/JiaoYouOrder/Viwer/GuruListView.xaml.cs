/*
 * Binds the guru list view to the shared GuruListVM instance and stops audio playback whenever the
 * view becomes hidden.
 */
namespace Zenterix.JiaoYouOrder.Viwer
{
    /// <summary>
    /// GuruListView.xaml 的交互逻辑
    /// </summary>
    public partial class GuruListView
    {
        public GuruListView()
        {
            DataContext = ViewModel.GuruListVM.Instance();
            InitializeComponent();
        }

        private void GuruListView_OnIsVisibleChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            // Only a change to false stops audio; becoming visible or a non-bool value does
            // nothing.
            if (e.NewValue is bool && !(bool)e.NewValue)
            {
                ViewModel.AudioPlayerInterface.Instance().stop(4294967295);
            }
        }
    }
}
