/*
 * Chooses the item template for the appeal picture list. An ApealPicItem with iItemType 0 gets
 * PictureTmp, and any other iItemType gets AddPicTmp. Any other kind of item falls back to the
 * base selector.
 */
using BelvaTra;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.OrderModule.ViewModel
{
    /// <summary>
    /// 上帝模式订单图片申诉模板选择器
    /// </summary>
    class GurnOrderApealItemTemplateSelector : DataTemplateSelector
    {
        public DataTemplate PictureTmp
        {
            get; set;
        }

        public DataTemplate AddPicTmp
        {
            get; set;
        }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            try
            {
                if (item is GuruOrderApealVM.ApealPicItem apeal)
                {
                    if (apeal.iItemType == 0)
                    {
                        return PictureTmp;
                    }
                    else
                    {
                        return AddPicTmp;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

            // Reached for items that are not ApealPicItem, and after a logged exception.
            return base.SelectTemplate(item, container);
        }
    }
}
