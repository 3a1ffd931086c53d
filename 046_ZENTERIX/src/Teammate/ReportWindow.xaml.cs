using System.Windows;

namespace Zenterix.Teammate
{
    /// <summary>
    /// Asks for the reason of a report on the room; the caller thanks the user when bConfirm.
    /// </summary>
    public partial class ReportWindow : Window
    {
        public ReportWindow()
        {
            InitializeComponent();
        }

        public bool bConfirm { get; private set; }
        public string sReason { get; private set; } = "";

        private void Confirm_Click(object sender, RoutedEventArgs e)
        {
            sReason = txtReason.Text;
            bConfirm = true;
            Close();
        }
    }
}
