/*
 * Builds a two-step chain that loads the component's update record and then starts the component's
 * executable. Before starting, the caller must put the IComponent and IUpdateSettings into the
 * context, and may also put ProcessInvokeArgs.
 */
using BelvaTra.Update.Task.Step;
using BelvaTra.Update.Component;
using BelvaTra.Update.Setting;
using BelvaTra.Update.Model;


namespace BelvaTra.Update.Task
{
    public class ComponentInvokeTask : StepGroupTask
    {
        public ComponentInvokeTask()
        {
            CreateAllSteps();
        }

        private void CreateAllSteps()
        {
            // 加载配置
            ChainTaskStep(new LoadComponentConfig());
            
            // 创建进程
            ChainTaskStep(new CreateProcess());
        }
    }
}
