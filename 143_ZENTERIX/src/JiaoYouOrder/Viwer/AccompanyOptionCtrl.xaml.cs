/*
 * Turns clicks in the accompanist filter panel into bitmask selections on the GuruListVM
 * singleton, which is also the DataContext, then rebuilds the list with updateGuruList(false).
 * Sort, skill and gender buttons are single choice: a click whose tag bits are not all selected
 * replaces the selection with that tag. Skill level and price buttons are multiple choice, with
 * MAX_ITEM_INDEX as the select-all state and an empty selection falling back to it. Sort and skill
 * changes also post a ReportEvent with the user, the local time and the button text.
 */
using System.Windows;
using System.Windows.Controls;
using Zenterix.JiaoYouOrder.UI;
using Zenterix.JiaoYouOrder.ViewModel;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdReport;
using MsgBus;

namespace Zenterix.JiaoYouOrder.Viwer
{
    public partial class AccompanyOptionCtrl : UserControl
    {
        /// <summary>
        /// Shared singleton, so filter state is shared with anything else holding
        /// GuruListVM.Instance().
        /// </summary>
        private GuruListVM _vm = null;

        public AccompanyOptionCtrl()
        {
            _vm = GuruListVM.Instance();
            this.DataContext = _vm;

            InitializeComponent();
        }

        private void SorterClicked(object sender, RoutedEventArgs e)
        {
            var btn = sender as AccompanyRadioItem;
            if (btn != null)
            {
                long itemTag = 0;
                // If Tag doesn't parse, itemTag stays 0. Any selection & 0 is 0, so the check
                // below is false and the click does nothing.
                long.TryParse(btn.Tag.ToString(), out itemTag);

                // True only when some bit of the tag is missing from the selection, so clicking
                // the option already chosen neither refreshes nor reports.
                if ((_vm.iSorterSelect & itemTag) != itemTag)
                {
                    // Both branches set the selection to exactly this tag, dropping any earlier
                    // choice.
                    if (itemTag == GuruListVM.MAX_ITEM_INDEX)
                    {
                        // 全选
                        _vm.iSorterSelect = itemTag;
                    }
                    else
                    {
                        _vm.iSorterSelect = itemTag;
                    }

                    _vm.updateGuruList(false);

                    // The key carries the user id, or unlogin when nobody is signed in, the local
                    // time as yyyy/MM/dd HH:mm:ss, and the button text.
                    CommImpl.Impl.PostMessage(new ReportEvent()
                    {
                        sEventKey = string.Format("Click/Peiwan/pc_DashenList/Select/Sort&uid={0}&time={1}&Sort={2}", 
                        CenterInfo.Instance().bLogined ? CenterInfo.Instance().UserId(false).lUid.ToString() : "unlogin" ,
                        System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") ,
                        btn.Text)
                    });
                }
            }
        }

        private void SkillClicked(object sender, RoutedEventArgs e)
        {
            var btn = sender as AccompanyRadioItem;
            if (btn != null)
            {
                long itemTag = 0;
                long.TryParse(btn.Tag.ToString(), out itemTag);

                if ((_vm.iSkillSelect & itemTag) != itemTag)
                {
                    if (itemTag == GuruListVM.MAX_ITEM_INDEX)
                    {
                        // 全选
                        _vm.iSkillSelect = itemTag;
                    }
                    else
                    {
                        _vm.iSkillSelect = itemTag;
                    }

                    _vm.updateGuruList(false);

                    // The button's DataContext identifies the skill. When it is a GuruSkillItem,
                    // its id goes to SelectSkill after the list refresh.
                    var iClickSkillId = btn.DataContext as GuruSkillItem;

                    if (iClickSkillId != null)
                    {
                        _vm.SelectSkill(iClickSkillId.iId);
                    }
                    
                    CommImpl.Impl.PostMessage(new ReportEvent()
                    {
                        sEventKey = string.Format("Click/Peiwan/pc_DashenList/Select/Skill&uid={0}&time={1}&Skill={2}", 
                        CenterInfo.Instance().bLogined ? CenterInfo.Instance().UserId(false).lUid.ToString() : "unlogin" ,
                        System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") ,
                        btn.Text)
                    });
                }
            }
        }



