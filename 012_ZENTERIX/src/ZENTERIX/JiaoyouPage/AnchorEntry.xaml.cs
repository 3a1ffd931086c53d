/*
 * Hosts the shared JYMainView. Each time this control becomes visible, it moves that single view
 * into its own rootGrid; when it is hidden, it closes ApplyWindow.g_ApplyWnd if one exists.
 */
using Zenterix.JiaoyouPage.Module.Apply;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.JiaoyouPage
{
    public partial class AnchorEntry : UserControl
    {


        public AnchorEntry()
        {
            InitializeComponent();
            this.IsVisibleChanged += AnchorEntry_IsVisibleChanged;
        }

        private void AnchorEntry_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (bool.Parse(e.NewValue.ToString()))
                {
                    Grid parent = (JYMainView.Instance.Parent as Grid);
                    if (parent != rootGrid)
                    {
                        // A WPF element can have only one parent, so the view is detached first.
                        // This clears every child of the old Grid, not just the view. Any
                        // exception in the handler is swallowed.
                        parent?.Children.Clear();
                        (rootGrid).Children.Add(JYMainView.Instance);
                    }
                }
                else
                {
                    (ApplyWindow.g_ApplyWnd)?.Close();
                }
            }
            catch
            { }
        }
    }
}
