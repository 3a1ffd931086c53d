/*
 * Request to load a URL, with a force-load flag at tag 0 and the URL at tag 1; ReadFrom treats
 * both as required.
 */
using Newtonsoft.Json;
using Wup.Jce;

namespace Zenterix.IPC.WebView.Args
{
    public class NavigateToUrlArgs : EventMessageArgs
    {
        public bool IsForceLoad { get; set; }

        public string Url { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(IsForceLoad, 0);
            _os.Write(Url, 1, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            IsForceLoad = _is.Read(IsForceLoad, 0, true);
            Url = _is.Read(Url, 1, true);
        }
    }
}
