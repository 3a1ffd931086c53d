/*
 * Works out where a component's files live on disk and which version is installed there.
 * GetComponentDir joins the component root folder with ComponentName. GetVersionDir turns a
 * version string into a subfolder of that folder: an empty or null version gives an empty string,
 * and the literal "default" gives DefaultDir. IsVersionExist checks that both the component folder
 * and the version subfolder exist. GetDefaultVersion reads the file version of MainFileName inside
 * DefaultDir, and returns an empty string when the file is missing or reading fails.
 */
using System.Diagnostics;
using System.IO;
using BelvaTra.Update.Model;
using BelvaTra.Update.Utility;

namespace BelvaTra.Update.Component
{
    public class CommonComponent : IComponent
    {
        /* 启动组件时的默认路径 */
        public string DefaultDir { get; set; }
        public string ComponentName{ get; set; }
        public string MainFileName { get; set; }
        public bool hasUpdate { get; set; }

        public string GetComponentDir()
        {
            var updateDir = ComponentHelper.GetComponentRootDir();
            return Path.Join(updateDir, ComponentName);
        }

        public string GetVersionDir(string version)
        {
            var compVersion = ComponentVersion.From(version);
            if (!compVersion.IsValid)
            {
                return "";
            }

            if (compVersion.IsDefault)
            {
                return DefaultDir;
            }
            var componentDir = GetComponentDir();
            return Path.Join(componentDir, version);
        }

        public bool IsVersionExist(string version)
        {
            var componentDir = GetComponentDir();
            if (string.IsNullOrEmpty(componentDir))
            {
                return false;
            }

            if (!Directory.Exists(componentDir))
            {
                return false;
            }

            // Each version is stored as a subfolder named exactly after the version string.
            return Directory.Exists(Path.Join(componentDir, version));
        }

        public string GetDefaultVersion()
        {
            try
            {
                var mainFilePath = Path.Combine(DefaultDir, MainFileName);
                if (!File.Exists(mainFilePath))
                {
                    return "";
                }

                var info = FileVersionInfo.GetVersionInfo(mainFilePath);
                if (info != null)
                {
                    return $"{info.FileMajorPart}.{info.FileMinorPart}.{info.FileBuildPart}.{info.FilePrivatePart}";
                }

            }catch{ }

            return "";
        }
    }

    public class VideoPlayerComponent : CommonComponent
    {
        public VideoPlayerComponent()
        {
            ComponentName = "VideoPlayer";
            // The default player folder is a sibling named "player" of the client folder;
            // Path.Join keeps the ".." segment as written.
            DefaultDir = Path.Join(ComponentHelper.GetClientDir(), "../player");
        }
    }
}
