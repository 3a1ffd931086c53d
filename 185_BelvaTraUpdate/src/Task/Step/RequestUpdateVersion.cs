/*
 * Turns the caller-supplied request action into a blocking step. It passes the current version and
 * OnReqNewVersionCallBack to that action, then polls until the callback reports an answer or about
 * six seconds pass. The callback checks the reply, stores it as VersionMetadata in the shared
 * context and sets the flags that ExecuteStep reads. Only ExecuteStep calls the saved
 * continuation.
 */
using BelvaTra.Update.Model;
using System;
using System.Threading;

namespace BelvaTra.Update.Task.Step
{
    /// <summary>
    ///请求组件新版本
    /// </summary>
    internal class RequestUpdateVersion : ComponentTaskStep
    {
        public Action<string, Action<string, string, string>> actReqLatestVersion
        {
            get;
            set;
        }

        /// <summary>
        /// bRevcRsp means any reply arrived, good or bad. bCanNext is set only for a complete
        /// reply, so a rejected reply ends the chain with the callback's error instead of a
        /// timeout.
        /// </summary>
        bool bRevcRsp = false;
        bool bCanNext = false;

        TaskContext tempContext
        {
            get;
            set;
        }
        Action tempNext
        {
            get;
            set;
        }

        public override void ExecuteStep(TaskContext context, Action next)
        {
            base.ExecuteStep(context, () =>
            {
                if (actReqLatestVersion == null)
                {
                    context.RaiseError(ErrorType.InvalidArgs, "Request Latest Version Action Is Null!", ComponentUpdateTask.UpdateErrorType.RequestVersionError);
                    return;
                }

                var updateRecord = context.GetContent<UpdateRecord>();
                if (updateRecord == null)
                {
                    context.RaiseError(ErrorType.InvalidArgs, "update info is null!");
                    return;
                }

                // A default record means the bundled version is installed, so the version sent to
                // the caller comes from the component.
                var currentVersion = updateRecord.CurrentVersion.IsDefault
                    ? CurrentComponent.GetDefaultVersion()
                    : updateRecord.CurrentVersion.Version;

                if (string.IsNullOrEmpty(currentVersion))
                {
                    context.RaiseError(ErrorType.InvalidArgs, "current version is null!", ComponentUpdateTask.UpdateErrorType.RequestVersionError);
                    return;
                }

                // Saved before invoking the action because the callback needs the context and
                // returns early while these are unset. The callback may run synchronously inside
                // Invoke or later on another thread.
                tempContext = context;
                tempNext = next;

                //事件监听
                var timeFlag = DateTime.Now;

                actReqLatestVersion?.Invoke(currentVersion, OnReqNewVersionCallBack);

                //等待消息应答
                while (!bRevcRsp)
                {
                    // With a 200 ms sleep per check, the loop breaks on the first check past six
                    // seconds, so a missing reply is detected after roughly 6.0 to 6.2 seconds.
                    Thread.Sleep(200);
                    //超过6秒没收到应答直接跳出
                    if ((DateTime.Now - timeFlag).TotalSeconds > 6)
                    {
                        break;
                    }
                }

                if (!bRevcRsp)
                {
                    context.RaiseError(ErrorType.InvalidArgs, "request time out!", ComponentUpdateTask.UpdateErrorType.RequestVersionError);
                    return;
                }

                if (bCanNext)
                {
                    tempNext();
                }

            });
        }
        public void OnReqNewVersionCallBack(string sNewVersion, string sUrl, string sMd5)
        {
            try
            {
                // A call that arrives before ExecuteStep has stored its context is ignored.
                if (tempContext == null || tempNext == null)
                {
                    return;
                }
                if (string.IsNullOrEmpty(sNewVersion))
                {
                    bRevcRsp = true;
                    tempContext.RaiseError(ErrorType.InvalidArgs, "latest version is null!");
                    return;
                }


                if (string.IsNullOrEmpty(sUrl))
                {
                    bRevcRsp = true;
                    tempContext.RaiseError(ErrorType.InvalidArgs, "download url is null!");
                    return;
                }

                if (string.IsNullOrEmpty(sMd5))
                {
                    bRevcRsp = true;
                    tempContext.RaiseError(ErrorType.InvalidArgs, "package md5 is null!");
                    return;
                }

                //获取到最新版本信息
                var response = new VersionMetadata();
                response.Version = sNewVersion;
                response.PackageMd5 = sMd5;
                response.DownloadUrl = sUrl;

                // Later steps find the newest version, its download URL and the expected MD5
                // through this object.
                tempContext.PutContent(response);
                //可以继续往下走
                bCanNext = true;
                bRevcRsp = true;

            }
            catch
            {

            }
        }
    }
}
