/*
 * Compared with EbsRequest, replaces host, port, path, param and cookies with a single url string
 * and adds bodyString. header stays at tag 0 and the method moves to tag 2. Fields run at tags 0
 * to 3 in write, read and display order.
 */
using System.Collections.Generic;
using System.Text;

namespace MidExtProxyRoute
{
    public sealed class EbsRequestV2 : Wup.Jce.JceStruct
    {
        public Dictionary<string, string> header { get; set; }

        private string _url = "";

        private string _httpMethod = "";

        private string _bodyString = "";

        public string url
        {
            get { return _url; }

            set { _url = value; }
        }

        public string httpMethod
        {
            get { return _httpMethod; }

            set { _httpMethod = value; }
        }

        public string bodyString
        {
            get { return _bodyString; }

            set { _bodyString = value; }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            // header has no initializer, so a fresh instance holds null there, while url,
            // httpMethod and bodyString start as empty strings.
            _os.Write(header, 0);
            _os.Write(url, 1, true);
            _os.Write(httpMethod, 2, true);
            _os.Write(bodyString, 3, true);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            header = ((Dictionary<string, string>)(_is.Read<Dictionary<string, string>>(header, 0, false)));
            url = _is.Read(url, 1, false);
            httpMethod = _is.Read(httpMethod, 2, false);
            bodyString = _is.Read(bodyString, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display<string, string>(this.header, "header");
            _ds.Display<string>(this.url, "url");
            _ds.Display<string>(this.httpMethod, "httpMethod");
            _ds.Display<string>(this.bodyString, "bodyString");
        }
    }
}
