/*
 * Holds a pushed notification as a Jce struct: an integer notify type at tag 0 and a message
 * string at tag 1. WriteTo, ReadFrom and Display handle the two fields in the same order.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ZENTERIX
{
    /// <summary>
    /// 推送内容体
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [TafStructVersionChecker(3027748585)]
    internal sealed class RalvaZaNotify : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 推送方式
        /// </summary>
        public int eNotifyType { get; set; }

        /// <summary>
        /// 推送内容
        /// </summary>
        public string sMsg
        {
            get
            {
                return _sMsg;
            }
            set
            {
                _sMsg = value;
            }
        }


        /// <summary>
        /// eNotifyType has no initializer, so it is written as 0 unless set, while sMsg starts as
        /// an empty string.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(eNotifyType, 0);
            _os.Write(sMsg, 1, false);
        }

        /// <summary>
        /// Reads use the same tags as WriteTo.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            eNotifyType = _is.Read(eNotifyType, 0, false);
            sMsg = _is.Read(sMsg, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            var _tmpJceDisplayer = new Wup.Jce.JceDisplayer(_os, _level);
            _tmpJceDisplayer.Display(eNotifyType, "eNotifyType");
            _tmpJceDisplayer.Display(sMsg, "sMsg");
        }

        private string _sMsg = "";
    }
}
