/*
 * Chooses the data template for each item in the extra-buttons lists by its ExtraBtnsType.
 * BaseTemplate maps ranking and mini-program items to the generic entrance button, order and
 * reception types to their own controls, treasure box, gamble and TV types to dedicated views, and
 * everything else to DirectTemplate. ExtraBtnsTemplate and PopupBtnsTemplate split items between
 * the bottom bar and the popup by bShowInBottomBar. Each sends items meant for the other list to
 * DirectTemplate before the type mapping runs.
 */
using Zenterix.ExtraBoxs.Module.MoreButton.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.ExtraBoxs.Module.MoreButton.UI
{
    public class BaseTemplate : DataTemplateSelector
    {
        /// <summary>
        /// Filled lazily with the manager singleton on the first selection.
        /// </summary>
        protected ExtraBtnsMgrModel vm;
        public DataTemplate DirectTemplate
        {
            get;
            set;
        }

        public DataTemplate GambleViewTemplate
        {
            get;
            set;
        }

        public DataTemplate TreasureBoxTemplate
        {
            get;
            set;
        }

        public DataTemplate TVViewTemplate
        {
            get;
            set;
        }

        //下单控件
        public DataTemplate OrderCtrlTemplate
        {
            get;
            set;
        }

        //接待结果
        public DataTemplate ReceptionResultCtrTemplate
        {
            get;
            set;
        }

        //按钮通用模板
        public DataTemplate EntranceButtonTemplate
        {
            get;
            set;
        }

        /// <summary>
        /// For example, a kExtraMiniPrograms item gets EntranceButtonTemplate, and a
        /// kExtraAccompanyOrder item gets OrderCtrlTemplate.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (vm == null)
                vm = ExtraBtnsMgrModel.Instance;


            switch ((item as ExtraBtnsData).ExtraBtnsType)
            {
                case ExtraBtnsType.kExtraTreasureBox:
                    return TreasureBoxTemplate;
                case ExtraBtnsType.kExtraGambleView:
                    return GambleViewTemplate;
                case ExtraBtnsType.kExtraTVView:
                    return TVViewTemplate;
                case ExtraBtnsType.kExtraRanking://排行榜
                    return EntranceButtonTemplate;
                case ExtraBtnsType.kExtraAccompanyOrder:
                    return OrderCtrlTemplate;
                case ExtraBtnsType.kExtraMiniPrograms:
                    return EntranceButtonTemplate;
                case ExtraBtnsType.kExtraJiaoYouReceptionCtrl:
                    return ReceptionResultCtrTemplate;
                default:
                    return DirectTemplate;
            }
        }
    }

    public class ExtraBtnsTemplate : BaseTemplate
    {
        /// <summary>
        /// Items not marked for the bottom bar get DirectTemplate here. Items that are not
        /// ExtraBtnsData fall through to the base mapping.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var btnData = item is ExtraBtnsData;
            if (btnData == true && (item as ExtraBtnsData).bShowInBottomBar == false)
                return DirectTemplate;

            return base.SelectTemplate(item, container);
        }
    }

    public class PopupBtnsTemplate : BaseTemplate
    {
        /// <summary>
        /// Mirrors the bottom-bar selector: items marked for the bottom bar get DirectTemplate in
        /// the popup.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var btnData = item is ExtraBtnsData;
            if (btnData == true && (item as ExtraBtnsData).bShowInBottomBar == true)
                return DirectTemplate;

            return base.SelectTemplate(item, container);
        }
    }
}
