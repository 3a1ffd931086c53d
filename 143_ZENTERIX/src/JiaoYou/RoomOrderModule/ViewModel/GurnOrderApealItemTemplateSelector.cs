/*
 * Chooses the item template for the appeal picture list. ApealPicItem entries with iItemType 0 get
 * PictureTmp, any other ApealPicItem gets AddPicTmp, and everything else falls back to the base
 * selector.
 */
using Zenterix.JiaoYou.RoomOrderModule.Module;
using Zenterix.JiaoYouOrder.ViewModel;
using System.Windows;
using System.Windows.Controls;
using static Zenterix.JiaoYouOrder.ViewModel.GuruOrderApealVM;

namespace Zenterix.JiaoYou.RoomOrderModule.ViewModel
{
    class GurnOrderApealItemTemplateSelector : DataTemplateSelector
    {

        public DataTemplate PictureTmp { get; set; }
        public DataTemplate AddPicTmp { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            try
            {
                if (item != null && item is ApealPicItem)
                {
                    if ((item as ApealPicItem).iItemType == 0)
                    {
                        return PictureTmp;
                    }
                    else
                    {
                        return AddPicTmp;
                    }

                }
            }
            catch
            {

            }
            // Reached for null or non-ApealPicItem items; the WPF base selector returns null here.
            return base.SelectTemplate(item, container);
        }
    }
}
