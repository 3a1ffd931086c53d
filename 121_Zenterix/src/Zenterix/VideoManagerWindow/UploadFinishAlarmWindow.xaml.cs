/*
 * Shows a small notice at the bottom-right of the work area with the title of a finished upload,
 * and closes itself after eight seconds unless the user acts first. The constructor starts the
 * timer. The close button or a timer tick closes the window. The Edit button stops the timer,
 * hides the notice and opens a modal edit window for the same item. The owner window passed in is
 * tracked through its Closed event, so the editor is only parented to a window that is still open.
 */
using BelvaTra.Report;
using Zenterix.VideoManagerWindow.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using ManuScriptInfo = Zenterix.VideoManagerWindow.Model.VideoNetService.ManuScriptInfo;
using Zenterix.VideoManagerWindow.VodPlayer;
using BelvaTra.UI;
using BelvaTra.MsgBus;
using Wup.Jce;
using BelvaTra.Login;
using Zenterix.VideoManagerWindow.Model;
using Zenterix.VideoManagerWindow.Views;

namespace Zenterix.VideoManagerWindow
{
    /// <summary>
    /// UploadFinishAlarmWindow.xaml 的交互逻辑
    /// </summary>
    public partial class UploadFinishAlarmWindow : Window
    {
        private Window _EditWindowOwner = null;
        private DispatcherTimer showTimer = null;
        private ManuScriptInfo _videoEditInfo;
        public UploadFinishAlarmWindow(ManuScriptInfo videoEditInfo,Window EditWindowOwner, bool bShowEditButton)
        {
            InitializeComponent();
            this.UseLayoutRounding = true;
            _EditWindowOwner = EditWindowOwner;
            // When that window closes the reference is cleared, so EditButton_Click will not open
            // the editor with a closed owner.
            _EditWindowOwner.Closed += OnEditWindowOwnerClosed;
            if (videoEditInfo != null)
            {
                VideoTitleTextBlock.Text = videoEditInfo.sTitle;
            }
            _videoEditInfo = videoEditInfo;
            // Uses the declared Width and Height because the window has not been laid out yet. The
            // window ends up 2 pixels in from the right and bottom edges of the work area.
            this.Left = SystemParameters.WorkArea.Width - this.Width - 2;
            this.Top = SystemParameters.WorkArea.Height - this.Height - 2;
            if (!bShowEditButton)
            {
                EditButton.Visibility = Visibility.Hidden;
            }
            // This timer is the auto-dismiss: after 8000 ms ShowTimer_Tick stops it and closes the
            // window.
            showTimer = new DispatcherTimer();
            showTimer.Interval = TimeSpan.FromMilliseconds(8000);
            showTimer.Tick += ShowTimer_Tick;
            showTimer.Start();
        }

        private void OnEditWindowOwnerClosed(object sender, EventArgs e)
        {
            _EditWindowOwner = null;
        }

        private void ShowTimer_Tick(object sender, EventArgs e)
        {
            showTimer.Stop();
            this.Close();
        }

        private void CloseBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void EditButton_Click(object sender, RoutedEventArgs e)
        {
            // Stopping the timer first keeps it from closing this window while the modal editor is
            // open. If the owner window is already gone, the notice just stays hidden.
            showTimer.Stop();
            this.Hide();
            if (_EditWindowOwner!=null)
            {
                ManuScriptEditWindow editWindow = new ManuScriptEditWindow(_videoEditInfo);
                editWindow.Owner = _EditWindowOwner;
                // ShowDialog blocks until the editor closes, and only then is the notice closed.
                editWindow.ShowDialog();
                this.Close();
            }
        }

        /// <summary>
        /// 标题栏拖动
        /// </summary>
        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove is only valid while the left button is held down, hence the state check.
            if (e.ButtonState == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

    }
}
