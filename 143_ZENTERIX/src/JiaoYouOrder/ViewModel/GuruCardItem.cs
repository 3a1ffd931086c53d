/*
 * View-model card that pairs a MasterListItem from the aliased order assembly with its position in
 * the list.
 */
extern alias order;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using Zenterix.JiaoYouOrder.ViewModel;
using MasterListItem = order::ZENTERIX.MasterListItem;

namespace Zenterix.JiaoYouOrder.ViewModel
{
    public class GuruCardItem : ViewModelBase {
        public MasterListItem data { get; set; }
        public int iIndex { get; set; }
    }
}
