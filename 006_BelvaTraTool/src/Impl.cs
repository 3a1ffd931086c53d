/*
 * Turns launching a program at Windows sign-in on or off by creating or deleting a shell shortcut
 * in the current user's Startup folder, and reports whether that shortcut exists. Both methods
 * build the same shortcut path, so they agree only when given the same lnkName.
 */
using System;
using System.IO;

namespace BelvaTra.Tool
{
    public class Impl
    {
        //bStartUp true设置开机启动  false 取消开机启动
        public static bool SetStartUp(string exeDir, string exeName, string lnkName, bool bStartUp = true, string iconPath = "", string argusments = "", string Description = "示例直播PC客户端")
        {
            // ".lnk" is appended here, so lnkName is given without an extension.
            string sStartUpDir = Environment.GetFolderPath(Environment.SpecialFolder.Startup) + @"\" + lnkName + ".lnk";

            if (bStartUp)
            {
                try
                {
                    // Any old shortcut is deleted first, so the new one is rebuilt with the
                    // current settings.
                    if (File.Exists(sStartUpDir))
                        File.Delete(sStartUpDir);
                    string sExePath = Path.Combine(exeDir, exeName);
                    IWshRuntimeLibrary.IWshShell3 shell = new IWshRuntimeLibrary.WshShellClass();
                    IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(sStartUpDir);
                    shortcut.TargetPath = sExePath;
                    shortcut.WorkingDirectory = exeDir;
                    // 1 opens the program in a normal window.
                    shortcut.WindowStyle = 1;
                    shortcut.Description = Description;
                    shortcut.IconLocation = iconPath;
                    shortcut.Arguments = argusments;
                    shortcut.Save();
                    return true;
                }
                catch (Exception)
                {
                    // Any failure, COM or file system, gives false with no detail.
                    return false;
                }
            }
            else
            {
                // Here true means a shortcut was actually removed. A missing one falls through to
                // false, and this delete is outside any try block.
                if (File.Exists(sStartUpDir))
                {
                    File.Delete(sStartUpDir);
                    return true;
                }
            }

            return false;
        }

        public static bool IsStartUp(string lnkName)
        {
            string sStartUpDir = Environment.GetFolderPath(Environment.SpecialFolder.Startup) + @"\" + lnkName + ".lnk";
            return File.Exists(sStartUpDir);
        }
    }
}
