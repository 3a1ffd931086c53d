/*
 * Code-behind for the navigation control. It creates its view model and sets it as the data
 * context before the XAML loads, so bindings resolve against it from the start. On Loaded it hands
 * the home radio button to the view model and sets low-resolution mode when the primary screen
 * matches one of six listed sizes. Clicking a border checks a radio button and runs a view-model
 * command.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Zenterix.ViewFrame.NavView.ViewModel;


namespace Zenterix.ViewFrame.NavView
{
    /// <summary>
    /// NavView.xaml 的交互逻辑
    /// </summary>
    public partial class NavView : UserControl
    {
        NavViewModel vm;
        public NavView()
        {
            vm = new NavViewModel();
            this.DataContext = vm;
           
            InitializeComponent();
            this.Loaded += (s, e) =>
            {
                vm.Init(NavHomeRadionBtn);

                double width = SystemParameters.PrimaryScreenWidth;
                double height = SystemParameters.PrimaryScreenHeight;
                // Only exact matches count, in device-independent pixels. For example, a 1920x1080
                // screen at 125% scaling reports 1536x864 and sets the flag, while 1920x1080 at
                // 100% does not.
                if ((width == 1600 && height == 900) || (width == 1366 && height == 768) || 
                    (width == 1536 && height == 864) || (width == 1440 && height == 900) ||
                    (width == 1024 && height == 768) || (width == 1280 && height == 720))
                {
                    vm.bIsLowResolutionScreen = true;
                }
            };
            this.UseLayoutRounding = true;
        }

        private void AlteNiaBorder_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                this.AlteNiaNavRadioBtn.IsChecked = true;
                this.vm.DorvaLiaCommand.Execute(null);
            }
            catch
            { }

        }

    }
}
