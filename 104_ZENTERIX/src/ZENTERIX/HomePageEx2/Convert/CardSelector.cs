/*
 * Chooses the data template for each card from the card type of a CardInfo item. The five template
 * properties are filled in from outside, typically in XAML, and an unset one yields null for its
 * cards. Live and promotion cards share one template. Any item that is not a CardInfo, any card
 * type not listed, or an error falls back to the base selector.
 */
using Zenterix.HomePageEx2.Model;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.HomePageEx2.Convert
{
    public class CardSelector : DataTemplateSelector
    {
        public DataTemplate PaddingCardTemplate
        {
            get;
            set;
        }

        public DataTemplate LiveCardTemplate
        {
            get;
            set;
        }

        public DataTemplate AdvCardTemplate
        {
            get;
            set;
        }

        public DataTemplate EmulatorCardTemplate
        {
            get;
            set;
        }

        public DataTemplate VideoCardTemplate { get; set; }

        public override DataTemplate SelectTemplate(object obj, DependencyObject container)
        {
            try
            {
                var pItem = obj as CardInfo;
                if (pItem != null)
                {
                    switch (pItem.eCardType)
                    {
                        case CardType.kPadding:
                            return PaddingCardTemplate;
                        case CardType.kLive:
                            return LiveCardTemplate;
                        // Promotion cards render with the live template; there is no separate
                        // promotion template property.
                        case CardType.kPromotion:
                            return LiveCardTemplate;
                        case CardType.kAdvCard:
                            return AdvCardTemplate;
                        case CardType.kEmulatorCard:
                            return EmulatorCardTemplate;
                        case CardType.kVideoCard:
                            return VideoCardTemplate;
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogHelper.LogError("SelectTemplate error:" + ex.Message);
            }
            return base.SelectTemplate(obj, container);
        }
    }
}
