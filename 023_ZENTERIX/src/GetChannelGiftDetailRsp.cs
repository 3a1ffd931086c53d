/*
 * Response message with a result code, message text and a TChannelGiftInfo payload at Jce tags 0,
 * 1 and 2. Encoding writes the fields in tag order, decoding reads each tag back into its
 * property, and Display prints them by name at the given indent level.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetChannelGiftDetailRsp : JceStruct
    {
        private int _iCode;

        /// <summary>
        /// The empty-string default keeps sMessage non-null until it is set or read.
        /// </summary>
        private string _sMessage = "";

        public int iCode 
        { 
            get
            {
                return _iCode;
            }
            set
            {
                _iCode = value;
            }
        }

        public string sMessage 
        { 
            get
            {
                return _sMessage;
            }
            set
            {
                _sMessage = value;
            }
        }

        public TChannelGiftInfo tChannelGiftInfo 
        { 
            get;
            set;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iCode, 0);
            _os.Write(sMessage, 1, true);
            _os.Write(tChannelGiftInfo, 2);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            iCode = _is.Read(iCode, 0, false);
            sMessage = _is.Read(sMessage, 1, false);
            // The cast is needed because the struct read returns object, and tag 2 must match the
            // tag used in WriteTo.
            tChannelGiftInfo = (TChannelGiftInfo)_is.Read(tChannelGiftInfo, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iCode, "iCode");
            _ds.Display(sMessage, "sMessage");
            _ds.Display(tChannelGiftInfo, "tChannelGiftInfo");
        }
    }
}
