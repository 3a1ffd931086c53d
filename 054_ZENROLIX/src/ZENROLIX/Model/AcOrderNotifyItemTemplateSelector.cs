/*
 * Picks the WPF template for an AccompanyOrderNotifyItem: an item whose eItemType is kJumpText
 * gets JumpTextTmp, and every other item of that type gets NormalTextTmp. Any other input, or an
 * exception while reading the item, falls through to the base selector.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZENROLIX.Model
{
    class AcOrderNotifyItemTemplateSelector : DataTemplateSelector
    {
        public DataTemplate NormalTextTmp { get; set; }
        public DataTemplate JumpTextTmp { get; set; }
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            try
            {
                if (item != null && item is AccompanyOrderNotifyItem)
                {
                    AccompanyOrderNotifyItem bodyItem = item as AccompanyOrderNotifyItem;
                    if (bodyItem.eItemType == AccompanyOrderNotifyItemType.kJumpText)
                    {
                        return JumpTextTmp;
                    }
                    else
                    {
                        return NormalTextTmp;
                    }
                }
            }
            catch { }
            return base.SelectTemplate(item, container);
        }
    }
}
