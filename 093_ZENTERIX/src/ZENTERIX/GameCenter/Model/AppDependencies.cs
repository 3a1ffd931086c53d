/*
 * Describes an app's engine dependency: a version string and its component list, with UpgradeType
 * derived from the version.
 */
using System.Collections.Generic;

namespace Zenterix.GameCenter.Model
{
    public class AppDependencies
    {
        public AppEngineUpgradeType UpgradeType
        {
            get
            {
                // Only a non-empty version other than "0" gives Have; null, "" and the default "0"
                // all give None, so a new instance reports no upgrade.
                if (!string.IsNullOrEmpty(Version))
                {
                    if (Version != "0")
                    {
                        return AppEngineUpgradeType.Have;
                    }
                }

                return AppEngineUpgradeType.None;
            }
        }

        public string Version { get; set; } = "0";

        public List<AppDependComponent> Components { get; set; } = new List<AppDependComponent>();
    }
}
