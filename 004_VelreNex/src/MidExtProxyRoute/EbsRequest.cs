/*
 * Holds host, path and httpMethod strings, an integer port, and three string-to-string
 * dictionaries for header, param and cookies, at JCE tags 0 to 6. The dictionaries have no
 * initializer and start null. The scalars default to empty strings and port 0.
 */
using System.Collections.Generic;
using System.Text;

namespace MidExtProxyRoute
{
    public sealed class EbsRequest : Wup.Jce.JceStruct
    {
        public Dictionary<string, string> header { get; set; }

        private string _host = "";

        private int _port = 0;

        private string _path = "";

        private string _httpMethod = "";

        public string host
        {
            get { return _host; }

            set { _host = value; }
        }

        public int port
        {
            get { return _port; }

            set { _port = value; }
        }

        public string path
        {
            get { return _path; }

            set { _path = value; }
        }

        public string httpMethod
        {
            get { return _httpMethod; }

            set { _httpMethod = value; }
        }

        public Dictionary<string, string> param { get; set; }

        public Dictionary<string, string> cookies { get; set; }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            // header is written first at tag 0, ahead of host, and param and cookies close the
            // struct at tags 5 and 6. ReadFrom reads the same tags in the same order.
            _os.Write(header, 0);
            _os.Write(host, 1, true);
            _os.Write(port, 2);
            _os.Write(path, 3, true);
            _os.Write(httpMethod, 4, true);
            _os.Write(param, 5);
            _os.Write(cookies, 6);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Each map is read through the generic Read with the current dictionary as the
            // prototype and cast back to Dictionary<string, string>. A missing tag leaves the
            // previous reference in place.
            header = ((Dictionary<string, string>)(_is.Read<Dictionary<string, string>>(header, 0, false)));
            host = _is.Read(host, 1, false);
            port = _is.Read(port, 2, false);
            path = _is.Read(path, 3, false);
            httpMethod = _is.Read(httpMethod, 4, false);
            param = ((Dictionary<string, string>)(_is.Read<Dictionary<string, string>>(param, 5, false)));
            cookies = ((Dictionary<string, string>)(_is.Read<Dictionary<string, string>>(cookies, 6, false)));
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display<string, string>(this.header, "header");
            _ds.Display<string>(this.host, "host");
            _ds.Display<int>(this.port, "port");
            _ds.Display<string>(this.path, "path");
            _ds.Display<string>(this.httpMethod, "httpMethod");
            _ds.Display<string, string>(this.param, "param");
            _ds.Display<string, string>(this.cookies, "cookies");
        }
    }
}
