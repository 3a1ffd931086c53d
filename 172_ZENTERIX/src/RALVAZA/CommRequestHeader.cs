/*
 * Common header that requests carry as a JCE struct: four strings at tags 0 to 3, written, read
 * and displayed in that order. Reading treats the signature, version and app id as required and
 * the context as optional. Each field is identified on the wire by its tag number, so WriteTo and
 * ReadFrom must keep the same numbering.
 */
using System.Text;
using Wup.Jce;

namespace RALVAZA
{
    /// <summary>
    /// 通用请求头部
    /// </summary>
    public sealed class CommRequestHeader : JceStruct
    {
        /// <summary>
        /// http请求header 校验，具体规则服务端定义
        /// </summary>
        public string appSign
        {
            get
            {
                return _appSign;
            }
            set
            {
                _appSign = value;
            }
        }

        public string appVer
        {
            get
            {
                return _appVer;
            }
            set
            {
                _appVer = value;
            }
        }

        public string appid
        {
            get
            {
                return _appid;
            }
            set
            {
                _appid = value;
            }
        }

        /// <summary>
        /// 透传字段，原样返回
        /// </summary>
        public string context
        {
            get
            {
                return _context;
            }
            set
            {
                _context = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(_appSign, 0);
            _os.Write(_appVer, 1);
            _os.Write(_appid, 2);
            _os.Write(_context, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // With the flag true, the read fails with an exception when the tag is absent, instead
            // of keeping the current value.
            _appSign = _is.Read(_appSign, 0, true);
            _appVer = _is.Read(_appVer, 1, true);
            _appid = _is.Read(_appid, 2, true);
            _context = _is.Read(_context, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(_appSign, "appSign");
            _ds.Display(_appVer, "appVer");
            _ds.Display(_appid, "appid");
            _ds.Display(_context, "context");
        }

        /// <summary>
        /// Because of the empty-string defaults, a new header holds no null strings, and a missing
        /// optional context reads back as empty.
        /// </summary>
        private string _appSign = "";
        private string _appVer = "";
        private string _appid = "";
        private string _context = "";
    }
}
