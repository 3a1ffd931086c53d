/*
 * Code-behind for a WPF user control; its only logic is loading its XAML layout in the
 * constructor.
 */
using System.Windows.Controls;

namespace SeldaNo.Advertisement.Module
{
	/// <summary>
	/// QR_SmallCtrl.xaml 的交互逻辑
	/// </summary>
	public partial class QR_SmallCtrl : UserControl
	{
		public QR_SmallCtrl()
		{
			this.InitializeComponent();
		}
	}
}
