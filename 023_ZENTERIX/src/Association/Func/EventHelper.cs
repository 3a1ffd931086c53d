/*
 * Empties multicast Action delegates held in caller variables. Each overload walks the invocation
 * list and removes every subscriber, writing the shrinking delegate back through the ref
 * parameter, so the caller's variable ends as null. The overloads differ only in delegate shape:
 * one argument, two of the same type, two of different types, or three with the last two sharing a
 * type.
 */
using System;


namespace Zenterix.Association.Func
{
    class EventHelper
    {
        public static void CleanEventBinding<T>(ref Action<T> action)
        {
            try
            {
                if (action != null)
                {
                    // GetInvocationList returns a separate array, so reassigning action inside the
                    // loop does not disturb the iteration. Removing the last entry makes
                    // Delegate.Remove return null.
                    foreach (Delegate dlgt in action.GetInvocationList())
                    {
                        action = (Action<T>)Delegate.Remove(action, dlgt as Action<T>);
                    }
                }
            }
            catch (Exception){}
        }

        public static void CleanEventBinding<T>(ref Action<T,T> action)
        {
            try
            {
                if (action != null)
                {
                    foreach (Delegate dlgt in action.GetInvocationList())
                    {
                        action = (Action<T, T>)Delegate.Remove(action, dlgt as Action<T, T>);
                    }
                }
            }
            catch (Exception){}
        }
        public static void CleanEventBinding3<T1,T2>(ref Action<T1,T2> action)
        {
            try
            {
                if (action != null)
                {
                    foreach (Delegate dlgt in action.GetInvocationList())
                    {
                        action = (Action<T1, T2>)Delegate.Remove(action, dlgt as Action<T1, T2>);
                    }
                }
            }
            catch (Exception){}
        }
        public static void CleanEventBinding4<T1,T2>(ref Action<T1,T2,T2> action)
        {
            try
            {
                if (action != null)
                {
                    foreach (Delegate dlgt in action.GetInvocationList())
                    {
                        action = (Action<T1, T2,T2>)Delegate.Remove(action, dlgt as Action<T1, T2, T2>);
                    }
                }
            }
            catch (Exception){}
        }
    }
}
