/*
 * Treasure box button: right after InitializeComponent creates the TrBoxBtn element,
 * WelfareManager loads the treasure box view into it.
 */
using Zenterix.ExtraBoxs.Module.Welfare;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.ExtraBoxs.Module.MoreButton.UI
{
    /// <summary>
    /// TreasureBoxBtn.xaml 的交互逻辑
    /// </summary>
    public partial class TreasureBoxBtn : UserControl
    {
        public TreasureBoxBtn()
        {
            InitializeComponent();
            Zenterix.ExtraBoxs.Module.Welfare.WelfareManager.Instance.LoadTreasureBoxView(TrBoxBtn);
        }
    }
}
