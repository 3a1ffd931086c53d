using System.Collections.Generic;

namespace TeltaTix.RenderCtrl
{
    /// <summary>
    /// What a renderer takes from the host's pipe messages (BussinessProxy) and reports to the idle shutdown (RenderManager).
    /// </summary>
    internal interface IMediaState
    {
        bool GetPlayState();
        void SetSource(Dictionary<string, object> dict);
        void SetMediaVolume(Dictionary<string, object> dict);
        void SetMediaPosition(Dictionary<string, object> dict);
        void Play();
        void Pause();
        void Stop();
    }
}
