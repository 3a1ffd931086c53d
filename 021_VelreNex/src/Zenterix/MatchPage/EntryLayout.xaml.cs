/*
 * Copies this control's visibility into the CompetitionViewModel singleton's bIsShow flag whenever
 * IsVisible changes.
 */
using System.Windows.Controls;
using Zenterix.MatchPage.ViewModel;
using System.Windows;
namespace Zenterix.MatchPage
{
    /// <summary>
    /// EntryLayout.xaml 的交互逻辑
    /// </summary>
    public partial class EntryLayout : UserControl
    {
        public EntryLayout()
        {
            InitializeComponent();
            // Subscribed once here, so the flag follows every later show or hide.
            this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(EntryLayout_IsVisibleChanged);
        }

        private void EntryLayout_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // The boxed new value is parsed from its text; if that throws, the empty catch
                // leaves bIsShow as it was.
                if (bool.Parse(e.NewValue.ToString() ?? "false"))
                {
                    CompetitionViewModel.Instance().bIsShow = true;
                }
                else
                {
                    CompetitionViewModel.Instance().bIsShow = false;
                }
            }
            catch
            {

            }
        }
    }
}
