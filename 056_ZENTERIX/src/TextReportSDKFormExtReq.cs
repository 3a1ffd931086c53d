/*
 * Request carrying a UserId, appId, extUuid, a long pid and a content string in the Wup.Jce tagged
 * format. WriteTo writes them on tags 0 to 4, and ReadFrom reads the same tags as optional,
 * keeping each property's current value when its tag is absent. Display prints the five properties
 * by name.
 */
using System.Text;

namespace ZENTERIX
{
    public sealed class TextReportSDKFormExtReq : Wup.Jce.JceStruct
    {
        public UserId tId { get; set; }

        public string appId
        {
           get
           {
               return _appId;
           }
           set
           {
               _appId = value;
           }

        }
        private string _appId = "";

        public string extUuid
        {
           get
           {
               return _extUuid;
           }
           set
           {
               _extUuid = value;
           }

        }
        private string _extUuid = "";

        public long pid
        {
           get
           {
               return _pid;
           }
           set
           {
               _pid = value;
           }

        }
        private long _pid = 0;

        public string content
        {
           get
           {
               return _content;
           }
           set
           {
               _content = value;
           }

        }
        /// <summary>
        /// content starts empty, so an unset content is still handed to Write as an empty string on
        /// tag 4.
        /// </summary>
        private string _content = "";

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(appId, 1);
            _os.Write(extUuid, 2);
            _os.Write(pid, 3);
            _os.Write(content, 4);
        }

        /// <summary>
        /// Reads follow tags 0 to 4. The string and long reads return typed values directly, while
        /// tId needs a cast back to UserId.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, false);
            appId = _is.Read(appId, 1, false);
            extUuid = _is.Read(extUuid, 2, false);
            pid = _is.Read(pid, 3, false);
            content = _is.Read(content, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(appId, "appId");
            _ds.Display(extUuid, "extUuid");
            _ds.Display(pid, "pid");
            _ds.Display(content, "content");
        }

    }

}
