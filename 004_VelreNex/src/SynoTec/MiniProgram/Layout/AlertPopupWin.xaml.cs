/*
 * Shows an alert dialog whose message and button captions are dependency properties bound through
 * the window itself. The confirm button closes with DialogResult true, and the close and cancel
 * buttons close with false. An optional shared AutoResetEvent lets only one of these dialogs be
 * shown at a time. On load, a dialog takes the event's signal or closes itself at once. On unload,
 * it gives the signal back only if it had taken it.
 */
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using SynoTec.MiniProgram.UI;

namespace SynoTec.MiniProgram.Layout
{
    public partial class AlertPopupWin : MovableWindow
    {
        // popup 是否关闭
        public AutoResetEvent PopupShowEvent { get; set; }

        /// <summary>
        /// True only after this instance consumed the event's signal in OnLoaded, so that a dialog
        /// which closed itself for lack of the slot does not signal the event and let a second
        /// dialog appear.
        /// </summary>
        private bool _holdsSlot;

        public static readonly DependencyProperty MessageTextProperty = DependencyProperty.Register(
            nameof(MessageText), typeof(string), typeof(AlertPopupWin), new PropertyMetadata(null));

        public static readonly DependencyProperty ConfirmTextProperty = DependencyProperty.Register(
            nameof(ConfirmText), typeof(string), typeof(AlertPopupWin), new PropertyMetadata(null));

        public static readonly DependencyProperty CancelTextProperty = DependencyProperty.Register(
            nameof(CancelText), typeof(string), typeof(AlertPopupWin), new PropertyMetadata(null));

        public string MessageText
        {
            get { return (string)this.GetValue(MessageTextProperty); }
            set { this.SetValue(MessageTextProperty, value); }
        }

        public string ConfirmText
        {
            get { return (string)this.GetValue(ConfirmTextProperty); }
            set { this.SetValue(ConfirmTextProperty, value); }
        }

        public string CancelText
        {
            get { return (string)this.GetValue(CancelTextProperty); }
            set { this.SetValue(CancelTextProperty, value); }
        }

        public AlertPopupWin()
        {
            // Set before InitializeComponent so the XAML bindings to MessageText, ConfirmText and
            // CancelText resolve against this window.
            DataContext = this;
            InitializeComponent();
        }

        private void OnClickClose(object sender, RoutedEventArgs e)
        {
            // Close and cancel both give false, so the caller cannot tell them apart.
            this.DialogResult = false;
            this.Close();
        }

        private void OnClickConfirm(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        private void OnClickCancel(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        // 保障 弹窗不会同时出现多个
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // WaitOne(0) does not block. It returns true and resets the event when it is
            // signalled, or false when another dialog holds it. With a null event there is no
            // gating. The event must start signalled, or even the first dialog closes itself.
            if (PopupShowEvent != null && !PopupShowEvent.WaitOne(0))
            {
                this.DialogResult = false;
                this.Close();
                return;
            }
            _holdsSlot = true;
        }

        private void OnUnLoaded(object sender, RoutedEventArgs e)
        {
            // Signals the shared event when a dialog that took the slot leaves the tree, so the next
            // dialog can take the slot. Without this, every later dialog would close itself.
            if (!_holdsSlot) return;
            _holdsSlot = false;
            PopupShowEvent?.Set();
        }
    }
}
