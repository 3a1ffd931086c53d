/*
 * Does the same as AnchorEntry for the audience side. Becoming visible pulls the single JYMainView
 * into this control's rootGrid, and becoming hidden closes ApplyWindow.g_ApplyWnd when it is not
 * null.
 */
using System.Windows;
using System.Windows.Controls;
using Zenterix.JiaoyouPage.Module.Apply;

namespace Zenterix.JiaoyouPage
{
    public partial class AudienceEntry : UserControl
    {

        public AudienceEntry()
        {
            InitializeComponent();
            this.IsVisibleChanged += AudienceEntry_IsVisibleChanged;
        }

        private void AudienceEntry_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue is a boxed bool that is turned into text and parsed back. Any exception
                // here, such as a failed reparent, is caught and dropped.
                if (bool.Parse(e.NewValue.ToString()))
                {
                    Grid parent = (JYMainView.Instance.Parent as Grid);
                    if (parent != rootGrid)
                    {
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
