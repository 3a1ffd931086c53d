/*
 * A toast window that follows a target window via `SynchronizedWindow` and shows the bindable
 * `Toast` text. The window is its own data context.
 */
using System.Windows;
using Zenterix.WatchFrame.MiniProgram.UI;

namespace Zenterix.WatchFrame.MiniProgram.Layout
{
	/// <summary>
	/// ToastPopupWin.xaml 的交互逻辑
	/// </summary>

	public partial class ToastPopupWin : SynchronizedWindow
	{
		/// <summary>
		/// ToastProperty的依赖属性
		/// </summary>
        public static readonly DependencyProperty ToastProperty = DependencyProperty.Register("Toast", typeof(string), typeof(ToastPopupWin), new PropertyMetadata(null));

	    /// <summary>
	    /// The message shown. It defaults to null until a caller sets it.
	    /// </summary>
	    public string Toast
	    {
            get { return (string)GetValue(ToastProperty); }
            set { SetValue(ToastProperty, value); }
	    }

        public ToastPopupWin()
		{
		    DataContext = this;
            InitializeComponent();
		}
	}
}
