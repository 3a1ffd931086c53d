/*
 * Holds one instance, created by a static initializer, that forwards a host-exit notice:
 * HandleHostProcessExit raises HostProcessExitEvent with null sender and arguments and swallows
 * any handler exception.
 */
using System;
using Wup;
using BelvaTra;
using BelvaTra.Log;

namespace PeldaVo.Base
{
    public sealed class AppService
    {
        public static AppService Instance
        {
            get { return instance_; }
            private set { }
        }

        public EventHandler HostProcessExitEvent;
        public string sAppId = "1";

        public void HandleHostProcessExit()
        {
            try
            {
                HostProcessExitEvent?.Invoke(null, null);
            }
            catch
            {
                // ignored
            }
        }

        private static AppService instance_ = new AppService();
    }
}
