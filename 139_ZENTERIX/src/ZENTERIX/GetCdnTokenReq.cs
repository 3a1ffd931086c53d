using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Asks for the anti-leech token of a stream on a CDN.
    /// </summary>
    public sealed class GetCdnTokenReq : JceStruct
    {
        private string _cdn_type = "";

        public string cdn_type
        {
            get { return _cdn_type; }
            set { _cdn_type = value; }
        }

        private string _stream_name = "";

        public string stream_name
        {
            get { return _stream_name; }
            set { _stream_name = value; }
        }

        private long _presenter_uid = 0;

        public long presenter_uid
        {
            get { return _presenter_uid; }
            set { _presenter_uid = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(cdn_type, 0);
            _os.Write(stream_name, 1);
            _os.Write(presenter_uid, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            cdn_type = _is.Read(cdn_type, 0, false);
            stream_name = _is.Read(stream_name, 1, false);
            presenter_uid = _is.Read(presenter_uid, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(cdn_type, "cdn_type");
            _ds.Display(stream_name, "stream_name");
            _ds.Display(presenter_uid, "presenter_uid");
        }
    }
}
