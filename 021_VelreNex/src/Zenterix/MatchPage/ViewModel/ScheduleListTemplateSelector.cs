using System;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.MatchPage.ViewModel
{
    /*
     *
     *
     * 赛程列表
     *
     */
    class ScheduleListTemplateSelector : DataTemplateSelector
    {
        public DataTemplate VSScheduleItemTemplate { get; set; }
        public DataTemplate ZenterixCustomScheduleItemTemplate { get; set; }

        /// <summary>
        /// Rows that are ScheduleInfo with a kIsVs or kIsZenterixCustom item type get the matching
        /// template; any other item or type falls through to the base selector, which can return
        /// null.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            try
            {
                if (item is CompetitionViewModel.ScheduleInfo)
                {
                    switch ((item as CompetitionViewModel.ScheduleInfo).eItemType)
                    {
                        case CompetitionViewModel.ScheduleItemType.kIsVs:
                            return VSScheduleItemTemplate;
                        case CompetitionViewModel.ScheduleItemType.kIsZenterixCustom:
                            return ZenterixCustomScheduleItemTemplate;
                    }
                }
            }
            catch (Exception e)
            {
                // A failure while choosing is logged and the base selector is used, so one bad row
                // does not break the whole list.
                LogHelper.LogError(e.Message.ToString());
            }

            return base.SelectTemplate(item, container);
        }
    }
}
