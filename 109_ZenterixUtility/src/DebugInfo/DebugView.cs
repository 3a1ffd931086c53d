/*
 * Builds debug text: GetModulteName cuts a dotted type name down to its first two segments, and
 * WriteLine tags a message with its caller's type and method, logs it to any attached debugger and
 * returns it.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Zenterix.Utility.DebugInfo;
namespace Zenterix.Utility.DebugInfo
{
    public class DebugView
    {
        public static string GetModulteName(string DeclaringType)
        {
            string result = "";
            // For example "A.B.C" gives "A.B" and "A" gives "A"; an empty string splits into one
            // empty segment, so it reaches the fallback below, and a null argument throws here.
            var arry = DeclaringType.Split('.');
            if (arry.Count() > 0)
            {
                result += arry[0];
            }
            if (arry.Count() > 1)
            {
                result += ".";
                result += arry[1];
            }
            if (result == "" || result == null)
            {
                return "DaldeVio";
            }
            return result;
        }

        public static string WriteLine(string debug = "")
        {
            try
            {
                string head = " [debuginfo]     ";
                StackTrace st = new StackTrace();
                if (st.FrameCount > 1)
                {
                    // Frame 0 is WriteLine itself, so frame 1 is the method that called it.
                    var frame = st.GetFrame(1);
                    head += $"{ frame.GetMethod().DeclaringType.ToString()}::{frame.GetMethod().Name}    ";
                    head += debug;
                    head += "\n";

                    Debugger.Log(3, null, head);
                    return head;
                }
                // With no caller frame, the message comes back untagged and is not logged.
                return debug;
            }
            catch (Exception e)
            {
                debug = " [debuginfo]     " + debug + " error=" + e.Message;
                return debug;
            }

        }
    }
}
