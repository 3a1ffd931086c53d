/*
 * Button with a bindable GameName string. It has its own default style key, so its look comes from
 * a style keyed by RecentItemButton's type.
 */
using System.Windows.Controls;
using System.Windows;

namespace Zenterix.HistoryRecord.Ui
{
    public class RecentItemButton : Button
    {

        public string GameName
        {
            get { return (string)GetValue(GameNameProperty); }
            set { SetValue(GameNameProperty, value); }
        }
        public static readonly DependencyProperty GameNameProperty =
            DependencyProperty.Register("GameName", typeof(string), typeof(RecentItemButton));

        static RecentItemButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RecentItemButton), new FrameworkPropertyMetadata(typeof(RecentItemButton)));
        }
    }
}
