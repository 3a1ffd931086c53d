using System;
using System.Threading;
using System.Windows.Threading;

namespace TeldaVio
{
    /// <summary>
    /// Owns a thread running its own dispatcher; the player object does its work there.
    /// </summary>
    public abstract class TaskDispatcher
    {
        public TaskDispatcherObject DispatcherObj { get; private set; }

        protected void EnsureThread(ApartmentState apartmentState)
        {
            if (DispatcherObj != null)
            {
                return;
            }
            using (var ready = new ManualResetEventSlim(false))
            {
                var thread = new Thread(() =>
                {
                    DispatcherObj = new TaskDispatcherObject(Dispatcher.CurrentDispatcher);
                    ready.Set();
                    Dispatcher.Run();
                });
                thread.IsBackground = true;
                thread.Name = GetType().Name;
                if (apartmentState != ApartmentState.Unknown)
                {
                    thread.SetApartmentState(apartmentState);
                }
                thread.Start();
                ready.Wait();
            }
        }

        public bool CheckAccess()
        {
            return DispatcherObj != null && DispatcherObj.CheckAccess();
        }
    }

    /// <summary>
    /// The dispatcher of a TaskDispatcher's thread, as the player calls it.
    /// </summary>
    public sealed class TaskDispatcherObject
    {
        private readonly Dispatcher m_dispatcher;

        public TaskDispatcherObject(Dispatcher dispatcher)
        {
            m_dispatcher = dispatcher;
        }

        public bool ShuttingOrShutDown
        {
            get { return m_dispatcher.HasShutdownStarted; }
        }

        public DispatcherOperation BeginInvoke(Delegate method, params object[] args)
        {
            return m_dispatcher.BeginInvoke(method, args);
        }

        public void BeginInvokeShutdown()
        {
            m_dispatcher.BeginInvokeShutdown(DispatcherPriority.Normal);
        }

        public bool CheckAccess()
        {
            return m_dispatcher.CheckAccess();
        }
    }
}
