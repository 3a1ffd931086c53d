/*
 * Loads the component's stored update record, repairs its current version, puts it into the
 * context and runs the rest of the chain inside next(). When that returns, it saves the record
 * only if its snapshot changed. Wrapping the later steps this way is what persists the version and
 * times that UpdateConfig writes.
 */
using BelvaTra.Update.Component;
using BelvaTra.Update.Component.Config;
using BelvaTra.Update.Model;
using BelvaTra.Update.Task.Step;
using BelvaTra.Update.Utility;
using System;
using System.IO;
using Logging = BelvaTra.Log.Logging;

namespace BelvaTra.Update.Task.Step
{
    /// <summary>
    ///加载组件配置
    /// </summary>
    internal class LoadComponentConfig : ComponentTaskStep
    {
        public override void ExecuteStep(TaskContext context, Action next)
        {
            base.ExecuteStep(context, () =>
            {
                var setting = new DatFileConfig()
                {
                    ComponentName = CurrentComponent.ComponentName
                };
                setting.LoadConfig();
                var updateRecord = setting.GetUpdateRecord();

                if (updateRecord == null)
                {
                    context.RaiseError(ErrorType.InvalidArgs, "Load Update Record Failed!", ComponentUpdateTask.UpdateErrorType.LoadConfigError);
                    return;
                }
                // Taken before the repairs below, so a reset to the default version also counts as
                // a change and is saved.
                var before = updateRecord.Snapshot();

                if (!updateRecord.CurrentVersion.IsDefault)
                {
                    //配置里的版本小于默认版本
                    //以防创建最新版本之后再次拉取到里面相同文件夹名的目录 会报错 使用一次默认版本替换
                    var defaultVersion = CurrentComponent.GetDefaultVersion();
                    // For example, recorded 1.0.5 against default 1.1.0 compares to -1, so the
                    // record falls back to the default marker.
                    if (ComponentHelper.CompareVersion(updateRecord.CurrentVersion.Version, defaultVersion) < 0)
                    {
                        updateRecord.CurrentVersion = ComponentVersion.NewVersion(ComponentVersion.Default.Version);
                        Logging.Impl.Info("default version  become latest!");
                    }
                    else
                    {
                        var currVersionDir = CurrentComponent.GetVersionDir(updateRecord.CurrentVersion.Version);
                        // A recorded version whose directory is gone also makes the record fall
                        // back to the default marker.
                        if (string.IsNullOrEmpty(currVersionDir) || !Directory.Exists(currVersionDir))
                        {
                            updateRecord.CurrentVersion = ComponentVersion.NewVersion(ComponentVersion.Default.Version);
                            Logging.Impl.Info("latest version dir not exist!");
                        }
                    }

                }

                context.PutContent(updateRecord);

                next();

                var after = updateRecord.Snapshot();
                if (before != after)
                {
                    setting.SetUpdateRecord(updateRecord);
                    setting.Save();
                }
            });
        }
    }
}
