/*
 * Hosts a mini-program layout inside the par panel. The constructor initialises the shared
 * MiniProgramImpl instance before building the XAML, and InitalizeLayoutView creates and attaches
 * the layout control at most once.
 */
using System.Windows;
using System.Windows.Controls;
using Zenterix.MiniProgram.Layout;
using Zenterix.MiniProgram;

namespace Zenterix.RoomInteractive.MiniProgram
{
    /// <summary>
    /// MiniProgramView.xaml 的交互逻辑
    /// </summary>
    public partial class MiniProgramView : UserControl
    {
        LayoutMangerCtrl _MiniProgramLayoutManger;

        public MiniProgramView()
        {
            MiniProgramImpl.TheInstance.InitInstance();
            InitializeComponent();                                 
        }

        ~MiniProgramView()
        {
            
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
        }

        public void InitalizeLayoutView(int level)
        {
            if (_MiniProgramLayoutManger == null)
            {
                // The first argument is fixed at 1 and level is passed through. A null result
                // leaves the panel empty, and a later call tries again.
                _MiniProgramLayoutManger = MiniProgramImpl.TheInstance.CreateLayoutMangerCtrl(1, level);
                if (_MiniProgramLayoutManger != null)
                {                    
                    par.Children.Add(_MiniProgramLayoutManger);
                }
            }
        }
    }
}
