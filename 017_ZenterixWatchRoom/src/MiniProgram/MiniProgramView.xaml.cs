/*
 * Hosts the mini-program layout control: the constructor calls InitInstance on the shared
 * MiniProgramImpl instance, and InitalizeLayoutView later creates a layout control and adds it to
 * the par panel.
 */
using Zenterix.MiniProgram;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.WatchRoom.MiniProgram
{
    /// <summary>
    /// MiniProgramView.xaml 的交互逻辑
    /// </summary>
    public partial class MiniProgramView
    {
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
            // Only the first call creates and adds the control; later calls, even with a different
            // level, change nothing.
            if (null == _MiniProgramLayoutManger)
            { 
                    _MiniProgramLayoutManger = MiniProgramImpl.TheInstance.CreateLayoutMangerCtrl(2, level);
                    if (null != _MiniProgramLayoutManger)
                    {
                        par.Children.Add(_MiniProgramLayoutManger);
                    }

            }
        }
        private Zenterix.MiniProgram.Layout.LayoutMangerCtrl _MiniProgramLayoutManger;
    }
}
