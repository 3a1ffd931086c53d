/*
 * Navigation event payload: the target URL at tag 0 and a cancel flag at tag 1, both required when
 * read back.
 */
using Wup.Jce;

namespace Zenterix.IPC.WebView.Args
{
    public class NavigateEventArgs : EventMessageArgs
    {
        public string Url { get; set; }
        public bool CancelNavigate { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(Url, 0, false);
            _os.Write(CancelNavigate, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            Url = _is.Read(Url, 0, true);
            CancelNavigate = _is.Read(CancelNavigate, 1, true);
        }
    }
}
