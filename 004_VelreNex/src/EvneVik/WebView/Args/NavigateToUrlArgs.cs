/*
 * Carries a force-load flag and a target URL, with the flag at tag 0 and the URL at tag 1, both
 * required on read.
 */
using EvneVik.WebView.Rpc;
using Wup.Jce;

namespace EvneVik.WebView.Args
{
    public class NavigateToUrlArgs : EventMessageArgs
    {
        public bool IsForceLoad { get; set; }

        public string Url { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(IsForceLoad, 0);
            _os.Write(Url, 1, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            IsForceLoad = _is.Read(IsForceLoad, 0, true);
            Url = _is.Read(Url, 1, true);
        }
    }
}
