/*
 * The crash reporter window. On load it packs the current day's application logs and the dump into
 * an archive and records the archive path in RepairMode. It then either waits for the user or, in
 * silent mode, uploads and closes. Sending first gets a feedback id from the server and then
 * uploads the archive, falling back to the raw dump when no usable archive exists. Each result is
 * a message string, empty on success, shown in a popup that a timer closes after three seconds.
 */
using System;
using System.Windows;
using System.IO;
using System.Windows.Forms;

using MinoVia;

namespace MinoVia
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            this.UseLayoutRounding = true;
            // The timer starts only when the popup opens. Its first tick closes the popup and
            // stops the timer, so each message shows for three seconds.
            ShowTipPopupTimer.Interval = TimeSpan.FromSeconds(3);
            ShowTipPopupTimer.Tick += ShowTipPopupTimer_Tick;
        }

        /// <summary>
        /// Field initializers run before the constructor body, so the timer already exists when the
        /// constructor configures it.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer ShowTipPopupTimer = new System.Windows.Threading.DispatcherTimer();
        private void ShowTipPopupTimer_Tick(object sender, EventArgs e)
        {
            TipPopup.IsOpen = false;
            ShowTipPopupTimer.Stop();
        }

        protected override void OnMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);

            // DragMove throws unless the left button is down, so the drag starts only on a press.
            if (e.ButtonState == System.Windows.Input.MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

        private void ImageButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void TryRepairButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                const string updateAppName = "ZenterixUpdater.exe";

                // Does nothing when the updater executable is missing from the process's current
                // working directory, which need not be the program's own folder.
                if (!File.Exists(Path.Combine(Environment.CurrentDirectory, updateAppName)))
                {
                    return;
                }

                // Starts the updater only when no process of that name is running, passing a fixed
                // version string, and then shuts this application down. If one is already running,
                // the click has no effect.
                if (System.Diagnostics.Process.GetProcessesByName(System.IO.Path.GetFileNameWithoutExtension(updateAppName)).Length == 0)
                {
                    String pname = "ZenterixUpdater.exe";
                    String sParam = "1.0.0.0";
                    System.Diagnostics.Process.Start(pname, sParam);
                    System.Windows.Application.Current.Shutdown();
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debugger.Log(3, null, string.Format("[MinoVia] TryRepairButton_Click {0}", ex.Message));
            }
        }



        private void SendDmpFileButton_Click(object sender, RoutedEventArgs e)
        {
            // The button is disabled before the send, which runs synchronously on the UI thread.
            // It stays disabled after success and is re-enabled only when an error message comes
            // back.
            SendDmpBtn.IsEnabled = false;
            try
            { 
                String sMsg = SendDmpByEmail();
                // An empty string from SendDmpByEmail means success. Any other text is an error
                // message shown as it is.
                if (sMsg.Length == 0 )
                {
                    SendDmpBtn.Content = "已发送崩溃文件";
                    PopupTipLabel.Content = "感谢虎牙的亲，崩溃文件已发送！";
                }
                else
                {
                    SendDmpBtn.IsEnabled = true;
                    PopupTipLabel.Content = sMsg;
                }

                TipPopup.IsOpen = true;
                ShowTipPopupTimer.Start();
            }
            catch(Exception ex)
            {
                System.Diagnostics.Debugger.Log(3, null, string.Format("[MinoVia] SendDmpFileButton_Click {0}", ex.Message));
            }
        }

        private void CreateZip()
        {
            try
            {
                String sSOurcePath = RepairMode.Instance().DmpFileName;
                FileInfo sDmpFile = new FileInfo(RepairMode.Instance().DmpFileName);
                // The staging folder sits next to the dump, with a fixed prefix and a
                // yyyyMMddHHmmss timestamp, so runs in different seconds get different folders.
                String sDeskPath = sDmpFile.Directory.FullName + "\\huyapclog" + DateTime.Now.ToString("yyyyMMddHHmmss");
                // The archive path is the dump path with its extension text removed, plus .zip.
                // For example, C:\d\app.dmp gives C:\d\app.zip.
                String sZipFile = sSOurcePath.Replace(sDmpFile.Extension, "") + ".zip";
                // The && chain stops at the first false. If today's log folder (named yyyy_MM_dd
                // under the roaming application-data folder) is missing, the dump is not copied
                // and nothing is compressed. ZipFileName then ends up empty and sending uses the
                // raw dump.
                bool bRet = FileToolHelper.DirectoryCopy(Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\ZenterixPc\log\" + DateTime.Now.ToString(@"yyyy_MM_dd"), sDeskPath, true)
                    && FileToolHelper.CopyFileToDir(sSOurcePath, sDeskPath)
                    && FileToolHelper.Compress(sZipFile, sDeskPath);
                if (bRet)
                {
                    RepairMode.Instance().ZipFileName = sZipFile;
                    // The staging folder is deleted after ZipFileName is set. An exception from
                    // the deletion reaches the catch below, which resets ZipFileName to empty.
                    FileToolHelper.DeleteDir(sDeskPath);
                }
                else
                {
                    RepairMode.Instance().ZipFileName = "";
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debugger.Log(3, null, string.Format("[MinoVia] CreateZip {0}", ex.Message));
                RepairMode.Instance().ZipFileName = "";
            }
       }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // The archive is built before any send, so ZipFileName is ready when
                // SendDmpByEmail reads it.
                CreateZip();
            }
            catch( Exception ex )
            {
                System.Diagnostics.Debugger.Log(3, null, string.Format("[MinoVia] Window_Loaded create zip {0}", ex));
            }

            // When no dump path is given on the command line, the send button is hidden.
            if ( RepairMode.Instance().DmpFileName.Length == 0 )
            {
                SendDmpBtn.Visibility = System.Windows.Visibility.Collapsed;
            }

            // Any ShowWnd value other than "1" (the default) means silent mode. The window hides,
            // uploads once without showing the result, and closes.
            if ( !( RepairMode.Instance().ShowWnd.Equals("1") ) )
            { 
                Hide();
                SendDmpByEmail();
                Close();
            }
        }

        private bool IsAvailableZip(string zipFile )
        {
            if ( zipFile.Length == 0 )
            {
                return false;
            }

            if (!System.IO.File.Exists(zipFile))
            {
                return false;
            }

            FileInfo info = new FileInfo(zipFile);

            // Files of 23 bytes or fewer count as unusable, so a 23-byte file fails and a 24-byte
            // one passes. An empty path fails before any file check.
            return info.Length > 23;
        }

        private String SendDmpByEmail()
        {
            String sDmpFileName = RepairMode.Instance().DmpFileName;
            String sZipFileName = RepairMode.Instance().ZipFileName;

            try
            {
                // A dump path that does not exist as given is retried under the TEMP folder.
                // Path.Combine returns an absolute second argument unchanged, so an absolute path
                // that failed fails again.
                if (!System.IO.File.Exists(sDmpFileName))
                {
                    sDmpFileName = Path.Combine(System.Environment.GetEnvironmentVariable("Temp"), RepairMode.Instance().DmpFileName);
                }

                if (!System.IO.File.Exists(sDmpFileName))
                {
                   return "崩溃文件路径错误！";
                }

                System.Diagnostics.Debugger.Log(3, null, string.Format("[MinoVia] SendDmpByEmail {0} ....", sDmpFileName));

                if (System.IO.File.Exists(sDmpFileName))
                {
                    String sUid = RepairMode.Instance().sUid;
                    String sVersion = RepairMode.Instance().AppVersion;

                    // get feedback id
                    String sFbid = UploadDmp.GetFeedBackId( sUid, sVersion );
                    if (sFbid.Length == 0 )
                    {
                        return "抱歉，邮件发送失败,请联系官方客服！";
                    }

                    // The archive is used when it passes IsAvailableZip; otherwise the bare dump
                    // is uploaded. A failed archive upload is not retried with the dump.
                    if (IsAvailableZip(sZipFileName))
                    {
                        System.Diagnostics.Debugger.Log(3, null, string.Format("[MinoVia] SendDmpByEmail zip {0} ....", sZipFileName));
                        // use zip file fist;
                        if (!UploadDmp.uploadFile(sZipFileName, sFbid ))
                        {
                            return "抱歉，邮件发送失败,请联系官方客服！";
                        }
                    }
                    else
                    {
                        if (!UploadDmp.uploadFile(sDmpFileName, sFbid ))
                        {
                            return "抱歉，邮件发送失败,请联系官方客服！";
                        }
                    }
                }
                else
                {
                    return "抱歉，未能找到崩溃文件!";
                }

                System.Diagnostics.Debugger.Log(3, null, string.Format("[MinoVia] SendDmpByEmail OK"));
                return "";
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debugger.Log(3, null,string.Format("[MinoVia] SendDmpByEmail {0}", ex.Message));
            }

            System.Diagnostics.Debugger.Log(3, null, string.Format("[MinoVia] SendDmpByEmail failed"));
            // This point is reached only after an exception. It returns the same generic failure
            // text as the upload failures above.
            return "抱歉，邮件发送失败,请联系官方客服！";
        }
    }
}
