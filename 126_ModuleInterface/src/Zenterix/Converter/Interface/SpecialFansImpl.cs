using System.Collections.Generic;

namespace Zenterix.Converter.Interface
{
    /// <summary>
    /// The fans badge facts the fans pane (106) and the chat panes (085, 182) share: the custom
    /// badge logos the fans pane got from the server, and the width a badge plate is shown at.
    /// </summary>
    public static class SpecialFansImpl
    {
        // The plate widths of the badge images (044's BagdeIcon draws a custom badge on the same
        // plates): a normal badge is 58 wide, a super fans badge (flag 1 or 2) 72.
        private const int NormalBadgeWidth = 58;
        private const int SuperBadgeWidth = 72;

        private static Dictionary<long, string> _vCustomBadgeUrlPattern = new Dictionary<long, string>();

        // Badge id -> custom logo url; each reply replaces the whole list.
        public static void SetCustomBadgeUrlPatternList(Dictionary<long, string> vBadgeUrl)
        {
            _vCustomBadgeUrlPattern = vBadgeUrl ?? new Dictionary<long, string>();
        }

        // 0 when no badge is worn (no id or no level): the callers then keep their empty width.
        public static int GetBageShowWidth(long lBadgeId, int iBadgeLevel, int iSFFlag, int iBadgeType)
        {
            if (lBadgeId <= 0 || iBadgeLevel <= 0)
            {
                return 0;
            }
            return (iSFFlag == 1 || iSFFlag == 2) ? SuperBadgeWidth : NormalBadgeWidth;
        }
    }
}
