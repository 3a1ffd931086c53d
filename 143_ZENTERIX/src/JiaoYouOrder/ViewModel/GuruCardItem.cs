using Zenterix.JiaoYouOrder.Data;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using Zenterix.JiaoYouOrder.ViewModel;
using Zenterix.JiaoYouOrder.Convert;
using Zenterix.JiaoYouOrder.Http;
using Zenterix.User;
using Zenterix.JiaoYouOrder.Util;

namespace Zenterix.JiaoYouOrder.ViewModel
{
    /// <summary>
    /// A companion card: the list data plus its position in the list.
    /// </summary>
    public class GuruCardItem : ViewModelBase {
        public ZENTERIX.MasterListItem data { get; set; }
        public int iIndex { get; set; }
    }
}
