using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// The anti-leech token of a stream; flv_anti_code is appended to FLV URLs.
    /// </summary>
    public sealed class GetCdnTokenRsp : JceStruct
    {
        private string _url = "";

        public string url
        {
            get { return _url; }
            set { _url = value; }
        }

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

        private string _anti_code = "";

        public string anti_code
        {
            get { return _anti_code; }
            set { _anti_code = value; }
        }

        private string _sTime = "";

        public string sTime
        {
            get { return _sTime; }
            set { _sTime = value; }
        }

        private string _flv_anti_code = "";

        public string flv_anti_code
        {
            get { return _flv_anti_code; }
            set { _flv_anti_code = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(url, 0);
            _os.Write(cdn_type, 1);
            _os.Write(stream_name, 2);
            _os.Write(presenter_uid, 3);
            _os.Write(anti_code, 4);
            _os.Write(sTime, 5);
            _os.Write(flv_anti_code, 6);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            url = _is.Read(url, 0, false);
            cdn_type = _is.Read(cdn_type, 1, false);
            stream_name = _is.Read(stream_name, 2, false);
            presenter_uid = _is.Read(presenter_uid, 3, false);
            anti_code = _is.Read(anti_code, 4, false);
            sTime = _is.Read(sTime, 5, false);
            flv_anti_code = _is.Read(flv_anti_code, 6, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(url, "url");
            _ds.Display(cdn_type, "cdn_type");
            _ds.Display(stream_name, "stream_name");
            _ds.Display(presenter_uid, "presenter_uid");
            _ds.Display(anti_code, "anti_code");
            _ds.Display(sTime, "sTime");
            _ds.Display(flv_anti_code, "flv_anti_code");
        }
    }
}
