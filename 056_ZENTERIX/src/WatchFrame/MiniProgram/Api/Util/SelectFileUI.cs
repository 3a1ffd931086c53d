/*
 * Wraps an open-file dialog with a configurable title and filter, and remembers the chosen path
 * for a later existence check.
 */
using System.IO;
using System.Windows;
using Microsoft.Win32;

namespace Zenterix.WatchFrame.MiniProgram.Api.Util
{
    class SelectFileUI
    {
        public string Title { get; set; } = "请选择文件";
        public string Filter { get; set; } = "所有文件(*.*)|*.*";
        public string FileSelected { get; set; }

        public bool ChooseFile(Window parentWindow)
        {
            // Several files may be picked, but FileSelected keeps only the first of FileNames.
            var ofd = new OpenFileDialog
                {
                    Multiselect = true,
                    Title = Title,
                    Filter = Filter
                };

            // ShowDialog returns a nullable bool. Cancelling or closing the dialog yields false or
            // null and leaves FileSelected unchanged.
            if (ofd.ShowDialog(parentWindow) != true)
            {
                return false;
            }

            var fileList = ofd.FileNames;
            //返回文件的完整路径    
            if (fileList.Length == 0)
            {
                return false;
            }

            FileSelected = fileList[0];
            return true;
        }

        public bool FileExist()
        {
            // Returns false when no file has been chosen, since File.Exists returns false for a
            // null path.
            return File.Exists(FileSelected);
        }
    }
}
