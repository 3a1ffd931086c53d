/*
 * Pairs a StatItem with a count that starts at 30; both default to non-null values.
 */
using Zenterix.JiaoyouPage.Model;
using BelvaTra.UI;

namespace Zenterix.JiaoyouPage.ViewModel
{
    public class MicEffectInfo
    {
        public int iTimeNum { get; set; } = 30;
        public StatItem mStatItem { get; set; } = new StatItem();
    }
}
