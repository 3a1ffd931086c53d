/*
 * Serializes updates of one component across processes with a named event in the Global namespace
 * whose name ends in the component name. The event starts signaled and auto-resets, so the first
 * waiter passes and resets it behind itself, while later waiters block for up to the update
 * timeout. Because next() runs the whole rest of the chain before Set, the event stays held until
 * every later step has returned.
 */
using System;
using System.Threading;

namespace BelvaTra.Update.Task.Step
{
    /// <summary>
    ///创建单例事件
    /// </summary>
    internal class CreateSingletonEventTask : ComponentTaskStep
    {
        /// <summary>
        ///组件事件
        /// </summary>
        string ComponentSingletonEventName => "Global\\E2B1973E-D690-407F-90FD-5041B8CF7E35-BelvaTra-ComponentUpdate-" + CurrentComponent.ComponentName;

        public override void ExecuteStep(TaskContext context, Action next)
        {
            base.ExecuteStep(context, () =>
            {
                if (string.IsNullOrEmpty(CurrentComponent.ComponentName))
                {
                    context.RaiseError(ErrorType.InvalidArgs, "Invalid Component Name!", ComponentUpdateTask.UpdateErrorType.SingletonError);
                    return;
                }

                try
                {
                    var singletonEvent = new EventWaitHandle(true, EventResetMode.AutoReset,
                        ComponentSingletonEventName);

                    var timeout = CurrentSettings.GetUpdateTimeout();
                    // WaitOne takes the timeout in milliseconds. A value of -1 waits indefinitely,
                    // and 0 fails at once if another update holds the event.
                    if (!singletonEvent.WaitOne(timeout))
                    {
                        context.RaiseError(ErrorType.UpdateWaitTimeout, $"Update Wait for Event Timeout! timeout=>{timeout}", ComponentUpdateTask.UpdateErrorType.SingletonError);
                        return;
                    }

                    next();
                    singletonEvent.Set();
                    singletonEvent.Close();
                }
                catch (Exception ex)
                {
                    context.RaiseError(ErrorType.SingletonEventError, $"Create Component Update Singleton Event Exception! exception=>{ex}", ComponentUpdateTask.UpdateErrorType.SingletonError);
                }
            });
        }
    }
}
