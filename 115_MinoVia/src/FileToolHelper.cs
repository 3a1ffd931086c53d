/*
 * Gathers files into one folder and packs that folder into a 7-Zip archive with the SevenZip
 * library. A missing copy source is reported by returning false. Other I/O errors from copying and
 * deleting propagate to the caller. Compression errors are caught, logged to an attached debugger
 * and turned into false.
 */
using System;
using System.Collections.Generic;
using System.IO;

using SevenZip;

namespace MinoVia
{
    public class FileToolHelper
    {
        public static bool CopyFileToDir(string filePath, string dirPath)
        {
            // Returns false without touching the destination when the source file is absent. The
            // destination folder is created only when needed.
            if (!System.IO.File.Exists(filePath))
            {
                return false;
            }

            if (!System.IO.Directory.Exists(dirPath))
            {
                System.IO.Directory.CreateDirectory(dirPath);
            }

            FileInfo srcInfo = new FileInfo(filePath);
            DirectoryInfo dstInfo = new DirectoryInfo(dirPath);
            // The copy keeps the source file name and overwrites any existing file. For example,
            // C:\a\x.dmp copied into D:\tmp gives D:\tmp\x.dmp.
            String dstFile = dstInfo.FullName + @"\" +  srcInfo.Name;
            System.IO.File.Copy(srcInfo.FullName, dstFile, true);
            return true;
        }

        public static bool DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            // Get the subdirectories for the specified directory.
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);

            if (!dir.Exists)
            {
                return false;
            }

            // Subdirectories are listed before the destination is created. A new destination
            // folder inside the source is therefore not copied into itself.
            DirectoryInfo[] dirs = dir.GetDirectories();

            // If the destination directory doesn't exist, create it.
            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
            }

            // Get the files in the directory and copy them to the new location.
            FileInfo[] files = dir.GetFiles();
            foreach (FileInfo file in files)
            {
                string temppath = Path.Combine(destDirName, file.Name);
                file.CopyTo(temppath, true);
            }

            // If copying subdirectories, copy them and their contents to new location.
            if (copySubDirs)
            {
                foreach (DirectoryInfo subdir in dirs)
                {
                    string temppath = Path.Combine(destDirName, subdir.Name);
                    // Recursion passes copySubDirs down, so the whole tree is copied. Existing
                    // files at every level are overwritten.
                    DirectoryCopy(subdir.FullName, temppath, copySubDirs);
                }
            }

            return true;
        }

        public static bool DeleteDir(string dirPath)
        {
            // Deletes the folder and everything in it. A missing folder or a locked file raises an
            // exception that is not caught here, so true means the deletion finished.
            System.IO.Directory.Delete(dirPath, true);
            return true;
        }

        public static bool Compress(string zipFile, string dirPath)
        {
            try
            {
                //加载压缩类库
                SevenZipCompressor tmpSevenZipCompressor = new SevenZipCompressor();

                //设置压缩格式为7-Zip
                tmpSevenZipCompressor.ArchiveFormat = OutArchiveFormat.SevenZip;

                //设置压缩方法为LZMA
                tmpSevenZipCompressor.CompressionMethod = CompressionMethod.Lzma;

                //设置为新建压缩文件
                tmpSevenZipCompressor.CompressionMode = CompressionMode.Create;

                //设置加密算法为AES
                tmpSevenZipCompressor.ZipEncryptionMethod = ZipEncryptionMethod.Aes256;

                // Packs the folder's contents into zipFile. The format set above is 7-Zip with
                // LZMA, whatever extension the target name carries.
                tmpSevenZipCompressor.CompressDirectory(dirPath, zipFile);

                return true;
            }
            catch(Exception ex)
            {
                System.Diagnostics.Debugger.Log(3, null, string.Format("[MinoVia] Compress error {0}", ex.Message));
            }

            return false;
        }
    }
}
