/*
 * A notice dialog shows a message with confirm and cancel captions bound from its own dependency
 * properties, and reports confirm as a true DialogResult and close or cancel as false. When
 * PopupShowEvent is supplied, that AutoResetEvent acts as a gate shared by notices. On load the
 * window tries to take the signal without waiting; if another holder has it, the window closes
 * itself at once with a false result. On unload the holder sets the event again, which lets the
 * next notice through. With no event assigned, no gating happens.
 */
using System.Threading;
using System.Windows;
using SynoTec.MiniProgram.UI;

namespace SynoTec.MiniProgram.Layout
{
    public partial class NoticeWin : MovableWindow
    {
        public static readonly DependencyProperty MessageTextProperty = DependencyProperty.Register("MessageText", typeof(string), typeof(NoticeWin)
            , new PropertyMetadata(null));

        public static readonly DependencyProperty ConfirmTextProperty = DependencyProperty.Register("ConfirmText", typeof(string), typeof(NoticeWin)
            , new PropertyMetadata(null));

        public static readonly DependencyProperty CancelTextProperty = DependencyProperty.Register("CancelText", typeof(string), typeof(NoticeWin)
            , new PropertyMetadata(null));

        /// <summary>
        /// Must be assigned before the window loads to take part in gating; the same instance is
        /// meant to be shared by every gated notice.
        /// </summary>
        public AutoResetEvent PopupShowEvent { get; set; }

        /// <summary>
        /// True only when OnLoaded actually took the signal, so a window that closed itself without
        /// it never sets the event on unload.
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

        public NoticeWin()
        {
            // Pointing the DataContext at the window itself lets the XAML bind straight to
            // MessageText, ConfirmText and CancelText.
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
            // WaitOne(0) returns immediately, and the assignment inside the condition records
            // whether the signal was taken. A null event lets the window show without any gate.
            if (PopupShowEvent == null || (_holdsGate = PopupShowEvent.WaitOne(0)))
                return;
            
            // The gate is held elsewhere, so the notice dismisses itself and the caller sees
            // false, the same result as a cancel.
            DialogResult = false;
            Close();
        }

        private void OnUnLoaded(object sender, RoutedEventArgs e)
        {
            // Hands the signal back so the next notice can open; only a window that took the
            // signal on load gives it back.
            if (_holdsGate)
                PopupShowEvent?.Set();
        }
    }
}
