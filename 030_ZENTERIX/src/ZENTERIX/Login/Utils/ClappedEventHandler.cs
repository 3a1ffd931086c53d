/*
 * Runs an action between before and after hooks, and names each run after the method that called
 * the public InvokeHandler, found by walking the call stack. A pre-handle hook can cancel the run
 * through CancelEventHandling. Otherwise the action runs and the post-handle hook learns whether
 * it finished without throwing. An exception from the action is logged and reported as not
 * handled. An exception from a hook or the stack lookup is logged and ends the call.
 */
using System;
using System.Diagnostics;

namespace Zenterix.Login.Utils
{
    class ClappedEventArgs
    {
        public string EventName { get; set; }
    }

    class PreHandleEventArgs : ClappedEventArgs
    {
        public bool CancelEventHandling { get; set; }
    }

    class PostHandleEventArgs : ClappedEventArgs
    {
        public bool EventHandled { get; set; }
    }


    class ClappedFunctionInvoker
    {
        public Action<PreHandleEventArgs> PreHandleEvent { get; set; }
        public Action<PostHandleEventArgs> PostHandleEvent { get; set; }

        public void InvokeHandler(Action actHandler)
        {
            // Offset 1 accounts for this wrapper's own frame. The wrapped action returns true even
            // when actHandler is null, so only a thrown exception makes the run count as not
            // handled.
            InvokeHandler(1, () =>
            {
                actHandler?.Invoke();
                return true;
            });
        }

        public delegate bool ActionHandlerDelegate();

        private void InvokeHandler(int stackIndexOffset, ActionHandlerDelegate actHandler)
        {
            try
            {
                // Frame arithmetic: offset 1 from the public overload becomes 2 here and 3 inside
                // GetCallingEvent, which skips GetCallingEvent, this method and the public
                // InvokeHandler to reach their caller.
                var eventName = GetCallingEvent(stackIndexOffset + 1);
                // If the pre-handle hook cancels, neither the action nor the post-handle hook
                // runs.
                if (!BeforeEventHandling(eventName))
                {
                    return;
                }

                var handled = false;
                try
                {
                    // A null delegate counts as not handled.
                    handled = actHandler?.Invoke() ?? false;
                }
                catch (Exception e)
                {
                    BelvaTra.Log.Logging.Impl.Exception($"Action Handle Error! exception=>{e}");
                    handled = false;
                }
                AfterEventHandled(eventName, handled);
            }
            catch (Exception e)
            {
                BelvaTra.Log.Logging.Impl.Exception($"Invoke Handler Error! exception=>{e}");
            }
        }

        public string GetCallingEvent(int stackIndexOffset)
        {
            // The extra 1 skips this method's own frame.
            var calledStackFrame = new StackTrace().GetFrame(stackIndexOffset + 1);
            return calledStackFrame.GetMethod().Name;
        }

        public bool BeforeEventHandling(string callingEventName)
        {
            var preHandleArgs = new PreHandleEventArgs()
            {
                EventName = callingEventName,
                CancelEventHandling = false
            };
            PreHandleEvent?.Invoke(preHandleArgs);
            // All pre-handle subscribers share one args object, so the flag value left by the last
            // subscriber decides whether the run goes ahead.
            return !preHandleArgs.CancelEventHandling;
        }

        public void AfterEventHandled(string callingEventName,bool eventHandled)
        {
            PostHandleEvent?.Invoke(new PostHandleEventArgs()
            {
                EventName = callingEventName,
                EventHandled = eventHandled
            });
        }
    }
}
