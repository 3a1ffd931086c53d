/*
 * Carries a navigation URL and a flag for cancelling that navigation as Jce tags 0 and 1, both
 * required on read.
 */
using EvneVik.WebView.Rpc;
using Wup.Jce;

namespace EvneVik.WebView.Args
{
    public class NavigateEventArgs : EventMessageArgs
    {
        public string Url { get; set; }

        public bool CancelNavigate { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(Url, 0, true);
            _os.Write(CancelNavigate, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            Url = _is.Read(Url, 0, true);
            CancelNavigate = _is.Read(CancelNavigate, 1, true);
        }
    }
}
