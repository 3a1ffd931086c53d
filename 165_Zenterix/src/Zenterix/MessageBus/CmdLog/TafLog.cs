/*
 * Builds one formatted log line, recording the calling method and a module name taken from that
 * method's namespace. The two shorter constructors read the caller from stack frame 1, so the
 * frame must belong to whoever wrote new TafLog; the four-argument constructor takes module and
 * function text as given and skips the stack walk. Initialize fills function info and module, and
 * GetModuleName trims a type name to its first two dotted parts. The context property assembles
 * time, process id, level tag, function info and text each time it is read, so the time shown is
 * that of reading, not of creation. Every instance constructor swallows exceptions, leaving fields
 * unset rather than failing.
 */
using System;
using System.Diagnostics;

namespace Zenterix.MessageBus.CmdLog
{
    public class TafLog
    {
        /// <summary>
        /// Read once in the static constructor and shared by every instance.
        /// </summary>
        private static readonly int ProcessId;
        static TafLog()
        {
            ProcessId = Process.GetCurrentProcess().Id;
        }
        /// <summary>
        /// Not readonly because Initialize, a method rather than a constructor, assigns it; empty
        /// when the caller could not be resolved.
        /// </summary>
        private string _functionInfo;
        private readonly string _log;
        private readonly bool _isLogError = false;
        /// <summary>
        /// Computed on every read, so two reads of context can show different times.
        /// </summary>
        private string CurrentTime { get { return DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss:fff"); } }
        public string context
        {
            get
            {
                // Example output: "<time> [Id:4120]   [LogError]  Zenterix.Foo.Bar::Run  text".
                return string.Format("{0} [Id:{1}]   [Log{2}]  {3}  {4}", CurrentTime, ProcessId, GetLogLevelTag(),
                    _functionInfo, _log);
            }
        }
        /// <summary>
        /// Set by Initialize from the caller's namespace, or replaced by a module name a
        /// constructor receives.
        /// </summary>
        public string module { get; set; }


        /// <param name="log">log文本</param>
        /// <param name="isLogError">是否为Error日志</param>
        public TafLog(string log, bool isLogError = false)
        {
            try
            {
                _log = log;
                _isLogError = isLogError;
                // Frame 0 is this constructor, so frame 1 is the method that called new.
                StackFrame stackFrame = new StackTrace().GetFrame(1);
                Initialize(stackFrame);
            }
            catch
            {
            }
        }

        public TafLog(string log, string sModuleName, bool isLogError = false)
        {
            try
            {
                _log = log;
                _isLogError = isLogError;
                // The module is derived from the stack first and replaced only when a non-empty
                // name is given; null or empty keeps the derived one.
                StackFrame stackFrame = new StackTrace().GetFrame(1);
                Initialize(stackFrame);
                if (!string.IsNullOrEmpty(sModuleName))
                {
                    this.module = sModuleName;
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// Skips the stack walk; a null functionInfo stays null and prints as empty in context.
        /// </summary>
        public TafLog(string moduleName, string functionInfo, string log, bool isLogError)
        {
            try
            {
                _log = log;
                _isLogError = isLogError;
                this.module = moduleName;
                _functionInfo = functionInfo;
            }
            catch
            {
            }
        }

        private void Initialize(StackFrame stackFrame)
        {
            try
            {
                // A null frame, as when the stack is shallower than two frames, falls through to
                // the fallback below.
                if (stackFrame != null)
                {
                    // Formats as full type name, two colons, method name, e.g.
                    // Zenterix.MessageBus.CmdLog.TafLog::Initialize.
                    _functionInfo = string.Format("{0}::{1}", stackFrame.GetMethod().DeclaringType, stackFrame.GetMethod().Name);
                    module = GetModuleName(stackFrame.GetMethod().DeclaringType);
                    // Returning here skips the fallback, which would otherwise blank the function
                    // info just set.
                    return;
                }

            }
            catch
            {

            }
            // Reached when the frame is null or reflection throws: functionInfo becomes empty and
            // module falls back to DaldeVio if still unset.
            _functionInfo = "";
            // A module already set is kept; otherwise the DaldeVio name fills in.
            if (string.IsNullOrEmpty(this.module))
            {
                this.module = "DaldeVio";
            }
        }

        private string GetLogLevelTag()
        {
            // Only two levels exist; context prints them as LogError or LogInfo.
            return _isLogError ? "Error" : "Info";
        }


        /// <summary>
        /// Keeps the first two dot-separated parts: Zenterix.MessageBus.CmdLog.TafLog gives
        /// Zenterix.MessageBus, and a type with no namespace keeps its bare name.
        /// </summary>
        private static string GetModuleName(Type declaringType)
        {
            if (declaringType == null)
            {
                return "DaldeVio";
            }
            string moduleName = "";
            var splits = declaringType.ToString().Split('.');
            // Split always yields at least one part, so this branch runs for every type; an empty
            // name gives one empty part.
            if (splits.Length > 0)
            {
                moduleName += splits[0];
            }
            if (splits.Length > 1)
            {
                moduleName += ".";
                moduleName += splits[1];
            }
            // Reached when the first part is empty, so the result is never an empty string.
            if (string.IsNullOrEmpty(moduleName))
            {
                return "DaldeVio";
            }
            return moduleName;
        }
    }
}