        private void SkillLevelClick(object sender, RoutedEventArgs e)
        {
            try
            {
                var btn = sender as AccompanyCheckItem;
                if (btn != null)
                {
                    long itemTag = 0;
                    long.TryParse(btn.Tag.ToString(), out itemTag);

                    // Tag not yet fully selected: the MAX_ITEM_INDEX tag resets to select-all; any
                    // other item is added or removed according to how IsChecked reads now.
                    if ((_vm.iSkillLevelSelect & itemTag) != itemTag)
                    {
                        if (itemTag == GuruListVM.MAX_ITEM_INDEX)
                        {
                            // 全选
                            _vm.iSkillLevelSelect = itemTag;
                        }
                        else
                        {
                            // Checking adds the tag and clears the select-all bits, so a
                            // select-all selection becomes just this item.
                            if (btn.IsChecked == true)
                            {
                                // 去掉全选
                                _vm.iSkillLevelSelect = (_vm.iSkillLevelSelect | itemTag) & ~GuruListVM.MAX_ITEM_INDEX;
                            }
                            else
                            {
                                // Removing the last item would leave 0, which is replaced by
                                // select-all; a selection holding only this tag becomes
                                // MAX_ITEM_INDEX.
                                _vm.iSkillLevelSelect = _vm.iSkillLevelSelect & ~itemTag;
                                if (_vm.iSkillLevelSelect == 0)
                                {
                                    _vm.iSkillLevelSelect = GuruListVM.MAX_ITEM_INDEX;
                                }
                            }
                        }
                        _vm.updateGuruList(false);
                    }
                    else
                    {
                        // Tag already selected: select-all is set again without a refresh. An item
                        // that now reads unchecked is removed, falling back to select-all at 0. An
                        // item still checked is left alone.
                        if (itemTag == GuruListVM.MAX_ITEM_INDEX)
                        {
                            // 全选
                            _vm.iSkillLevelSelect = itemTag;
                        }
                        else
                        {
                            if (btn.IsChecked != true)
                            {
                                _vm.iSkillLevelSelect = _vm.iSkillLevelSelect & ~itemTag;
                                if (_vm.iSkillLevelSelect == 0)
                                {
                                    _vm.iSkillLevelSelect = GuruListVM.MAX_ITEM_INDEX;
                                }
                                _vm.updateGuruList(false);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        private void GenderClicked(object sender, RoutedEventArgs e)
        {
            try
            {
                var btn = sender as AccompanyRadioItem;
                if (btn != null)
                {
                    long itemTag = 0;
                    long.TryParse(btn.Tag.ToString(), out itemTag);

                    // Same single-choice rule as sort and skill but with no report; the catch
                    // swallows failures such as a null Tag.
                    if ((_vm.iGenderItemSelect & itemTag) != itemTag)
                    {
                        if (itemTag == GuruListVM.MAX_ITEM_INDEX)
                        {
                            // 全选
                            _vm.iGenderItemSelect = itemTag;
                        }
                        else
                        {
                            _vm.iGenderItemSelect = itemTag;
                        }
                        _vm.updateGuruList(false);
                    }
                }
            }
            catch
            {
            }
        }

        private void PriceClicked(object sender, RoutedEventArgs e)
        {
            try
            {
                var btn = sender as AccompanyCheckItem;
                if (btn != null)
                {
                    long itemTag = 0;
                    long.TryParse(btn.Tag.ToString(), out itemTag);

                    // Same multiple-choice rules as SkillLevelClick, applied to iPriceSelect.
                    if ((_vm.iPriceSelect & itemTag) != itemTag)
                    {
                        if (itemTag == GuruListVM.MAX_ITEM_INDEX)
                        {
                            // 全选
                            _vm.iPriceSelect = itemTag;
                        }
                        else
                        {
                            if (btn.IsChecked == true)
                            {
                                // OR adds the price band, and masking with ~MAX_ITEM_INDEX drops
                                // select-all.
                                _vm.iPriceSelect = (_vm.iPriceSelect | itemTag) & ~GuruListVM.MAX_ITEM_INDEX;
                            }
                            else
                            {
                                _vm.iPriceSelect = _vm.iPriceSelect & ~itemTag;
                                if (_vm.iPriceSelect == 0)
                                {
                                    _vm.iPriceSelect = GuruListVM.MAX_ITEM_INDEX;
                                }
                            }
                        }
                        _vm.updateGuruList(false);
                    }
                    else
                    {
                        if (itemTag == GuruListVM.MAX_ITEM_INDEX)
                        {
                            // 全选
                            _vm.iPriceSelect = itemTag;
                        }
                        else
                        {
                            if (btn.IsChecked != true)
                            {
                                _vm.iPriceSelect = _vm.iPriceSelect & ~itemTag;
                                if (_vm.iPriceSelect == 0)
                                {
                                    _vm.iPriceSelect = GuruListVM.MAX_ITEM_INDEX;
                                }
                                _vm.updateGuruList(false);
                            }
                            
                        }
                    }
                }
            }
            catch
            {
            }
        }

        private void ToUpClicked(object sender, RoutedEventArgs e)
        {
            // The up button clears bShowDetailCheck and the down button below sets it.
            _vm.bShowDetailCheck = false;
        }

        private void ToDownCLicked(object sender, RoutedEventArgs e)
        {
            _vm.bShowDetailCheck = true;
        }

        private void SmallCheckItemBtnClick(object sender, RoutedEventArgs e)
        {
        }
    }
}
