// Stand-in for hylancorecswrapper, the C++/CLI binding of the native LAN sharing engine that HyLanCore (064)
// drives; the engine is not in the code. No engine can be created here, so Create() fails and HyLanCoreProxy.Init
// reports false, as on a machine without the engine: no task manager exists and every task call answers "none".
namespace hylancorecswrapper
{
    public delegate void SearchResourceHandler(string id, int type, string userdata);
    public delegate void StatusChangedHandler(int status);
    public delegate void ProgressChangedHandler(double progress);

    public class HyLanCoreCSWrapper
    {
        public bool Create()
        {
            return false;
        }

        public void Destroy()
        {
        }

        public TaskManagerWrapper CreateTaskManager()
        {
            return null;
        }
    }

    public class TaskManagerWrapper
    {
        public event SearchResourceHandler OnSearchResource;

        public TaskWrapper CreateTask(string id, int type, string savePath, string saveName, string userdata)
        {
            return null;
        }

        public void DestroyTask(string id)
        {
        }

        public bool SearchByCore(string id)
        {
            return false;
        }

        public bool FoundResource(string id, string filePath)
        {
            return false;
        }
    }

    public class TaskWrapper
    {
        public event StatusChangedHandler OnStatusChanged;
        public event ProgressChangedHandler OnProgressChanged;

        public bool Start(int searchTimeout)
        {
            return false;
        }

        public void Stop()
        {
        }
    }
}
