/*
 * Holds the code-behind for a schedule user control, which only loads its markup, and a template
 * selector for schedule rows. The selector looks at each item's eItemType and returns the
 * head-to-head template for kVs or the multi-team template for kMultiTeam. Every other case falls
 * back to the base selector.
 */
using Zenterix.WatchFrame.InteractiveView.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Zenterix.WatchFrame.InteractiveView.Competition
{
    /// <summary>
    /// CompetitionScheduleView.xaml 的交互逻辑
    /// </summary>
    public partial class CompetitionScheduleView : UserControl
    {
        public CompetitionScheduleView()
        {
            InitializeComponent();
        }
    }


    /// <summary>
    /// 赛程列表样式选择器
    /// </summary>
    class ScheduleItemTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// 获取或设置单队战列表样式
        /// </summary>
        public DataTemplate VSScheduleItemTemplate { get; set; }
        /// <summary>
        /// 获取或设置多队战列表样式
        /// </summary>
        public DataTemplate MultiTeamScheduleItemTemplate { get; set; }

        /// <summary>
        /// 重写获取样式选择器的方法
        /// </summary>
        /// <param name="item">传进来的BindingData</param>
        /// <param name="container">依赖对象</param>
        /// <returns>要给样式的DataTempate</returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            try
            {
                // The type check means the 'as' cast on the next line cannot produce null.
                if(item is ViewModel.InteractiveViewViewModel.ScheduleInfo)
                {
                    switch((item as InteractiveViewViewModel.ScheduleInfo).eItemType)
                    {
                        // If the matching template property was never assigned, null is returned
                        // here.
                        case InteractiveViewViewModel.ScheduleItemType.kVs:
                            return this.VSScheduleItemTemplate;
                        case InteractiveViewViewModel.ScheduleItemType.kMultiTeam:
                            return this.MultiTeamScheduleItemTemplate;
                    }
                }
            }
            catch (Exception ex)
            {
            }
            // Reached for items that are not ScheduleInfo, for unmatched enum values, or after a
            // caught exception.
            return base.SelectTemplate(item, container);
        }
    }

}
