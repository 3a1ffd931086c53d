/*
 * Static entry points for the order module. CreateView hands out a single shared
 * ImOrderStateAndSkillPannel, which is created lazily under a writer lock. toChatSomeBody and
 * leaveChat switch ImOrderVm.Instance.bIsEntryModule on the same view model that the panel binds
 * to.
 */
using System;
using System.Threading;
using Zenterix.Jiaoyou.ImOrder;
using System.Windows.Controls;
using BelvaTra.Log;
using Zenterix.Jiaoyou.ImOrder.ViewModel;
using Zenterix.Jiaoyou.ImOrder.LocalTaf;
using System.Windows;

using Zenterix.JiaoYou;

namespace Zenterix.Jiaoyou.ImOrder
{
    public class JiaoYouIMOrderImpl
    {        
       
        static ImOrderStateAndSkillPannel _pannel = null;
        static private ReaderWriterLock _rwlock = new ReaderWriterLock();

        public static UserControl CreateView()
        {
            if (_pannel == null)
            {
                try
                {
                    // Waits up to 1000 ms for the lock. On a timeout the call throws, the outer
                    // catch logs the error, and the method returns the current _pannel, which may
                    // still be null.
                    _rwlock.AcquireWriterLock(1000);
                    try
                    {
                        // Checks again inside the lock because another caller may have created the
                        // panel while this one waited.
                        if(_pannel == null)
                        {
                            _pannel = new ImOrderStateAndSkillPannel();
                            
                        }
                       
                    }
                    catch (Exception ex)
                    {
                        BelvaTra.Log.Logging.Impl.Exception(string.Format("异常:{0}", ex.ToString()), null);
                    }
                    finally
                    {
                        _rwlock.ReleaseWriterLock();
                       
                    }
                }
                catch (Exception ex2)
                {
                    BelvaTra.Log.Logging.Impl.Exception(string.Format("异常:{0}", ex2.ToString()), null);
                }
            }
            return _pannel;
        }

        public static void toChatSomeBody(ImToChatSomeBody msg)
        {
            // The flag is set before forwarding, so the view model already sees the module as
            // entered while it handles the message.
            ImOrderVm.Instance.bIsEntryModule = true;
            ImOrderVm.Instance.toChatSomeBody(msg);
        }

        public static void leaveChat()
        {
            ImOrderVm.Instance.bIsEntryModule = false;
        }
    }
}
