/*
 * Assembles the full update chain for one component: take a cross-process lock, load and repair
 * the stored record, enforce the update interval, ask the caller for the newest version, stop if
 * it is not newer, download and unpack it, then record it. The constructor fixes the order of the
 * steps. Component and Settings are assigned after construction, for example by an object
 * initializer, and they only enter the shared context when StartExecuteTask runs.
 */
using BelvaTra.Update.Setting;
using BelvaTra.Update.Task.Step;
using System;
using BelvaTra.Update.Component;
using BelvaTra.Update.Model;
using Logging = BelvaTra.Log.Logging;

namespace BelvaTra.Update.Task
{
    public class ComponentUpdateTask : StepGroupTask
    {
        //配置信息
        public IComponent Component
        {
            get;
            set;
        }

        //配置信息
        public IUpdateSettings Settings
        {
            get;
            set;
        }

        public Action<string, Action<string, string, string>> actReqNewVersion
        {
            set;
            get;
        }

        RequestUpdateVersion reqUpdateVersionTask
        {
            get;
            set;
        }

        /// <summary>
        /// The request action is stored before the chain is built because CreateAllTask copies it
        /// into the RequestUpdateVersion step. Reassigning actReqNewVersion afterwards does not
        /// reach that step.
        /// </summary>
        public ComponentUpdateTask(Action<string, Action<string, string, string>> actNewVersionReq)
        {
            actReqNewVersion = actNewVersionReq;

            CreateAllTask();
        }

        /// <summary>
        ///Task任务
        /// </summary>
        public void CreateAllTask()
        {
            // 创建单例事件
            ChainTaskStep(new CreateSingletonEventTask());

            // 加载配置
            ChainTaskStep(new LoadComponentConfig());

            // 检查频率
            ChainTaskStep(new CheckCanUpload());

            // 请求更新
            reqUpdateVersionTask = new RequestUpdateVersion();
            reqUpdateVersionTask.actReqLatestVersion = actReqNewVersion;
            ChainTaskStep(reqUpdateVersionTask);

            // 检查是否需要更新
            ChainTaskStep(new CheckNeedUpdate());

            // 在本地创建新的版本
            ChainTaskStep(new CreateNewVersion());

            // 更新配置
            ChainTaskStep(new UpdateConfig());
        }

        public override void StartExecuteTask()
        {
            // When Settings or Component is missing, the task logs and returns without running any
            // step, so GetError stays null instead of reporting a failure.
            if (IsPropertyValid())
            {
                PutContent(Component);
                PutContent(Settings);
                base.StartExecuteTask();
            }
        }

        /// <summary>
        /// 属性检查
        /// </summary>
        /// <returns></returns>
        bool IsPropertyValid()
        {
            //检查属性是否为Null
            if (Settings == null)
            {
                Logging.Impl.Error("Invalid Update Settings! Quit Update Now!");
                return false;
            }
            if (Component == null)
            {
                Logging.Impl.Error("Invalid Component to Update! Quit Update Now!");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Passed as the extra detail of raised errors to say which stage failed. CreateNewVersion
        /// narrows its own stage to the download or unzip values.
        /// </summary>
        public enum UpdateErrorType
        {
            NoError = 0,  //Task无错误
            SingletonError,  //单例错误
            LoadConfigError,  //加载配置错误
            CheckCanUpdateError,  //更新检查失败
            RequestVersionError,  //请求版本失败
            CheckNeedUpdateError,  //检查是否需要更新
            CreateVersionError,  //在本地创建新的版本
            UpdateConfigError,  //更新配置失败
            DownloadPackageError,  //下载旧版本失败
            UnzipPackageError,  //解压旧版本压缩包失败
        }
    }
}
