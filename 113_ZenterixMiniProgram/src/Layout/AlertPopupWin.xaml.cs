/*
 * Modal confirm dialog that binds its message and button captions to itself and reports the choice
 * through DialogResult: confirm gives true, close and cancel give false. An optional shared
 * AutoResetEvent lets only one such popup show at a time. On load the window tries to take the
 * signal without waiting and closes at once if it cannot. On unload it sets the event again only
 * if it took it, so the next window can show.
 */
using BelvaTra.UILibrary.Wnd;
using System.Threading;
using System.Windows;

namespace Zenterix.MiniProgram.Layout
{
    /// <summary>
    /// AlertPopupWin.xaml 的交互逻辑
    /// </summary>
    public partial class AlertPopupWin : MovableWindow
    {
        /// <summary>
        /// Registered on this window type with a null default; the getter below casts the stored
        /// value back to string.
        /// </summary>
        public static readonly DependencyProperty MessageTextProperty = DependencyProperty.Register(@"MessageText", typeof(string), typeof(AlertPopupWin), new PropertyMetadata(null));

        public static readonly DependencyProperty ConfirmTextProperty = DependencyProperty.Register(@"ConfirmText", typeof(string), typeof(AlertPopupWin), new PropertyMetadata(null));

        public static readonly DependencyProperty CancelTextProperty = DependencyProperty.Register(@"CancelText", typeof(string), typeof(AlertPopupWin), new PropertyMetadata(null));

        /// <summary>
        /// Shared between popups by the caller. Load tests it with a zero timeout, so it must
        /// already be signalled for the first window to stay open.
        /// </summary>
        public AutoResetEvent PopupShowEvent { get; set; }

        /// <summary>
        /// True only when WaitOne on load succeeded; it decides whether unload hands the signal
        /// back.
        /// </summary>
        private bool _holdsGate;

        public string MessageText
        {
            get => (string)GetValue(MessageTextProperty);
            set => SetValue(MessageTextProperty, value);
        }

        public string ConfirmText
        {
            get => (string)GetValue(ConfirmTextProperty);
            set => SetValue(ConfirmTextProperty, value);
        }

        public string CancelText
        {
            get => (string)GetValue(CancelTextProperty);
            set => SetValue(CancelTextProperty, value);
        }

        public AlertPopupWin()
        {
            // Makes this window the binding source for its own MessageText, ConfirmText and
            // CancelText.
            DataContext = this;
            InitializeComponent();
        }

        private void OnClickClose(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void OnClickConfirm(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        private void OnClickCancel(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // The assignment inside the condition records whether the gate was taken. With no
            // event the window simply shows and _holdsGate stays false. WaitOne(0) never blocks,
            // so a busy gate means an immediate close.
            if (PopupShowEvent == null || (_holdsGate = PopupShowEvent.WaitOne(0)))
            {
                return;
            }

            // Another popup holds the gate, so this one reports false, as a cancel would, and
            // closes.
            DialogResult = false;
            Close();
        }

        private void OnUnLoaded(object sender, RoutedEventArgs e)
        {
            // Passes the signal on so the next window can show; a window that closed itself on
            // load never took it.
            if (_holdsGate)
                PopupShowEvent?.Set();
        }
    }
}
