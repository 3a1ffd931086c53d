using System;
using System.Collections.Generic;

namespace EldaRix
{
    /// <summary>
    /// The start arguments ("-key=value") the view model reads; the gen-B client's Application
    /// class is not in the code, so they are read from the process command line as 159 does.
    /// </summary>
    public static class App
    {
        public static Dictionary<string, string> startupEventArgs = ReadStartupEventArgs();

        public static string getStartEventParamItem(string key)
        {
            if (startupEventArgs.ContainsKey(key))
            {
                return startupEventArgs[key];
            }
            return "";
        }

        private static Dictionary<string, string> ReadStartupEventArgs()
        {
            Dictionary<string, string> args = new Dictionary<string, string>();
            foreach (string startupEvent in Environment.GetCommandLineArgs())
            {
                string[] paramPair = startupEvent.Split('=');
                if (paramPair.Length > 1)
                {
                    args[paramPair[0]] = paramPair[1];
                }
            }
            return args;
        }
    }
}
