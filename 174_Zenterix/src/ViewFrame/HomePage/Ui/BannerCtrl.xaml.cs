/*
 * Sets DataContext to MainViewModel.Instance() before InitializeComponent, so bindings built from
 * the XAML resolve against it.
 */
using System.Windows;
using System.Windows.Controls;
using Zenterix.ViewFrame.HomePage.ViewModel;

namespace Zenterix.ViewFrame.HomePage.Ui
{
	public partial class BannerCtrl : UserControl
	{
		public BannerCtrl()
		{
			base.DataContext = MainViewModel.Instance();
			this.InitializeComponent();
		}
	}
}
