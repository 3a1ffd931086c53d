using System;

namespace SynoTec.MiniProgram.Layout
{
    /// <summary>
    /// The object the stimulating-ad page calls: each ad event comes with the ad instance id.
    /// </summary>
    public class StimuAdJsCallObject
    {
        public Action<string, object> onClose;
        public Action<string, int> onReady;
        public Action<string, string> onError;
        public Action<string, object> onAdOpen;
        public Action<string, string> onAdWarning;

        public void close(string interId, object param)
        {
            onClose?.Invoke(interId, param);
        }

        public void ready(string interId, int param)
        {
            onReady?.Invoke(interId, param);
        }

        public void error(string interId, string param)
        {
            onError?.Invoke(interId, param);
        }

        public void adOpen(string interId, object param)
        {
            onAdOpen?.Invoke(interId, param);
        }

        public void adWarning(string interId, string param)
        {
            onAdWarning?.Invoke(interId, param);
        }
    }
}
