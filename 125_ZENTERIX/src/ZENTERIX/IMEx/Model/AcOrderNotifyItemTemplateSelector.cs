/*
 * Picks the WPF template for each piece of an order notification. Pieces whose eItemType is
 * kJumpText get JumpTextTmp, and every other AccompanyOrderNotifyItem gets NormalTextTmp.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.IMEx.Model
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
                    AccompanyOrderNotifyItem myItem = item as AccompanyOrderNotifyItem;
                    if (myItem.eItemType == AccompanyOrderNotifyItemType.kJumpText)
                    {                       
                        return JumpTextTmp;
                    }
                    else
                    {
                        return NormalTextTmp;
                    }
                }

            }
            catch
            {
            }

            // Reached for null or non-AccompanyOrderNotifyItem data, or after a swallowed
            // exception, and hands the choice back to the base selector.
            return base.SelectTemplate(item,container);
        }
    }
}
