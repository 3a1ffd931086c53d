/*
 * A modal alert window whose message, confirm and cancel captions are dependency properties bound
 * through `DataContext = this`. Confirm sets `DialogResult` to true, while close and cancel set it
 * to false, and each then closes the window. An optional shared `AutoResetEvent` lets only one
 * window at a time stay open. On load a window tries to take the event without waiting and closes
 * itself with false if it cannot. The window that took it sets the event again on unload.
 */
using System.Threading;
using System.Windows;
using Zenterix.UiComponent;

namespace Zenterix.WatchFrame.MiniProgram.Layout
{
	public partial class AlertPopupWin : MovableWindow
	{
		public static readonly DependencyProperty MessageTextProperty = DependencyProperty.Register("MessageText", typeof(string), typeof(AlertPopupWin), new PropertyMetadata(null));
		public static readonly DependencyProperty ConfirmTextProperty = DependencyProperty.Register("ConfirmText", typeof(string), typeof(AlertPopupWin), new PropertyMetadata(null));
		public static readonly DependencyProperty CancelTextProperty  = DependencyProperty.Register("CancelText", typeof(string), typeof(AlertPopupWin), new PropertyMetadata(null));

	    /// <summary>
	    /// Shared one-at-a-time gate. It must be set before the window loads, and null turns gating
	    /// off.
	    /// </summary>
	    public AutoResetEvent PopupShowEvent { get; set; }

		/// <summary>
		/// True only after this window's load took the gate, so unload knows whether to hand it
		/// back.
		/// </summary>
		private bool _holdsGate;

        /// <summary>
        /// 消息文本
        /// </summary>
        public string MessageText
		{
            get { return (string)GetValue(MessageTextProperty); }
			set { SetValue(MessageTextProperty, value); }
		}

        /// <summary>
        /// 确认文本
        /// </summary>
        public string ConfirmText
		{
            get { return (string)GetValue(ConfirmTextProperty); }
            set { SetValue(ConfirmTextProperty, value); }
		}

        /// <summary>
        /// 取消文本
        /// </summary>
        public string CancelText
		{
            get { return (string)GetValue(CancelTextProperty); }
            set { SetValue(CancelTextProperty, value); }
		}

		public AlertPopupWin()
		{
		    DataContext = this;
            InitializeComponent();
		}

		private void OnClickClose(object sender, RoutedEventArgs e)
		{
			DialogResult = false;
			this.Close();
		}

		private void OnClickConfirm(object sender, RoutedEventArgs e)
		{
			DialogResult = true;
			this.Close();
		}

		private void OnClickCancel(object sender, RoutedEventArgs e)
		{
			DialogResult = false;
			this.Close();
		}

		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			// `WaitOne(0)` tests and takes a signalled event without blocking. When the event is
			// null, the `||` short-circuits, `_holdsGate` stays false and the window stays open.
			if (PopupShowEvent == null || (_holdsGate = PopupShowEvent.WaitOne(0)))
			{
				return;
			}

			// The gate is held by another window, so this one dismisses itself as a refusal.
			DialogResult = false;
			this.Close();
		}

		private void OnUnLoaded(object sender, RoutedEventArgs e)
		{
			// Only a window that took the gate on load releases it.
			if (_holdsGate)
				PopupShowEvent?.Set();
		}

	}
}
