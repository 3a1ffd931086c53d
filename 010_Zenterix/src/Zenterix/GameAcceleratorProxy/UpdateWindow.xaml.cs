using System;
using System.Windows;
using System.Windows.Media.Imaging;

namespace Zenterix.GameAcceleratorProxy
{
    /// <summary>
    /// Asks whether to download the new booster package; UpdateResult holds the answer.
    /// </summary>
    public partial class UpdateWindow
    {
        public enum Result
        {
            Cancel,
            Update
        }

        public Result UpdateResult { get; private set; } = Result.Cancel;

        public UpdateWindow()
        {
            InitializeComponent();
        }

        public void ShowUpdateWnd(string desc, string icon)
        {
            DescTb.Text = desc;
            if (!string.IsNullOrEmpty(icon))
                IconImg.Source = new BitmapImage(new Uri(icon));
            ShowDialog();
        }

        private void Update_OnClick(object sender, RoutedEventArgs e)
        {
            UpdateResult = Result.Update;
            Close();
        }

        private void Cancel_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
