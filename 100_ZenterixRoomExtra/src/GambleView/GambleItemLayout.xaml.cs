using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.RoomExtra.GambleView.Model;

namespace Zenterix.RoomExtra.GambleView
{
    /// <summary>
    /// One quiz of the list (its LocalGambleInfo is the DataContext); its bet buttons open the open-round window above them.
    /// </summary>
    public partial class GambleItemLayout : UserControl
    {
        private OpenGambleWnd OpenWnd;

        public GambleItemLayout()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.btnLayout.Init(this);
        }

        public void ShowOpenGambleWnd(int unit, Point pt)
        {
            try
            {
                if (!(this.DataContext is LocalGambleInfo model))
                {
                    return;
                }
                if (OpenWnd != null && OpenWnd.IsVisible)
                {
                    OpenWnd.Close();
                }
                OpenWnd = new OpenGambleWnd();
                OpenWnd.Owner = Window.GetWindow(this);
                // PointToScreen gives device pixels, Left and Top take device-independent units.
                double dpi = BelvaTra.UILibrary.Util.DpiScale.GetDpiScale();
                OpenWnd.Left = pt.X / dpi - OpenWnd.Width / 2;
                OpenWnd.Top = pt.Y / dpi - OpenWnd.Height - 2;
                OpenWnd.Init(model, unit);
                OpenWnd.Show();
            }
            catch (Exception)
            {
            }
        }
    }
}
