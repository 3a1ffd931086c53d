/*
 * Enumerates large compressed package kinds, numbered 1 to 3 between the start marker 0 and the
 * end marker 4.
 */
namespace Zenterix.PropModule.Model
{
    public class PackageType
    {
        /// <summary>
        /// 一些比较大的包(游戏特效, 不需要修改)
        /// </summary>
        public enum CompressPackageType
        {
            kComprePkgTypeStart,
            kDiyMountEffect,
            kWorldBanner,
            kTreasure,

            kComprePkgTypeEnd,
        }
    }
}
