/*
 * Code-behind for a card control whose constructor only loads its XAML-defined layout.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Zenterix.OrderModule.Recommend.View
{
    /// <summary>
    /// RecommendCard.xaml 的交互逻辑
    /// </summary>
    public partial class RecommendCard : UserControl
    {
        public RecommendCard()
        {
            InitializeComponent();
        }
    }
}
