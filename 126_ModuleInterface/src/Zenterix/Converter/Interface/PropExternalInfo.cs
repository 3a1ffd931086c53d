using System.Collections.Generic;

namespace Zenterix.Converter.Interface
{
    /// <summary>
    /// The PC-only fields of the prop list, by prop id; dictAllTypePropertyPackageMd5 is keyed by package
    /// type (1 big gift, 2 god big gift, 3 banner, 4 god banner, 5 treasure box).
    /// </summary>
    public class PropExternalInfo
    {
        public Dictionary<int, Dictionary<int, string>> dictAllTypePropertyPackageMd5 { get; set; } = new Dictionary<int, Dictionary<int, string>>();
        public Dictionary<int, int> dictTreasureBoxPropertyLevel { get; set; } = new Dictionary<int, int>();
        public Dictionary<int, string> dictPropertyBannerPatternText { get; set; } = new Dictionary<int, string>();
        public Dictionary<int, int> dictUpdatePropertyIds { get; set; } = new Dictionary<int, int>();
    }
}
