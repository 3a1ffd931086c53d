using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// One definition of a video and its streams.
    /// </summary>
    public sealed class VideoDefinition : JceStruct
    {
        private string _sDefinition = "";

        public string sDefinition
        {
            get { return _sDefinition; }
            set { _sDefinition = value; }
        }

        private string _sDefName = "";

        public string sDefName
        {
            get { return _sDefName; }
            set { _sDefName = value; }
        }

        private int _iBitRate = 0;

        public int iBitRate
        {
            get { return _iBitRate; }
            set { _iBitRate = value; }
        }

        private int _iLineIndex = 0;

        public int iLineIndex
        {
            get { return _iLineIndex; }
            set { _iLineIndex = value; }
        }

        private string _sUrl = "";

        public string sUrl
        {
            get { return _sUrl; }
            set { _sUrl = value; }
        }

        private string _sM3u8 = "";

        public string sM3u8
        {
            get { return _sM3u8; }
            set { _sM3u8 = value; }
        }

        public List<IXRANIA.VideoStreamInfo> vStreamInfo
        {
            get; set;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sDefinition, 0);
            _os.Write(sDefName, 1);
            _os.Write(iBitRate, 2);
            _os.Write(iLineIndex, 3);
            _os.Write(sUrl, 4);
            _os.Write(sM3u8, 5);
            _os.Write(vStreamInfo, 6);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sDefinition = _is.Read(sDefinition, 0, false);
            sDefName = _is.Read(sDefName, 1, false);
            iBitRate = _is.Read(iBitRate, 2, false);
            iLineIndex = _is.Read(iLineIndex, 3, false);
            sUrl = _is.Read(sUrl, 4, false);
            sM3u8 = _is.Read(sM3u8, 5, false);
            vStreamInfo = (List<IXRANIA.VideoStreamInfo>)_is.Read(vStreamInfo, 6, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sDefinition, "sDefinition");
            _ds.Display(sDefName, "sDefName");
            _ds.Display(iBitRate, "iBitRate");
            _ds.Display(iLineIndex, "iLineIndex");
            _ds.Display(sUrl, "sUrl");
            _ds.Display(sM3u8, "sM3u8");
            _ds.Display(vStreamInfo, "vStreamInfo");
        }
    }
}
