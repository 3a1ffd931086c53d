using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Zenterix.WatchFrame.PropertyView.Ui;
using Zenterix.WatchFrame.PropertyView.ViewModel;

namespace Zenterix.WatchFrame.PropertyView
{
    /// <summary>
    /// The gift bar: the page of gifts PropertyViewModel shows (VCurProps) between its left and right
    /// page buttons; hovering a gift opens the send window (HoverPropWnd).
    /// </summary>
    public class PropCtrlView : UserControl
    {
        private readonly PropertyViewModel vm = PropertyViewModel.Instance();
        private readonly StackPanel propPanel = new StackPanel() { Orientation = Orientation.Horizontal };
        private HoverPropWnd hoverWnd = null;

        public PropCtrlView()
        {
            DataContext = vm;

            Button leftBtn = new Button() { Content = "<", Command = vm.LeftBtnCmd };
            leftBtn.SetBinding(IsEnabledProperty, new Binding("BLeftBtnCanClick"));
            Button rightBtn = new Button() { Content = ">", Command = vm.RightBtnCmd };
            rightBtn.SetBinding(IsEnabledProperty, new Binding("BRightBtnCanClick"));

            DockPanel panel = new DockPanel();
            DockPanel.SetDock(leftBtn, Dock.Left);
            DockPanel.SetDock(rightBtn, Dock.Right);
            panel.Children.Add(leftBtn);
            panel.Children.Add(rightBtn);
            panel.Children.Add(propPanel);
            Content = panel;

            vm.FreshPropWidgetAction = FreshProps;
            vm.HideSendPropWinAction = () => hoverWnd?.HideWindow();
            vm.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == "VCurProps")
                {
                    Dispatcher.BeginInvoke(new System.Action(FreshProps));
                }
            };
            FreshProps();
        }

        private void FreshProps()
        {
            propPanel.Children.Clear();
            foreach (UIPorpertyItem item in vm.VCurProps)
            {
                PropButton btn = new PropButton() { Content = item.propertyItem?.sPropsName, IsWeekStart = item.bIsWeekStart };
                btn.MouseEnter += (s, e) =>
                {
                    if (hoverWnd == null)
                    {
                        hoverWnd = new HoverPropWnd();
                    }
                    hoverWnd.HoverBtnMouseEnter(btn, item);
                };
                btn.MouseLeave += (s, e) => hoverWnd?.HoverBtnMouseLeave();
                propPanel.Children.Add(btn);
            }
        }
    }
}
