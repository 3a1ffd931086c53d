/*
 * Code-behind for the updater window: it connects an UpdateVM's UpdateFlow to the visuals and
 * starts the update as soon as the window has loaded. The expected order is Init, which creates
 * the view model and hooks the callbacks, and then ShowWindow, which waits for ImageHelper to load
 * every bitmap before showing the window. The Loaded handler then applies the images and starts
 * UpdateVM.StartUpdate on a thread-pool thread. Progress and failure callbacks arrive on that
 * worker thread, so every handler that touches controls queues its work through
 * Dispatcher.BeginInvoke and swallows exceptions there.
 */
using Zenterix.UpdatePlugin.ViewModel;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using static Zenterix.UpdatePlugin.Impl;

namespace Zenterix.UpdatePlugin
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// 下载的时候那条消息，比如:下载的URL
        /// </summary>
        public string sUpdateBaseInfo { set; get; } = "";
        /// <summary>
        /// 源版本号
        /// </summary>
        public string sSrcVersion { set; get; } = "";

        /// <summary>
        /// 界面的viewmodel， 界面上显示的内容都和其相关
        /// </summary>
        UpdateVM _updateVm;

        public MainWindow()
        { 
            InitializeComponent();
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        internal void Init(Dictionary<ParaEnum, string> paraDict)
        {
            // The view model builds the UpdateFlow from the same dictionary. The callbacks below
            // must be attached before StartUpdate runs, because the flow invokes them only when
            // they are non-null and any earlier progress is dropped.
            _updateVm = new UpdateVM(paraDict);

            //界面的train交互绑定
            _updateVm._upFlow.DownloadProgressChangedAct = _downloadProgressChangedEvent;
            _updateVm._upFlow.UncompressProgressChangedAct = _uncompressProgressChangedEvent;

            //更新失败的事件绑定
            _updateVm._upFlow.UpdateFailedEventHandler += _onUpdateFailedEvent;

            DataContext = _updateVm;
        }

        //更新失败
        private void _onUpdateFailedEvent(UpdateFlow.ErrorType t, string errorMsg)
        {
            // Raised on the update worker thread, and controls may only be touched on the UI
            // thread, so the text is queued there. The message comes from UpdateFlow's
            // error-to-text mapping.
            Dispatcher?.BeginInvoke(new Action(() =>
            {
                //显示消息
                try
                {
                    FailedReasonLabel.Content = errorMsg;
                }
                catch (Exception)
                {
                }
            }));
        }
        
        //窗口加载完成事件
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                _replaceResource();
                // Without Init there is no view model, so only the images are applied and nothing
                // is started.
                if (_updateVm != null)
                {
                    // Reuses the start handler with null arguments; it ignores both.
                    _onStartUpdateBtnClick(null, null);
                }
            }
            catch (Exception)
            {
            }
        }


        private void _replaceResource()
        {
            // Queued rather than run inline. The bitmaps are already loaded because ShowWindow
            // awaited ImageHelper.Init before Show. An unknown id yields null and leaves that
            // visual blank.
            Dispatcher?.BeginInvoke(new Action(() =>
            {
                BK_Image.ImageSource = ImageHelper.Instance.QueryImage("ResUpdateBk");
                UpdateBtn.NormalImage = ImageHelper.Instance.QueryImage("Res_UpdateBtnNormal");
                UpdateBtn.HoverImage = ImageHelper.Instance.QueryImage("Res_UpdateBtnHover");
                UpdateBtn.PushedImage = ImageHelper.Instance.QueryImage("Res_UpdateBtnPushed");
                // There are no separate disabled-state images, so each button shows its normal
                // image when disabled.
                UpdateBtn.DisabledImage = ImageHelper.Instance.QueryImage("Res_UpdateBtnNormal");

                RetryBtn.NormalImage = ImageHelper.Instance.QueryImage("Res_RetryBtnNor");
                RetryBtn.HoverImage = ImageHelper.Instance.QueryImage("Res_RetryBtnHover");
                RetryBtn.PushedImage = ImageHelper.Instance.QueryImage("Res_RetryBtnpushed");
                RetryBtn.DisabledImage = ImageHelper.Instance.QueryImage("Res_RetryBtnNor");

                CloseBtn.NormalImage = ImageHelper.Instance.QueryImage("Res_CloseBtn");
                CloseBtn.HoverImage = ImageHelper.Instance.QueryImage("Res_CloseBtnHover");
                CloseBtn.PushedImage = ImageHelper.Instance.QueryImage("Res_CloseBtnPushed");
                CloseBtn.DisabledImage = ImageHelper.Instance.QueryImage("Res_CloseBtn");

                NewVersionImg.Source = ImageHelper.Instance.QueryImage("ResNewVersionIcon");
                UFImg.Source = ImageHelper.Instance.QueryImage("ResUpdateFinishedIcon");

                IKnowBtn.NormalImage = ImageHelper.Instance.QueryImage("ResIKnowBtnNormal");
                IKnowBtn.HoverImage =  ImageHelper.Instance.QueryImage("ResIKnowBtnHover");
                IKnowBtn.PushedImage = ImageHelper.Instance.QueryImage("ResIKnowBtnPushed");
                IKnowBtn.NormalImage =  ImageHelper.Instance.QueryImage("ResIKnowBtnNormal");
            }));
        }

        //解压
        private void _uncompressProgressChangedEvent(double percentdown)
        {
            SetUIUnCompressProgress(percentdown);
        }

        //下载
        private void _downloadProgressChangedEvent(long cur, long max)
        {
            SetUIProgress(cur, max);
        }

        //开始启动
        private void _onStartUpdateBtnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // UpdateVM.StartUpdate runs on a thread-pool thread so the UI thread stays
                // responsive. The task is not awaited, so this catch sees only errors raised while
                // starting it.
                Task.Factory.StartNew(()=>
                {
                    _updateVm.StartUpdate();
                });
            }
            catch (Exception)
            {
            }
        }

        //更新下载进度
        private void SetUIProgress(long curBytes, long totalBytes)
        {
            Dispatcher?.BeginInvoke(new Action(() =>
            {
                try
                {
                    //更新界面
                    this.UpdateProgress.Maximum = totalBytes;
                    this.UpdateProgress.Value = curBytes;
                    // Example: 512 of 2048 bytes gives 25, shown as 25%; F0 rounds to a whole
                    // percent. Because the division is done in double, a zero total yields NaN or
                    // infinity instead of an exception.
                    double done = (double)curBytes / totalBytes * 100;
                    UpdateTips.Content = $"正在下载最新版本 {done:F0}%";
                }
                catch (Exception)
                {
                }
            }));
        }

        //解压渲染
        private void SetUIUnCompressProgress(double done)
        {
            Dispatcher?.BeginInvoke(new Action(() =>
            {
                try
                {
                    //更新界面
                    this.UpdateProgress.Value = done;
                    this.UpdateProgress.Maximum = 100;
                    // Values of 0.1 or less show the starting text; larger values are printed
                    // unformatted. Maximum is reset to 100 because the download step left it at
                    // the byte total.
                    UpdateTips.Content = done > 0.1 ? $"已解压 {done}%" : "开始解压文件...";
                }
                catch (Exception)
                {
                }
            }));
        }

        //窗口拖拽
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // DragMove throws unless the left button is down, hence the state check.
            if (e.ButtonState == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (_updateVm != null)
                {
                    // Only the download step asks for confirmation, and Cancel keeps the window
                    // open. Close raises Closed, which Impl handles by exiting the process.
                    if (_updateVm.curStep == UpdateVM.UpdateStep.UPDATE_STEP_DOWNLOAD)
                    {
                        if (MessageBox.Show("当前正在更新客户端，确定需要中断？", "更新提示", MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
                        {
                            return;
                        }
                    }
                }
                this.Close();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Declared async void so the caller is not blocked. Show runs only after every image has
        /// loaded, so the Loaded handler finds them ready.
        /// </summary>
        internal async void ShowWindow()
        {
            await ImageHelper.Instance.Init();
            this.Show();
        }
    }
}
