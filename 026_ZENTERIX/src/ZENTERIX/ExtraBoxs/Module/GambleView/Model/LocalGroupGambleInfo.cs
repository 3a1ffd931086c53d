/*
 * Wraps one gamble; SilverGamble does not notify when it is reassigned.
 */
using BelvaTra.UI;

namespace Zenterix.ExtraBoxs.Module.GambleView.Model
{
    public class LocalGroupGambleInfo : ViewModelBase
    {
        public LocalGambleInfo SilverGamble { get; set; }
    }
}
