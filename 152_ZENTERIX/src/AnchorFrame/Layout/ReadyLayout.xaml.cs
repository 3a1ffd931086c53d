/*
 * Code-behind for the ready view. The constructor loads the XAML and enables layout rounding, and
 * each instance also creates animTimer, a DispatcherTimer at Background priority.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using Zenterix.AnchorFrame.ViewModel;

namespace Zenterix.AnchorFrame.Layout
{
    /// <summary>
    /// ReadyLayout.xaml 的交互逻辑
    /// </summary>
    public partial class ReadyLayout : UserControl
    {
        private DispatcherTimer animTimer = new DispatcherTimer(DispatcherPriority.Background);
        public ReadyLayout()
        {
            this.InitializeComponent();

            this.UseLayoutRounding = true;
        }
    }
}
