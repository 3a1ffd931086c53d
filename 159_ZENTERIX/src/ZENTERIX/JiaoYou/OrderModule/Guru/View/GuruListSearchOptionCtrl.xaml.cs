/*
 * Turns clicks on the guru-list filter items into bitmask selections on the shared GuruListVM
 * singleton, then asks that view model to rebuild the list. Each handler reads the clicked item's
 * bit from its Tag string and ignores the click when that bit is already fully set. Sort, skill
 * and gender act as single choice, so the clicked bit replaces the whole mask. Skill level and
 * price act as multi-choice: bits are added or removed, and MAX_ITEM_INDEX stands for "all" and
 * never shares the mask with single bits. Sort and skill clicks also send a report event, and
 * every handler swallows any exception.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.JiaoYou.OrderModule.Guru.ViewModel;
using Zenterix.JiaoYou.OrderModule.UI;
using BelvaTra.Report;
using Zenterix.MsgBus;
using Zenterix.JiaoYou.OrderModule.Guru.UI;

namespace Zenterix.JiaoYou.OrderModule.Guru.View
{
    /// <summary>
    /// GuruListSearchOptionCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class GuruListSearchOptionCtrl : UserControl
    {
        /// <summary>
        /// Same singleton that GuruListView binds to, so filter changes made here show up in that
        /// list.
        /// </summary>
        private GuruListVM _vm;
        public GuruListSearchOptionCtrl()
        {
            // The DataContext is set before InitializeComponent, so the XAML elements inherit the
            // view model as soon as they are created.
            _vm = GuruListVM.Instance;
            this.DataContext = _vm;

            InitializeComponent();
        }

        /// <summary>
        /// Single-choice handler: the clicked item's bit becomes the entire sort mask, whether it
        /// is MAX_ITEM_INDEX or a single item.
        /// </summary>
        private void SorterClicked(object sender, RoutedEventArgs e)
        {
            try
            {
                GuruSearchOptionRadioItem Check = sender as GuruSearchOptionRadioItem;
                if (Check != null)
                {
                    long itemIndex = 0;
                    // If Tag does not parse, itemIndex stays 0, and (mask & 0) != 0 is false, so
                    // the click does nothing; a null Tag throws and is caught below.
                    long.TryParse(Check.Tag.ToString(), out itemIndex);
                    // Acts only when the clicked bit is not already fully set. For example, with
                    // mask 4, clicking 4 gives 4 & 4 == 4 and is ignored, while clicking 2 gives 4
                    // & 2 == 0, which differs from 2, so it is selected.
                    if ((_vm.iSorterSelect & itemIndex) != itemIndex)
                    {
                        if (itemIndex == GuruListVM.MAX_ITEM_INDEX)
                        {
                            _vm.iSorterSelect = itemIndex;
                        }
                        else
                        {
                            _vm.iSorterSelect = itemIndex;
                        }
                        // Passes false here, while GuruListView passes true when its scroller
                        // reaches the bottom.
                        _vm.UpdateGuruList(false);
                        // Event path carries the user id, or "unlogin" when nobody is logged in,
                        // the local time and the clicked item's text.
                        ReportProxy.WelritoEvent(
                                    string.Format("Click/Peiwan/pc_DashenList/Select/Sort&uid={0}&time={1}&Sort={2}",
                                    CenterInfo.Instance.UserInfo.bLogined ? CenterInfo.Instance.UserId(false).lUid.ToString() : "unlogin",
                                    DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"),
                                        Check.Text), "");
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Same single-choice pattern as SorterClicked, applied to iSkillSelect.
        /// </summary>
        private void SkillClicked(object sender, RoutedEventArgs e)
        {
            try
            {
                GuruSearchOptionRadioItem Check = sender as GuruSearchOptionRadioItem;
                if (Check != null)
                {
                    long itemIndex = 0;
                    long.TryParse(Check.Tag.ToString(), out itemIndex);
                    if ((_vm.iSkillSelect & itemIndex) != itemIndex)
                    {
                        if (itemIndex == GuruListVM.MAX_ITEM_INDEX)
                        {
                            _vm.iSkillSelect = itemIndex;
                        }
                        else
                        {
                            _vm.iSkillSelect = itemIndex;
                        }
                        _vm.UpdateGuruList(false);
                        
                        // The list is refreshed first, and the skill id is then passed to
                        // SelectSkill, but only when the item is bound to a GuruSkillItem.
                        GuruSkillItem skillItem = Check.DataContext as GuruSkillItem;
                        if (skillItem != null)
                        {
                            _vm.SelectSkill(skillItem.iId);
                        }

                        ReportProxy.WelritoEvent(
                                    string.Format("Click/Peiwan/pc_DashenList/Select/Skill&uid={0}&time={1}&Skill={2}",
                                    CenterInfo.Instance.UserInfo.bLogined ? CenterInfo.Instance.UserId(false).lUid.ToString() : "unlogin",
                                    DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"),
                                        Check.Text), "");
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Multi-choice handler for iSkillLevelSelect. Checking a single bit adds it and drops
        /// MAX_ITEM_INDEX. Unchecking removes the bit, and an empty mask falls back to
        /// MAX_ITEM_INDEX, so the mask is never 0.
        /// </summary>
        private void SkillLevelClick(object sender, RoutedEventArgs e)
        {
            try
            {
                AccompanyCheckItem Check = sender as AccompanyCheckItem;
                if (Check != null)
                {
                    long itemIndex = 0;
                    long.TryParse(Check.Tag.ToString(), out itemIndex);
                    if ((_vm.iSkillLevelSelect & itemIndex) != itemIndex)
                    {
                        if (itemIndex == GuruListVM.MAX_ITEM_INDEX)
                        {
                            _vm.iSkillLevelSelect = itemIndex;
                        }
                        else
                        {
                            if (Check.IsChecked == true)
                            {
                                // For example, a mask holding only MAX_ITEM_INDEX plus a checked
                                // bit 2 gives (MAX_ITEM_INDEX | 2) & ~MAX_ITEM_INDEX, which is
                                // just 2 when the two share no bits.
                                _vm.iSkillLevelSelect = (_vm.iSkillLevelSelect | itemIndex) & ~GuruListVM.MAX_ITEM_INDEX;
                            }
                            else
                            {
                                _vm.iSkillLevelSelect = _vm.iSkillLevelSelect & ~itemIndex;

                                // For example, a mask of 6 loses bit 2 and becomes 4; losing bit 4
                                // then leaves 0, which becomes MAX_ITEM_INDEX.
                                if (_vm.iSkillLevelSelect == 0)
                                {
                                    _vm.iSkillLevelSelect = GuruListVM.MAX_ITEM_INDEX;
                                }
                            }
                        }
                        _vm.UpdateGuruList(false);
                    }
                    else
                    {
                        // The bit is already set. Re-clicking "all" just stores it again with no
                        // refresh, while an item that is now unchecked is removed and the list is
                        // refreshed.
                        if (itemIndex == GuruListVM.MAX_ITEM_INDEX)
                        {
                            _vm.iSkillLevelSelect = itemIndex;
                        }
                        else if (Check.IsChecked != true)
                        {
                            _vm.iSkillLevelSelect = _vm.iSkillLevelSelect & ~itemIndex;

                            if (_vm.iSkillLevelSelect == 0)
                            {
                                _vm.iSkillLevelSelect = GuruListVM.MAX_ITEM_INDEX;
                            }
                            _vm.UpdateGuruList(false);
                        }
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Same single-choice pattern applied to iGenderItemSelect, without a report event.
        /// </summary>
        private void GenderClicked(object sender, RoutedEventArgs e)
        {
            try
            {
                GuruSearchOptionRadioItem Check = sender as GuruSearchOptionRadioItem;
                if (Check != null)
                {
                    long itemIndex = 0;
                    long.TryParse(Check.Tag.ToString(), out itemIndex);
                    if ((_vm.iGenderItemSelect & itemIndex) != itemIndex)
                    {
                        if (itemIndex == GuruListVM.MAX_ITEM_INDEX)
                        {
                            _vm.iGenderItemSelect = itemIndex;
                        }
                        else
                        {
                            _vm.iGenderItemSelect = itemIndex;
                        }
                        _vm.UpdateGuruList(false);
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Same add, remove and fall-back-to-MAX_ITEM_INDEX logic as SkillLevelClick, applied to
        /// iPriceSelect.
        /// </summary>
        private void PriceClicked(object sender, RoutedEventArgs e)
        {
            try
            {
                AccompanyCheckItem Check = sender as AccompanyCheckItem;
                if (Check != null)
                {
                    long itemIndex = 0;
                    long.TryParse(Check.Tag.ToString(), out itemIndex);
                    if ((_vm.iPriceSelect & itemIndex) != itemIndex)
                    {
                        if (itemIndex == GuruListVM.MAX_ITEM_INDEX)
                        {
                            _vm.iPriceSelect = itemIndex;
                        }
                        else
                        {
                            if (Check.IsChecked == true)
                            {
                                _vm.iPriceSelect = (_vm.iPriceSelect | itemIndex) & ~GuruListVM.MAX_ITEM_INDEX;
                            }
                            else
                            {
                                _vm.iPriceSelect = _vm.iPriceSelect & ~itemIndex;
                                if (_vm.iPriceSelect == 0)
                                {
                                    _vm.iPriceSelect = GuruListVM.MAX_ITEM_INDEX;
                                }
                            }
                        }
                        _vm.UpdateGuruList(false);
                    }
                    else
                    {
                        if (itemIndex == GuruListVM.MAX_ITEM_INDEX)
                        {
                            _vm.iPriceSelect = itemIndex;
                        }
                        else if (Check.IsChecked != true)
                        {
                            _vm.iPriceSelect = _vm.iPriceSelect & ~itemIndex;
                            if (_vm.iPriceSelect == 0)
                            {
                                _vm.iPriceSelect = GuruListVM.MAX_ITEM_INDEX;
                            }
                            _vm.UpdateGuruList(false);
                        }
                    }
                }
            }
            catch
            {

            }
        }
    }
}
