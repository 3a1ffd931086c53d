/*
 * Provides directory lookups and a dotted version comparison that the steps use to decide whether
 * one version is older or newer than another.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace BelvaTra.Update.Utility
{
    public class ComponentHelper
    {
        /// <summary>
        /// 获取客户端目录
        /// </summary>
        /// <returns></returns>
        public static string GetClientDir()
        {
            var processModule = Process.GetCurrentProcess().MainModule;
            return processModule == null ? "" : Path.GetDirectoryName(processModule.FileName);
        }
        /// <summary>
        /// 比较组件版本号
        /// </summary>
        /// <param name="version1"></param>
        /// <param name="version2"></param>
        /// <returns></returns>
        public static int CompareVersion(string version1, string version2)
        {
            var isVersion1Invalid = string.IsNullOrEmpty(version1);
            var isVersion2Invalid = string.IsNullOrEmpty(version2);

            if (isVersion1Invalid || isVersion2Invalid)
            {
                // Empty strings sort first. Both empty gives 0, only version1 empty gives -1 - 1 =
                // -2, and only version2 empty gives 1 - (-1) = 2.
                return (isVersion1Invalid ? -1 : 1) - (isVersion2Invalid ? -1 : 1);
            }

            var version1Parts = version1.Split('.');
            var version2Parts = version2.Split('.');

            var minVersionLength = Math.Min(version1Parts.Length, version2Parts.Length);

            for (var i = 0; i < minVersionLength; i++)
            {
                var v1 = 0;
                // Parts that fail to parse count as 0, so 1.a and 1.0 compare equal at that
                // position.
                int.TryParse(version1Parts[i], out v1);

                var v2 = 0;
                int.TryParse(version2Parts[i], out v2);

                if (v1 != v2)
                {
                    return v1 > v2 ? 1 : -1;
                }
            }

            // When all shared parts match, the version with more parts is greater by the
            // difference in part count; for example, 1.2 against 1.2.0 gives 2 - 3 = -1. The steps
            // use only the sign.
            return version1Parts.Length - version2Parts.Length;
        }

        /// <summary>
        /// 获取更新根目录
        /// </summary>
        /// <returns></returns>
        public static string GetComponentRootDir()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        }
    }
}
