/*
 * Holds one piece of update notice text in a field that starts empty and is assigned through the
 * base class Set helper.
 */
using BelvaTra;
using BelvaTra.UI;
using System.Diagnostics;
using BelvaTra.Report;
using Process = System.Diagnostics.Process;

namespace Zenterix.Update.ViewModel
{
    /// <summary>
    /// 通知更新提示的实体
    /// </summary>
    public class TextInfo : ViewModelBase
    {
        public string UpdateText
        {
            get => _updateText;
            set => Set(() => UpdateText, ref _updateText, value);
        }
        private string _updateText = "";
    }

}
