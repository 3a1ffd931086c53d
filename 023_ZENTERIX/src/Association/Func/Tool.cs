/*
 * Provides two file helpers for picking an avatar image. One shows an open-file dialog limited to
 * PNG or JPG and returns the chosen path; the other reads a file's length. Both log exceptions and
 * return an empty result instead of throwing.
 */
using BelvaTra.UI;
using System;
using System.Windows.Forms;

namespace Zenterix.Association.Func
{
    public class Tool
    {
        public static string SelectedPhotoImage(out string fileName)
        {
            fileName = "";
            try
            {
                OpenFileDialog open = new OpenFileDialog();
                open.Title = "选择头像";
                open.Filter = "png文件|*.png|jpg文件|*.jpg";
                open.FileName = string.Empty;
                open.FilterIndex = 1;
                open.RestoreDirectory = true;
                if (open.ShowDialog() == DialogResult.Cancel)
                {
                    return "";
                }
                string file = open.FileName;
                // SafeFileName holds the name without its folder, while file keeps the full path
                // that is returned.
                fileName = open.SafeFileName;
                return file;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message, 2);
            }
            return "";
        }

        public static long GetFileSize(string path)
        {
            try
            {
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(path);
                // A missing file makes Length throw; the exception is logged and 0 is returned,
                // the same result as for an empty file.
                return fileInfo.Length;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message, 2);
            }
            return 0;
        }
    }
}
