/*
 * Common header returned with responses, encoded as a JCE struct with the sign result, return
 * code, message and context at tags 0 to 3. WriteTo, ReadFrom and Display handle the fields in tag
 * order. ReadFrom requires the first three and lets the context be absent. By the field docs, a
 * good reply has signResult 1 and returnCode 0, so callers judge it by both codes.
 */
using System.Text;
using Wup.Jce;

namespace RALVAZA
{
    /// <summary>
    /// 公共返回头部
    /// </summary>
    public sealed class CommResponseHeader : JceStruct
    {
        /// <summary>
        /// 验证参数, 1 成功 0 失败
        /// </summary>
        public int signResult
        {
            get
            {
                return _signResult;
            }
            set
            {
                _signResult = value;
            }
        }

        /// <summary>
        /// 服务正常, 0 成功, 其它失败
        /// </summary>
        public int returnCode
        {
            get
            {
                return _returnCode;
            }
            set
            {
                _returnCode = value;
            }
        }

        /// <summary>
        /// 结果信息
        /// </summary>
        public string message
        {
            get
            {
                return _message;
            }
            set
            {
                _message = value;
            }
        }

        /// <summary>
        /// 控制信息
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
            _os.Write(_signResult, 0);
            _os.Write(_returnCode, 1);
            _os.Write(_message, 2);
            _os.Write(_context, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // With the flag true, a reply lacking any of tags 0 to 2 fails to decode rather than
            // keeping defaults; only the context may be missing.
            _signResult = _is.Read(_signResult, 0, true);
            _returnCode = _is.Read(_returnCode, 1, true);
            _message = _is.Read(_message, 2, true);
            _context = _is.Read(_context, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(_signResult, "signResult");
            _ds.Display(_returnCode, "returnCode");
            _ds.Display(_message, "message");
            _ds.Display(_context, "context");
        }

        /// <summary>
        /// Before any read, a new header holds signResult 0 and returnCode 0. By the field docs,
        /// that reads as a failed check with a normal service.
        /// </summary>
        private int _signResult;
        private int _returnCode;
        private string _message = "";
        private string _context = "";
    }
}
