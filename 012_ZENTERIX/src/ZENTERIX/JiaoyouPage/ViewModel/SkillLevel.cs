/*
 * Exposes one text value whose setter assigns through the base class's Set helper; the backing
 * field defaults to an empty string, not null.
 */
using Zenterix.JiaoyouPage.Model;
using BelvaTra.UI;

namespace Zenterix.JiaoyouPage.ViewModel
{
    public class SkillLevel : BelvaTra.UI.ViewModelBase
    {
        private string _sText = "";
        public string sText
        {
            get
            {
                return _sText;
            }
            set
            {
                Set<string>(ref _sText, nameof(sText), value);
            }
        }
    }
}
