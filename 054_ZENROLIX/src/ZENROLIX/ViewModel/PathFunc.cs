using System;
using System.IO;

namespace ZENROLIX.ViewModel
{
    /// <summary>
    /// Where the IM keeps a user's local data (the message database and the order caches).
    /// </summary>
    public static class PathFunc
    {
        public static string GetUserZenterixPcIMPath(long uid)
        {
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ZenterixPC", uid.ToString(), "IM");
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static bool MoveFile(string src, string dst)
        {
            try
            {
                File.Move(src, dst, true);
                return true;
            }
            catch (Exception ex)
            {
                LogHelper.LogError($"MoveFile {src} -> {dst}: {ex.Message}");
                return false;
            }
        }
    }
}
