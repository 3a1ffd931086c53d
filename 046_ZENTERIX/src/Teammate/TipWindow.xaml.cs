/*
 * Modal confirmation dialog. The caller sets the title, text and button label, shows the dialog,
 * then reads bConfirm, which Ok_Click sets to true. The close button leaves it false.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.Teammate
{
    /// <summary>
    /// Interaction logic for TipWindow.xaml
    /// </summary>
    public partial class TipWindow : Window
    {
        public bool bConfirm { get; set; }
        public string sTitle { get; set; }
        public string sContent { get; set; }

        private string sOkContent = "确定";
        public TipWindow(string title, string content, string okContent = "确定")
        {
            InitializeComponent();

            sTitle = title;
            sContent = content;
            sOkContent = okContent;
            // The texts are set on Loaded, after the named controls exist. The button label comes
            // from the constructor argument captured by the lambda.
            Loaded += (object s, RoutedEventArgs e) =>
            {
                try
                {
                    txTitle.Text = sTitle;
                    txContent.Text = sContent;
                    OkBtn.Content = okContent;
                }
                catch { }
            };
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch { }
        }

        /// <summary>
        /// Sets the flag before closing, so it can be read once ShowDialog returns.
        /// </summary>
        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            bConfirm = true;
            Close();
        }
    }
}
