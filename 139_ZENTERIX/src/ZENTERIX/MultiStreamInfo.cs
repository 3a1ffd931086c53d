using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// One selectable bitrate of a live stream.
    /// </summary>
    public sealed class MultiStreamInfo : JceStruct
    {
        private string _sDisplayName = "";

        public string sDisplayName
        {
            get { return _sDisplayName; }
            set { _sDisplayName = value; }
        }

        private int _iBitRate = 0;

        public int iBitRate
        {
            get { return _iBitRate; }
            set { _iBitRate = value; }
        }

        private int _iCodecType = 0;

        public int iCodecType
        {
            get { return _iCodecType; }
            set { _iCodecType = value; }
        }

        private int _iCompatibleFlag = 0;

        public int iCompatibleFlag
        {
            get { return _iCompatibleFlag; }
            set { _iCompatibleFlag = value; }
        }

        private int _iHEVCBitRate = 0;

        public int iHEVCBitRate
        {
            get { return _iHEVCBitRate; }
            set { _iHEVCBitRate = value; }
        }

        private int _iEnable = 0;

        public int iEnable
        {
            get { return _iEnable; }
            set { _iEnable = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sDisplayName, 0);
            _os.Write(iBitRate, 1);
            _os.Write(iCodecType, 2);
            _os.Write(iCompatibleFlag, 3);
            _os.Write(iHEVCBitRate, 4);
            _os.Write(iEnable, 5);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sDisplayName = _is.Read(sDisplayName, 0, false);
            iBitRate = _is.Read(iBitRate, 1, false);
            iCodecType = _is.Read(iCodecType, 2, false);
            iCompatibleFlag = _is.Read(iCompatibleFlag, 3, false);
            iHEVCBitRate = _is.Read(iHEVCBitRate, 4, false);
            iEnable = _is.Read(iEnable, 5, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sDisplayName, "sDisplayName");
            _ds.Display(iBitRate, "iBitRate");
            _ds.Display(iCodecType, "iCodecType");
            _ds.Display(iCompatibleFlag, "iCompatibleFlag");
            _ds.Display(iHEVCBitRate, "iHEVCBitRate");
            _ds.Display(iEnable, "iEnable");
        }
    }
}
