using System.Windows.Media.Imaging;

namespace BelvaTra.UI.Converter.Interface
{
    /// <summary>
    /// Images and levels of nobles, fan badges and user levels; BelvaTra.NobleAgent supplies them.
    /// </summary>
    public abstract class NobleIconInterface
    {
        public abstract BitmapImage GetNobleBadges(int iNoble);

        public abstract BitmapImage GetFansBadges(int level, int sflag);

        public abstract BitmapImage GetUserLevelBadges(int level);

        public abstract int GetNobleLevel(int iNobleLevel, int iAttrType);
    }
}
