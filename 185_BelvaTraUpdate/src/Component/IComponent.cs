/*
 * Describes a component by its default install folder and its main file, plus the queries an
 * updater needs to find version folders and read the installed version.
 */
namespace BelvaTra.Update.Component
{
    public interface IComponent
    {
        string DefaultDir { get; set; }
        string ComponentName { get; set; }
        string MainFileName { get; set; }
        bool hasUpdate { get; set; }

        bool IsVersionExist(string version);
        string GetVersionDir(string version);
        string GetDefaultVersion();
    }
}
