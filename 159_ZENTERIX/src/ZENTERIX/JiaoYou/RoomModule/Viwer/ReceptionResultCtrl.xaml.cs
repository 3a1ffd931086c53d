/*
 * Binds itself to the shared WatchVM instance. It colors the text orange on hover and grey on
 * leave, and it posts a request to show the reception-result window when the icon button is
 * clicked.
 */
using Zenterix.JiaoYouRoom.ViewModel;
using CommImpl = Zenterix.MessageBus.CommImpl;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Zenterix.MessageBus.CMD.CmdJiaoYouOrder;
using static Zenterix.MessageBus.CommImpl;

namespace Zenterix.JiaoYou.RoomModule.Viwer
{
	/// <summary>
	/// ReceptionResultCtrl.xaml 的交互逻辑
	/// </summary>
	public partial class ReceptionResultCtr : UserControl
	{

		SolidColorBrush HoverColorBrush = new SolidColorBrush(Color.FromRgb(255, 153, 0));  //#FF9900

        SolidColorBrush NormalColorBrush = new SolidColorBrush(Color.FromRgb(119, 119, 119));  //#777777

        public ReceptionResultCtr()
		{
            // The DataContext is assigned before InitializeComponent, so the bindings declared in
            // the XAML already see WatchVM when they are created.
            this.DataContext = WatchVM.Instance();
			InitializeComponent();
		}
		 
		void Grid_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
		{
			this.Tb.Foreground = HoverColorBrush; 
		}

		void Grid_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
		{
			this.Tb.Foreground = NormalColorBrush;  
		}

		private void Tb_MouseEnter(object sender, MouseEventArgs e)
		{
			// This sets the cursor of the whole control, not just Tb.
			this.Cursor = Cursors.Hand;
		}

		private void IconButton_Click(object sender, RoutedEventArgs e)
		{
			Impl.PostMessage(new toShowReceptionResultWindow());
        }
	}
}
