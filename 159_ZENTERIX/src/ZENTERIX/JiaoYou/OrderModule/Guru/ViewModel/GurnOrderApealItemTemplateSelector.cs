/*
 * Picks the template for appeal photo items: an ApealPicItem with iItemType 0 gets PictureTmp, and
 * any other ApealPicItem gets AddPicTmp.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.JiaoYou.OrderModule.Guru.ViewModel
{
    /// <summary>
    /// 申诉待选择照片数据模板选择器
    /// </summary>
    class GurnOrderApealItemTemplateSelector : DataTemplateSelector
    {
        public DataTemplate PictureTmp { get; set; }
        public DataTemplate AddPicTmp { get; set; }
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            try
            {
                if (null != item && item is GuruOrderApealVM.ApealPicItem)
                {
                    if ((item as GuruOrderApealVM.ApealPicItem).iItemType == 0)  return PictureTmp;
                    else  return AddPicTmp;
                }
            }
            catch { }
            // Reached for null items, other item types or an exception.
            return base.SelectTemplate(item, container);
        }
    }
}
