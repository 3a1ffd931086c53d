/*
 * Chooses the data template for each row of a schedule list. A ScheduleInfo item gets the VS
 * template or the custom template, according to its item type, and any other item goes to the base
 * selector. Both templates are properties set from outside, so an unset one yields null.
 */
using System;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using Newtonsoft.Json.Linq;
using GalaSoft.MvvmLight.Threading;

namespace Zenterix.MatchContainer.ViewModel
{
    /// <summary>
    /// 日程列表选择器
    /// </summary>
    class ScheduleListTemplateSelector : DataTemplateSelector
    {
        public DataTemplate VSScheduleItemTemplate { get; set; }
        public DataTemplate ZenterixCustomScheduleItemTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            try
            {
                if (item is CompetitionViewModel.ScheduleInfo)
                {
                    // An item type without a case here leaves the switch and also falls through to
                    // the base result.
                    switch ((item as CompetitionViewModel.ScheduleInfo).eItemType)
                    {
                        case CompetitionViewModel.ScheduleItemType.kIsVs:
                            return VSScheduleItemTemplate;
                        case CompetitionViewModel.ScheduleItemType.kIsZenterixCustom:
                            return ZenterixCustomScheduleItemTemplate;
                    }
                }
            }
            catch (Exception)
            {
            }
            // The base DataTemplateSelector returns null, so WPF falls back to its default
            // presentation of the item.
            return base.SelectTemplate(item, container);
        }
    }
}
