/*
 * Starts the component's main executable with arguments taken from the context. It prefers the
 * file inside the recorded version's directory and falls back to the copy in the component's
 * default directory. A false result raises CreateFailed; otherwise the chain continues.
 */
using System;
using BelvaTra.Update.Task.Step;
using BelvaTra.Update.Component;
using BelvaTra.Update.Setting;
using BelvaTra.Update.Model;
using System.Diagnostics;
using System.IO;
using Logging = BelvaTra.Log.Logging;

namespace BelvaTra.Update.Task.Step
{
    internal class CreateProcess : UpdateRecordTaskStep
    {
        public override void ExecuteStep(TaskContext context, Action next)
        {
            base.ExecuteStep(context, () =>
            {
                // ProcessInvokeArgs is optional. When none was put into the context this is null,
                // and the process starts with an empty argument string.
                var processArgs = context.GetContent<ProcessInvokeArgs>();

                if (!CreateComponentProcess(processArgs, context))
                {
                    context.RaiseError(ErrorType.CreateFailed, "create process !");
                    return;
                }


                next();
            });
        }


        /// <summary>
        /// 创建进程
        /// </summary>
        /// <param name="processArgs"></param>
        /// <returns></returns>
        public bool CreateComponentProcess(ProcessInvokeArgs processArgs, TaskContext context)
        {
            try
            {
                // LoadComponentConfig runs first and may have reset this version to the default
                // marker. Whatever directory that gives, a missing executable there leads to the
                // DefaultDir copy below.
                var latestVersion = UpdateRecord.CurrentVersion.Version;
                var versionDir = CurrentComponent.GetVersionDir(latestVersion);
                var executableFile = CurrentComponent.MainFileName;
                var latestVersionFilePath = Path.Join(versionDir, executableFile);
                if (!File.Exists(latestVersionFilePath))
                {
                    Logging.Impl.Error("latest version file not exist!");
                    latestVersionFilePath = Path.Join(CurrentComponent.DefaultDir, CurrentComponent.MainFileName);
                    if (!File.Exists(latestVersionFilePath))
                    {
                        Logging.Impl.Error("default version file not exist!");
                        return false;
                    }
                }

                // Disposing the Process object only releases the handle held here; the started
                // program keeps running.
                using var process = new Process
                {
                    StartInfo =
                    {
                        UseShellExecute = true,
                        FileName = latestVersionFilePath,
                        CreateNoWindow = true,
                        Arguments = processArgs?.Arguments ?? ""
                    }
                };

                // A false result from Start is passed up unchanged and makes the step raise
                // CreateFailed.
                var result = process.Start();
                if (result)
                {
                    Logging.Impl.Info("start process id:" + process.Id);
                }
                return result;
            }
            catch (Exception e)
            {
                Logging.Impl.Error("start process error:" + e.ToString());
                return false;
            }
        }

    }
}
