/*
 * Reply to a finish-task notice: a response code on tag 0 and the task ID on tag 1, written, read
 * and displayed in that order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class FinishTaskNoticeRsp : JceStruct
    {
        public int iRspCode
        {
            get
            {
                return _iRspCode;
            }
            set
            {
                _iRspCode = value;
            }
        }

        public int iTaskId
        {
            get
            {
                return _iTaskId;
            }
            set
            {
                _iTaskId = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iRspCode, 0);
            _os.Write(iTaskId, 1);
        }

        /// <summary>
        /// Both tags are optional. An absent tag leaves the field at its prior value, which is 0 on
        /// a new instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iRspCode = _is.Read(iRspCode, 0, false);
            iTaskId = _is.Read(iTaskId, 1, false);
        }

        /// <summary>
        /// Hands both fields, with their names, to a JceDisplayer built on the given builder and
        /// level.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iRspCode, "iRspCode");
            _ds.Display(iTaskId, "iTaskId");
        }

        private int _iRspCode;

        private int _iTaskId;
    }
}
