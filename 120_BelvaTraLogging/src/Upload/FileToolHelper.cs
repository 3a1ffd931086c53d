/*
 * File-system copy helpers that report a missing source with false and otherwise let I/O
 * exceptions propagate.
 */
using System;
using System.Collections.Generic;
using System.IO;


namespace BelvaTra.Logging.Upload
{
    class FileToolHelper
    {
        public static bool CopyFileToDir(string filePath, string dirPath)
        {
            if (!File.Exists(filePath))
                return false;

            if (!Directory.Exists(dirPath))
            {
                Directory.CreateDirectory(dirPath);
            }

            FileInfo oldfile = new FileInfo(filePath);
            FileInfo dir = new FileInfo(dirPath);
            // Joined with a backslash following Windows path rules; an existing file at the target
            // is overwritten.
            string newFileName = dir.FullName + "\\" + oldfile.Name;
            File.Copy(oldfile.FullName, newFileName, true);
            return true;
        }

        public static bool DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);
            if (!dir.Exists)
            {
                return false;
            }

            // Subdirectories are listed before the destination is created, so a destination placed
            // inside the source is not copied into itself at this level.
            DirectoryInfo[] dirs = dir.GetDirectories();
            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
            }

            FileInfo[] files = dir.GetFiles();
            foreach (FileInfo fi in files)
            {
                string temppath = System.IO.Path.Combine(destDirName, fi.Name);
                // Existing destination files are overwritten.
                fi.CopyTo(temppath, true);
            }

            // Without copySubDirs only the top-level files are copied.
            if (!copySubDirs)
                return true;

            foreach (DirectoryInfo subdir in dirs)
            {
                string temppath = System.IO.Path.Combine(destDirName, subdir.Name);
                DirectoryCopy(subdir.FullName, temppath, copySubDirs);
            }
            return true;
        }
    }
}
