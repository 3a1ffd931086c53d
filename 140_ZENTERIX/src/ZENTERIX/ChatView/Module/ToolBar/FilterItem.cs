/*
 * A single bindable keyword-filter entry whose sItem setter goes through ViewModelBase.Set with
 * its property name.
 */
using BelvaTra.UI;

namespace Zenterix.ChatView.Module.ToolBar
{
    public class FilterItem : ViewModelBase
    {
        private string _sItem = "";

        /// <summary>
        /// 关键字过滤中的过滤关键词
        /// </summary>
        public string sItem { get => _sItem; set => Set(nameof(sItem), ref _sItem, value); }
    }
}
