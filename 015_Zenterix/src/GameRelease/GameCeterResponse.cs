/*
 * Common result header with an integer code on tag 0 and a message string on tag 1. It is embedded
 * as the response field of GameDlEventReportRsp and GetGameUpdateAllRsp.
 */
using System.Text;

using Wup.Jce;

namespace GameRelease
{
    // struct
    public sealed class GameCeterResponse : global::Wup.Jce.JceStruct
    {
        // Note:Unity3d编译eplusd时不允许output参数操作属性,需声明临时变量
        private int _res = default(int);

        /// <summary>
        /// Zero by default. The code gives no meaning to particular values, so callers that read it
        /// decide how to interpret them.
        /// </summary>
        public global::System.Int32 res
        {
            get
            {
                return this._res;
            }
            set
            {
                this._res = value;
            }
        }

        private string _msg = "";

        public global::System.String msg
        {
            get
            {
                return this._msg;
            }
            set
            {
                this._msg = value;
            }
        }
#region Serializer


        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.res, 0);
            _os.Write(this.msg, 1, true);
        }

        /// <summary>
        /// On a fresh instance, absent tags leave res at 0 and msg empty.
        /// </summary>
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.res = _is.Read(this.res, 0, false);
            this.msg = _is.Read(this.msg, 1, false);
        }


        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer d = new global::Wup.Jce.JceDisplayer(_os, _level);
            d.Display(this.res, "res");
            d.Display(this.msg, "msg");
        }


#endregion
    }

}
