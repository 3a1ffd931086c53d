/*
 * Base class for players. Its constructor calls the inherited EnsureThread with
 * DefaultApartmentState, which no constructor has set yet and so still holds the enum default,
 * STA. Close shuts down DispatcherObj.
 */
using System;
using System.Threading;
using System.Timers;
using System.Windows.Threading;

namespace TeldaVio
{
    public abstract class MediaPlayerBase : TaskDispatcher
    {
        protected ApartmentState DefaultApartmentState { get; set; }

        protected MediaPlayerBase()
        {
            InitializeMediaPlayerPrivate();
        }

        private void InitializeMediaPlayerPrivate()
        {
            EnsureThread(DefaultApartmentState);
        }

        ~MediaPlayerBase()
        {

        }

        public void Close()
        {
            // Off the dispatcher's thread, the shutdown request is posted to that dispatcher
            // instead of issued directly.
            if (CheckAccess() == true)
            {
                DispatcherObj.BeginInvokeShutdown();
            }
            else
            {
                DispatcherObj.BeginInvoke(new Action(delegate
                {
                    DispatcherObj.BeginInvokeShutdown();
                }));
            }

        }
    }
}
