/*
 * Picks the template for each seat in a WPF list. MeetingSeatInfo items get PeiWanStyleTemplate
 * while the shared WatchVM room module type is either goddess mode, and NomalSeatStyleTemplate
 * otherwise. Any other item, or any exception while choosing, falls back to the base selector.
 */
using ZENTERIX;
using Zenterix.JiaoYou.Module.Model;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.JiaoYou.Module.WatchRoom.ViewModel
{
    public class MeetingSeatStyleSelect : DataTemplateSelector
    {
        public DataTemplate NomalSeatStyleTemplate { get; set; }
        public DataTemplate PeiWanStyleTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            try
            {
                if (item is MeetingSeatInfo)
                {
                    // The mode is read from the singleton each time a template is selected, not
                    // stored, so a later mode change only affects items whose templates are
                    // selected again.
                    int roomModuleType = WatchVM.Instance.iRoomModueType;
                    if ((roomModuleType == (int)RoomModueType.ENToGoddessMode || roomModuleType == (int)RoomModueType.EntToGodessModeNew))
                    {
                        return PeiWanStyleTemplate;
                    }
                    else
                    {
                        return NomalSeatStyleTemplate;

                    }

                }

            }
            catch (Exception)
            {
            }
            return base.SelectTemplate(item, container);
        }
    }
}
